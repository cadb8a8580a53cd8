using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object across scene loads; play only starts if s_bg is silent, so loading a
		// scene doesn't restart the music.
		DontDestroyOnLoad (gameObject);
		if (!GameObject.Find ("s_bg").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("s_bg").GetComponent<AudioSource> ().Play ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
