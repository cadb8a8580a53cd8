using UnityEngine;

public class BgSoundScript : MonoBehaviour {

	static BgSoundScript instance;

	// Use this for initialization
	void Start () {
		// Keeps the first copy across scene loads; a copy that a reloaded scene brings is removed.
		// Play only starts if s_bg is silent, so loading a scene doesn't restart the music.
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
		if (!GameObject.Find ("s_bg").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("s_bg").GetComponent<AudioSource> ().Play ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
