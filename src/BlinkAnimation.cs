/*
 * Swaps this object's sprite through animArray, waiting time seconds before each frame, and
 * repeats when loop is set; repeatAnimation plays the frames backwards on another named object.
 */
using UnityEngine;
using System.Collections;

public class BlinkAnimation : MonoBehaviour {
	public Sprite[] animArray;
	public bool loop;
	public float time = 0.5f;
	// Use this for initialization
	void Start() {
		statCardAnimation ();
	}
	
	void statCardAnimation(){
			 
		StartCoroutine (waitforAnim ());
	}


	IEnumerator waitforAnim(){
			for (int i =0;i<animArray.Length; i++) {
				yield return new WaitForSeconds (time);
				gameObject.GetComponent<SpriteRenderer> ().sprite = animArray [i];
			}
		
		// Looping starts the sequence again as a fresh coroutine when this pass ends.
		if(loop == true){
			StartCoroutine (waitforAnim ());
		}
	
	}

	public void repeatAnimation(string name){
		


		StartCoroutine (repeatAnimation2 (name));
	}

	IEnumerator repeatAnimation2(string name){
		for (int i = animArray.Length - 1; i >= 0; i--) {
			yield return new WaitForSeconds (time);
			GameObject.Find (name).GetComponent<SpriteRenderer> ().sprite = animArray [i];
		}
	}
	
	
}
