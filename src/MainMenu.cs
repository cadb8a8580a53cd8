/*
 * Menu actions: one opens a web page, and the play action plays staggered button sounds and a
 * particle at the play object, then loads the selection scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;


public class MainMenu : MonoBehaviour {

	void Start () {
	}

	void Policy(){
		Application.OpenURL ("");
	}

	void rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.daltalix.sweet.donut.factory");
	}

	void NextBtn(){
	
				StartCoroutine (NextScene ());
	}

	void Update () {
	}

	IEnumerator NextScene(){
		
		Helper.Instance.PlaySound ("s_down",0);
		Helper.Instance.PlaySound ("s_up", 0.3f);
		Helper.Instance.PlaySound ("s_task", 0.6f);

		Helper.Instance.PlayParticle ("p_btn", 0.1f);
		Helper.Instance.SetParticlePosition ("p_btn", "play");

		// The one-second wait lets the button sounds and particle run before loading begins.
		yield return new WaitForSeconds (1f);
		SceneManager.LoadSceneAsync ("0_1_SelectionScreen");
	}
}
