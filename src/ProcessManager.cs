/*
 * Scripts the donut-making steps across several scenes. Start chooses its setup by build index (7,
 * 8 or 9) and picks sprites from spArr by GameManager.Instance.fact. The other methods each
 * perform one step of a sequence: they switch off the object just used, arm the next one through
 * Helper, and fire sounds, particles and moves. Coroutines wait and then find objects by name, so
 * those objects must still exist when the wait ends. Each chain ends in a coroutine that either
 * reloads the current scene for another round or loads the next build index.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class ProcessManager : MonoBehaviour {

	/// <summary>
	/// spArr[0] is used when fact is 0 and spArr[1] for any other value, so the array needs at
	/// least two entries.
	/// </summary>
	public Sprite[] spArr;
	int let;

	void Start(){
		if (Application.loadedLevel == 7) {
			Helper.Instance.AddScaleBtn ("h_1",0.5f);

			Helper.Instance.PlaySound ("_s_roll", 0f);

		}

		if (Application.loadedLevel == 8) {
				Helper.Instance.PlaySound ("s_mixer", 0f);
				Helper.Instance.PlaySound ("_s_shape", 0f);

			// When fact is 0, punch_circle is shown and punch_heart hidden by scale, with spArr[0]
			// on the three donut_after copies; any other value does the reverse with spArr[1].
			if (GameManager.Instance.fact == 0) {
				GameObject.Find ("punch_heart").transform.localScale = new Vector2 (0f, 0f);
				GameObject.Find ("punch_circle").transform.localScale = new Vector2 (1f, 1f);

				GameObject.Find ("donut_after_1").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("donut_after_2").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("donut_after_3").GetComponent<SpriteRenderer> ().sprite = spArr [0];
			} else {
				GameObject.Find ("donut_after_1").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("punch_heart").transform.localScale = new Vector2 (1f, 1f);
				GameObject.Find ("punch_circle").transform.localScale = new Vector2 (0f, 0f);
				GameObject.Find ("donut_after_2").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("donut_after_3").GetComponent<SpriteRenderer> ().sprite = spArr [1];
			}




				Helper.Instance.MoveObjectX("donut_after",0.04f,6f,0f);
				Helper.Instance.AddScaleBtn("h_1",7f);
				// The rail stops scrolling 6 seconds after the scene loads; HandleTwo_2 turns it
				// on again later.
				enable_disable_rail (6f, false);
				Helper.Instance.enable_disable_collider ("h_1",true,7.2f);
		}

		if (Application.loadedLevel == 9) {
				Helper.Instance.PlaySound ("_s_oil", 0f);
			
			// The same fact rule as build index 8, applied to every mold and indicator sprite in
			// this scene.
			if(GameManager.Instance.fact == 0){
				GameObject.Find ("m_1").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("m_2").GetComponent<SpriteRenderer> ().sprite = spArr [0];

				GameObject.Find ("c_m_1").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("c_m_2").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("c_m_10").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("c_m_20").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("c_m_100").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("c_m_200").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("c_m").GetComponent<SpriteRenderer> ().sprite = spArr [0];

				GameObject.Find ("ind_c_m").GetComponent<SpriteRenderer> ().sprite = spArr [0];
				GameObject.Find ("ind_c_m0").GetComponent<SpriteRenderer> ().sprite = spArr [0];


			}else{
				GameObject.Find ("m_1").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("m_2").GetComponent<SpriteRenderer> ().sprite = spArr [1];

				GameObject.Find ("c_m_1").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("c_m_2").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("c_m_10").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("c_m_20").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("c_m_100").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("c_m_200").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("c_m").GetComponent<SpriteRenderer> ().sprite = spArr [1];

				GameObject.Find ("ind_c_m").GetComponent<SpriteRenderer> ().sprite = spArr [1];
				GameObject.Find ("ind_c_m0").GetComponent<SpriteRenderer> ().sprite = spArr [1];


			}
		}

	}

	/// <summary>
	/// First-handle step: switches off h_1's collider at once, flips the handle, and hands over to
	/// h_2 through Helper.
	/// </summary>
	void HandleOne(){

		Helper.Instance.PlaySound ("s_v1",0.5f);

		Helper.Instance.enable_disable_collider ("h_1", false,0f);

		Helper.Instance.enable_disable_collider ("h_2", true,0.5f);

		Helper.Instance.SetParticlePosition ("p_btn", "h_1");

		Helper.Instance.PlayParticle ("p_btn", 0f);

		Helper.Instance.PlaySound ("s_up", 0f);
		Helper.Instance.PlaySound ("s_down", 0.5f);

		GameObject.Find ("h_1").GetComponent<SpriteRenderer> ().flipY = true;
		Helper.Instance.AddScaleBtn ("h_2",0.5f);

		// iTween.Pause stops the tweens running on h_1, so the flipped handle stays still.
		iTween.Pause (GameObject.Find ("h_1"));
	
	}

	void HandleTwo(){
		Helper.Instance.SetParticlePosition ("p_btn", "h_2");

		Helper.Instance.PlaySound ("s_v5",0.5f);

		Helper.Instance.PlaySound ("s_machine", 0f);

		Helper.Instance.StopSound ("s_machine", 6f);

		Helper.Instance.enable_disable_collider ("h_1", false,0f);

		Helper.Instance.enable_disable_collider ("h_2", false,0f);

		Helper.Instance.PlayParticle ("p_btn", 0f);

		Helper.Instance.PlaySound ("s_up", 0f);
		Helper.Instance.PlaySound ("s_down", 0.5f);

		GameObject.Find ("h_2").GetComponent<SpriteRenderer> ().flipY = true;

			// 60 loops of a 0.1-second shake keep the machine shaking for about 6 seconds.
			GameObject.Find ("machine").transform.DOShakePosition(0.1f, 0.05f, 1, 90f, false).SetLoops(60);

		iTween.Pause (GameObject.Find ("h_2"));
		// i runs from 1 to 4, so objects ring1 to ring4 must all exist in the scene.
		for (int i = 1; i < 5; i++) {
			GameObject.Find ("ring" + i).GetComponent<rotate_wheel> ().enabled = true;
		}

		GameObject.Find ("rail").GetComponent<RailScroller> ().enabled = true;

		Helper.Instance.PlaySound ("s_final", 5f);
		Helper.Instance.PlayParticle ("p_final", 5f);

		Helper.Instance.MoveObjectX ("donut", 0.22f, 10f, 0.1f);

		Helper.Instance.SetScale ("donut_after", 1f, 1f, 12f, 3f);

		// This sequence has no repeat rounds: Next_scene_3_1 loads the next build index after 10
		// seconds.
		StartCoroutine(Next_scene_3_1());
	
	}

	//scene 3_2
	void HandleOne_2(){

		Helper.Instance.PlaySound ("s_v9",0.5f);

		Helper.Instance.enable_disable_collider ("h_1", false,0f);

		Helper.Instance.enable_disable_collider ("h_2", true,0.5f);

		Helper.Instance.SetParticlePosition ("p_btn", "h_1");

		Helper.Instance.PlayParticle ("p_btn", 0f);

		Helper.Instance.PlaySound ("s_up", 0f);
		Helper.Instance.PlaySound ("s_down", 0.5f);

		GameObject.Find ("h_1").GetComponent<SpriteRenderer> ().flipY = true;

		GameObject.Find ("h_10").GetComponent<SpriteRenderer> ().flipY = true;

		Helper.Instance.AddScaleBtn ("h_2",0.5f);

		iTween.Pause (GameObject.Find ("h_1"));
	}

	/// <summary>
	/// Second-handle step of the repeated scene: it stamps the donut, starts the rail, and starts
	/// next(), which picks between another round and the next scene.
	/// </summary>
	void HandleTwo_2(){

		Helper.Instance.PlayParticle ("p_btn", 2.5f);

		GameObject.Find ("donut_after").GetComponent<SpriteRenderer> ().DOFade(0.9f,1f).SetDelay(2.3f);

		Helper.Instance.SetScale ("donut_after_1", 1f, 1f, 0.1f, 2.3f);
		Helper.Instance.SetScale ("donut_after_2", 1f, 1f, 0.1f, 2.3f);
		Helper.Instance.SetScale ("donut_after_3", 1f, 1f, 0.1f, 2.3f);


		Helper.Instance.PlaySound ("s_stp", 1.8f);

		Helper.Instance.SetParticlePosition ("p_btn", "h_2");

		Helper.Instance.PlaySound ("s_v3",0.5f);

		Helper.Instance.enable_disable_collider ("h_1", false,0f);

		Helper.Instance.enable_disable_collider ("h_2", false,0f);

		Helper.Instance.PlayParticle ("p_btn", 0f);

		GameObject.Find ("h_2").GetComponent<SpriteRenderer> ().flipY = true;

		GameObject.Find ("h_20").GetComponent<SpriteRenderer> ().flipY = true;

		// 20 loops of 0.1 seconds give about 2 seconds of shaking.
		GameObject.Find ("machine").transform.DOShakePosition(0.1f, 0.05f, 1, 90f, false).SetLoops(20);

		iTween.Pause (GameObject.Find ("h_2"));
		

		GameObject.Find ("m_1_0").GetComponent<rotate_wheel> ().enabled = true;

		GameObject.Find ("m_2_0").GetComponent<rotate_wheel> ().enabled = true;

			// Both punches go down and come back up, and only the one that Start scaled to 1 can
			// be seen.
			Helper.Instance.MoveObjectY("punch_circle",-1.61f,0.5f,1f);
			Helper.Instance.MoveObjectY("punch_heart",-1.61f,0.5f,1f);
			Helper.Instance.MoveObjectY("punch_circle",0f,0.5f,2f);
			Helper.Instance.MoveObjectY("punch_heart",-0f,0.5f,2f);


		Helper.Instance.MoveObjectX ("donut_after", 8f, 8f, 3f);
		Helper.Instance.PlaySound ("s_mixer", 3f);

		// Both coroutines start now and run on their own, so the rail turns on at 3 seconds and
		// off at 10.
		enable_disable_rail (3f, true);
		enable_disable_rail (10f, false);

		Helper.Instance.PlayParticle ("p_final", 3f);
		StartCoroutine (next ());
	}

	void enable_disable_rail(float time, bool flag){
		StartCoroutine (rail_wait (time, flag));
	}

	/// <summary>
	/// Waits time seconds, then sets the rail's RailScroller on or off; a later call does not
	/// cancel an earlier one.
	/// </summary>
	IEnumerator rail_wait(float time, bool flag){
		yield return new WaitForSeconds (time);
		GameObject.Find ("rail").transform.GetComponent<RailScroller> ().enabled = flag;
	}

	/// <summary>
	/// If counter_3_2 is 0 at the first entry, rounds 1 and 2 reload this scene and round 3 moves
	/// on, so the scene plays three times.
	/// </summary>
	IEnumerator next(){
		yield return new WaitForSeconds (10f);
				Helper.Instance.PlaySound ("s_final", 0f);
		GameManager.Instance.counter_3_2 += 1;
		// The last round's effects play during the 3 seconds before the next scene loads.
		if (GameManager.Instance.counter_3_2 < 3) {
			Application.LoadLevel(Application.loadedLevel);
		
		} else {
			Helper.Instance.PlaySound ("s_final",0f);
			Helper.Instance.PlayParticle ("p_final", 0f);
			yield return new WaitForSeconds (3f);
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}

	/// <summary>
	/// Oil step: switches off and freezes the pipe, turns on the left wheels after 4 seconds,
	/// pauses their tweens after 8, and arms m_1, which starts the drag chain in DragWorking.
	/// </summary>
	void OilPipe(){

		Helper.Instance.PlayParticle ("p_btn", 1f);

		Helper.Instance.PlaySound ("s_task", 0f);

		Helper.Instance.MoveObjectY ("pipe", 10f, 1f, 4f);

		Helper.Instance.PlayParticle ("p_smoke", 5f);

		Helper.Instance.enable_disable_collider ("pipe", false, 0f);

		iTween.Pause (GameObject.Find ("pipe"));

		Helper.Instance.PlayParticle ("p_pipe", 0f);
		Helper.Instance.StopParticle ("p_pipe", 4f);

		Helper.Instance.PlaySound ("s_pour2", 1f);

		Helper.Instance.SetScale ("oil", 1f, 1f, 4f, 1f);

		Helper.Instance.StopSound ("s_pour2", 4f);

		// With int arguments Random.Range leaves out the maximum, so this picks one of s_v1 to
		// s_v9.
		Helper.Instance.PlaySound ("s_v" + Random.Range (1, 10), 4f);

		Helper.Instance.PlayParticle ("p_btn", 4f);

		StartCoroutine (wait_for_wheel ("r_l_1", 4f, true));
		StartCoroutine (wait_for_wheel ("r_l_2", 4f, true));
		// At 8 seconds the DOTween tweens whose target is each wheel's transform are paused.
		StartCoroutine (wait_for_wheel_p_r ("r_l_2", 8f,"p"));
		StartCoroutine (wait_for_wheel_p_r ("r_l_1", 8f,"p"));
	
		Helper.Instance.MoveObjectX ("mold_d", -3.451f, 4f, 4f);

		Helper.Instance.AddDrag ("m_1", 8f);
		Helper.Instance.AddScaleBtn ("m_1", 8f);

	}

	IEnumerator wait_for_wheel(string name, float time, bool flag){

		yield return new WaitForSeconds (time);
		GameObject.Find (name).GetComponent<rotate_wheel> ().enabled = flag;

	}

	/// <summary>
	/// Any p_r other than "p" resumes the transform's tweens instead of pausing them.
	/// </summary>
	IEnumerator wait_for_wheel_p_r(string name, float time, string p_r){
		yield return new WaitForSeconds (time);
		if (p_r == "p") {
			GameObject.Find (name).transform.DOPause ();
		}else{
			GameObject.Find (name).transform.DOPlay ();
		}
	}

	/// <summary>
	/// Handles the first two drags of the chain, m_1 then m_2; name must match an object in the
	/// scene, because that object is found and destroyed by name.
	/// </summary>
	public void DragWorking(string name){
		Helper.Instance.PlayParticle ("p_btn", 1f);

		Helper.Instance.PlaySound ("s_task", 0f);

		Destroy(GameObject.Find(name));

		Helper.Instance.SetScale("ind_c_m",0f,0f,0f,0f);

		if (name == "m_1") {
			Helper.Instance.PlaySound ("s_v4", 0f);
			// Once m_1 is done, c_m_1 is shown at full opacity and m_2 becomes the next object to
			// drag.
			GameObject.Find ("c_m_1").GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,1f);
			Helper.Instance.AddDrag ("m_2",0.0f);
			Helper.Instance.AddScaleBtn ("m_2", 0f);
		}

		if (name == "m_2") {
			Helper.Instance.PlaySound ("s_v6", 0f);
			GameObject.Find ("c_m_2").GetComponent<SpriteRenderer> ().color = new Color(1f,1f,1f,1f);
			// After m_2, Color_wait passes the chain to c_m_10 and DragWorking2.
			StartCoroutine (Color_wait ());
		}

	}


	IEnumerator Color_wait(){
		
		yield return new WaitForSeconds (1f);

		// The first pair fades out over 5 seconds while the second pair fades in.
		GameObject.Find ("c_m_1").GetComponent<SpriteRenderer> ().DOFade (0,5f);
		GameObject.Find ("c_m_2").GetComponent<SpriteRenderer> ().DOFade (0,5f);
		GameObject.Find ("c_m_10").GetComponent<SpriteRenderer> ().DOFade (1,5f);
		GameObject.Find ("c_m_20").GetComponent<SpriteRenderer> ().DOFade (1,5f);


		// c_m_10 is armed only after the fades start, and the chain continues in DragWorking2.
		Helper.Instance.AddDrag("c_m_10",3f);
		Helper.Instance.AddScaleBtn("c_m_10",3f);
	}



	/// <summary>
	/// Handles the last two drags, c_m_10 then c_m_20; the second runs the right wheels and ends
	/// the round through Next_scene.
	/// </summary>
	public void DragWorking2(string name){


		Destroy(GameObject.Find(name));

		Helper.Instance.SetScale("ind_c_m0",0f,0f,0f,0f);

		Helper.Instance.PlayParticle ("p_btn", 1f);

		Helper.Instance.PlaySound ("s_task", 1f);

		if (name == "c_m_10") {
			Helper.Instance.PlaySound ("s_v5", 0f);
			Helper.Instance.AddDrag ("c_m_20", 1f);
			Helper.Instance.AddScaleBtn ("c_m_20",1f);

			// DOFade with a duration of 0 makes c_m_100 fully opaque at once.
			GameObject.Find ("c_m_100").GetComponent<SpriteRenderer> ().DOFade (1,0);

		}

		if (name == "c_m_20") {
			Helper.Instance.PlaySound ("s_v7", 0f);
			GameObject.Find ("c_m_200").GetComponent<SpriteRenderer> ().DOFade (1,0);

			Helper.Instance.MoveObjectX ("cooked_", 7f, 4f, 1f);
			StartCoroutine (wait_for_wheel ("r_r_1", 1f, true));
			StartCoroutine (wait_for_wheel ("r_r_2", 1f, true));
			// The right wheels are turned on at 1 second and their tweens paused at 5, like the
			// left pair in OilPipe.
			StartCoroutine (wait_for_wheel_p_r ("r_r_2", 5f,"p"));
			StartCoroutine (wait_for_wheel_p_r ("r_r_1", 5f,"p"));

			Helper.Instance.PlayParticle ("p_final", 6f);
			Helper.Instance.PlaySound ("s_final", 6f);

			StartCoroutine (Next_scene ());
		}



	}

	/// <summary>
	/// PlayerPrefs "oil" counts rounds across reloads and reads 0 when unset: the first finish sees
	/// 0 &lt; 1, stores 1 and reloads; the second sees 1, resets to 0 and loads the next build
	/// index, so the scene plays twice.
	/// </summary>
	IEnumerator Next_scene(){
		yield return new WaitForSeconds (8f);

		print (PlayerPrefs.GetInt ("oil"));

		if (PlayerPrefs.GetInt ("oil") < 1) {
			PlayerPrefs.SetInt ("oil", PlayerPrefs.GetInt ("oil") + 1);
			Application.LoadLevel (Application.loadedLevel);

		} else {
			PlayerPrefs.SetInt ("oil",0);
			Application.LoadLevel (Application.loadedLevel + 1);

		}

	}

	/// <summary>
	/// Ends the non-repeating sequence by loading the next build index ten seconds after HandleTwo.
	/// </summary>
	IEnumerator Next_scene_3_1(){
		yield return new WaitForSeconds (10f);
		Application.LoadLevel (Application.loadedLevel + 1);
	}
} 
