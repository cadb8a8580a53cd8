/*
 * Drives a mixing-bowl frame animation on the sprite named by NameOfSprite. StartAnimation
 * schedules Animate every waitInSeconds, and each call advances one frame, wobbles the sprite and
 * keeps the mixer sound playing. StopAnimation pauses without resetting counterOfLimit, so a later
 * start resumes from the same frame. CompleteAnimation acts only once every frame has been shown:
 * it sends outObj away and brings inObj in.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class BowlMixingAnimation : MonoBehaviour {
	[Header("->Drag Animation Sprites")]
	public Sprite[] animArray;
	int limit;
	bool Flag;
	int counterOfLimit;
	[Header("->Enter the Frame rate for animation")]
	public float waitInSeconds;
	[Header("->Enter Sprite Name")]
	public string NameOfSprite;
	// Use this for initialization
	void Start () {
		counterOfLimit = 0;
		Flag = true;
		limit = animArray.Length;
	}

	// Update is called once per frame
	void Update () {

	}

	public void StartAnimation(){
		// Flag keeps repeated calls from stacking several InvokeRepeating schedules; StopAnimation
		// sets it back to true.
		if (Flag) {
			InvokeRepeating ("Animate", waitInSeconds, waitInSeconds);
			GameObject.Find (NameOfSprite).transform.GetComponent<SpriteRenderer> ().DOFade (1, 0.5f);
			if (!GameObject.Find ("s_mixer").GetComponent<AudioSource> ().isPlaying) {
				GameObject.Find ("s_mixer").GetComponent<AudioSource> ().Play ();
			}
			Flag = false;
		}
	}

	public void Animate(){
		// Past the last frame the repeating invoke keeps firing but does nothing; with 5 frames,
		// the sixth call onward changes nothing.
		if (counterOfLimit < limit) {
			GameObject.Find (NameOfSprite).transform.GetComponent<SpriteRenderer> ().sprite = animArray [counterOfLimit];
			ShakeLayer ();
			GameObject.Find ("butterfly").transform.localScale = new Vector2 (1f, 1f);
			counterOfLimit++;
	if (!GameObject.Find ("s_mixer").GetComponent<AudioSource> ().isPlaying) {
				GameObject.Find ("s_mixer").GetComponent<AudioSource> ().Play ();
			}
			
		} 
	}

	public void StopAnimation(){
		CancelInvoke ("Animate");
		Flag = true;
		GameObject.Find ("butterfly").transform.localScale = new Vector2 (0f, 0f);
		GameObject.Find ("s_mixer").GetComponent<AudioSource> ().Stop();
	}


	public void CompleteAnimation(string outObj,string inObj,float inObjPosX,float inObjPosY, float moveDuration){
		// Calls before the last frame has been shown are ignored, e.g. counterOfLimit 4 of limit 5
		// leaves everything as it is.
		if (counterOfLimit == limit) {
			GameObject.Find ("bowl_anim").GetComponent<_2dxFX_Heat> ().enabled = false;
			Destroy(GameObject.Find (outObj).GetComponent<Drag>()) ;
			GameObject.Find ("s_mixer").GetComponent<AudioSource> ().Stop();
					GameObject.Find (outObj).transform.DOMove (new Vector2 (-10f, GameObject.Find (outObj).transform.position.y), moveDuration).SetDelay (2f);
					GameObject.Find (inObj).transform.DOMove (new Vector2 (inObjPosX, inObjPosY), moveDuration).SetDelay (2.5f);

			GameObject.Find ("s_mixer").GetComponent<AudioSource> ().Stop();
			// The dialog slides in at 7.2 seconds, after the outgoing and incoming moves have both
			// started.
			GameObject.Find ("dailoge").transform.DOMoveX (-8f, 1f).SetDelay (2f*3.6f);
					for (int i = 0; i < GameObject.Find ("butterfly").transform.childCount; i++) {
						GameObject.Find ("butterfly").transform.GetChild (i).GetComponent<BoxCollider2D> ().enabled = true;
					}
		}
	}

	public void ShakeLayer(){
		StartCoroutine (layerFlip ());
	}

	IEnumerator layerFlip(){
		yield return new WaitForSeconds (.5f);
			GameObject.Find(NameOfSprite).GetComponent<SpriteRenderer> ().flipX = true;
		yield return new WaitForSeconds (.5f);
			GameObject.Find(NameOfSprite).GetComponent<SpriteRenderer> ().flipX = false;
	}
}
