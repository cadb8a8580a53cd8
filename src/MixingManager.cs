/*
 * Runs a scripted sequence of steps, each started by a call into this class and mostly scheduled
 * through Helper calls that take numeric timing arguments. Start arms v_1. v_1 and MixerMachine
 * each open a panel, then poll once per second until the steeringWheel_ counter passes the
 * GameManager threshold, and then play their animations. MixerFunction handles the chain jug_1,
 * tray_2, egg_10, egg_20, egg_30: each branch arms the next object with AddDrag and AddScaleBtn,
 * and egg_30 arms rotater. Coroutines handle delayed component toggles, a repeating sprite swap
 * and the move to the next scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class MixingManager : MonoBehaviour
{
	/// <summary>
	/// Only v_1 is armed here. Every later object is armed by the step before it.
	/// </summary>
	private void Start()
	{
		Helper.Instance.AddScaleBtn ("v_1", 0f);
		Helper.Instance.enable_disable_collider ("v_1", true, 0f);
	}


	/// <summary>
	/// Only the egg_30 branch of MixerFunction uses this, calling SetActive on it directly, so it
	/// must reference an object by then.
	/// </summary>
	public GameObject machine;

	

	/// <summary>
	/// Starts the poll in _v_1, with the first tick after one second and then one every second
	/// until it cancels itself. It also turns off the v_1 collider and pauses its iTween animation.
	/// </summary>
	private void v_1()
	{
		Helper.Instance.PlaySound("s_up", 0f);
		Helper.Instance.PlaySound("s_down", 0.45f);
		InvokeRepeating("_v_1", 1f, 1f);
		Helper.Instance.enable_disable_collider("v_1", false, 0f);
		iTween.Pause(GameObject.Find("v_1"));
		Helper.Instance.SetScale("Panel", 1f, 1f, 0f, 0f);
		Helper.Instance.PlaySound("_s_wheel", 0f);
	}



	private void _v_1()
	{
		// The test is strictly greater: with a threshold of 3, the block runs on the first tick
		// after the counter reaches 4. Setting the counter back to 0 lets _MixerMachine count its
		// own turns from zero, and CancelInvoke makes the block run only once.
		if (FindObjectOfType<steeringWheel_>().CounterCircle > GameManager.Instance._CounterCircle)
		{

			FindObjectOfType<steeringWheel_>().CounterCircle = 0;
			CancelInvoke("_v_1");
			Helper.Instance.PlaySound("s_v2", 0.5f);

			Helper.Instance.PlaySound("s_pour", 0.5f);
			Helper.Instance.StopSound("s_pour", 4f);
			Helper.Instance.SetScale("Panel", 0f, 0f, 0f, 0f);
			// Incremental loops add another -360 degrees each time, so ten 0.5 second loops spin
			// the object ten full turns over 5 seconds.
			GameObject.Find("v_1").transform.DORotate (new Vector3 (0f, 0f, -360f), 0.5f, RotateMode.WorldAxisAdd).SetEase(Ease.Linear).SetLoops(10,LoopType.Incremental);
			Helper.Instance.PlayParticle ("p_btn", 1f);
			Helper.Instance.PlayParticle ("p_pipe", 1f);
			Helper.Instance.StopParticle ("p_pipe", 5f);
			Helper.Instance.AddDrag("jug_1", 10f);
			Helper.Instance.AddScaleBtn("jug_1", 10f);
			Helper.Instance.PlaySound("_s_milk", 11f);
			// Together with the call below, this enables the rail scroller 6 seconds from now and
			// disables it again at 11 seconds.
			enable_disable_rail (6f, true);
			Helper.Instance.PlaySound ("s_mixer", 6f);
			Helper.Instance.StopSound ("s_mixer", 11f);
			Helper.Instance.MoveObjectX ("item", -3f, 5f, 6f);
			enable_disable_rail (11f, false);
		}
	}



	/// <summary>
	/// Opens Panel and disables the v_1 collider as v_1 does, but it starts no poll, so nothing in
	/// this method closes Panel again.
	/// </summary>
	private void v_2()
	{
		Helper.Instance.PlaySound("s_v1", 0.5f);
		Helper.Instance.PlaySound("s_up", 0f);
		Helper.Instance.PlaySound("s_down", 0.45f);
		Helper.Instance.enable_disable_collider("v_1", false, 0f);
		iTween.Pause(GameObject.Find("v_1"));
		Helper.Instance.SetScale("Panel", 1f, 1f, 0f, 0f);
	}

	/// <summary>
	/// Takes the name of an object in the chain. GameObject.Find must locate an active object with
	/// that name, or the first line throws. Removing its Drag component stops further dragging. A
	/// name outside the chain only gets these two steps.
	/// </summary>
	public void MixerFunction(string name)
	{
		Destroy(GameObject.Find(name).GetComponent<Drag>());
		iTween.Pause(GameObject.Find(name));

		if (name == "jug_1")
		{
			Helper.Instance.PlaySound("_s_flour", 8f);
			Helper.Instance.MoveObject(name, 3.71f, -0.501f, 0.5f, 0f);
			Helper.Instance.RotateFun(name, true, Helper.easeType.linear, Helper.loopType.none, "z", 80f, 0.5f, 0.5f);
			// The object needs child 0, and child 1 below as well, or GetChild throws.
			Helper.Instance.PlayParticle(GameObject.Find(name).transform.GetChild(0).name, 1f);
			Helper.Instance.StopParticle(GameObject.Find(name).transform.GetChild(0).name, 5f);
			Helper.Instance.PlaySound("s_pour", 1f);
			Helper.Instance.StopSound("s_pour", 5f);
			Helper.Instance.SetScale(GameObject.Find(name).transform.GetChild(1).name, 0f, 0f, 5.5f, 2f);
			Helper.Instance.SetScale(GameObject.Find(name).transform.GetChild(0).name, 0f, 0f, 5.5f, 4f);
			Helper.Instance.RotateFun(name, true, Helper.easeType.linear, Helper.loopType.none, "z", 0f, 0.5f, 6f);
			Helper.Instance.MoveObjectX(name, 10f, 1f, 7f);
			Helper.Instance.PlayParticle("p_btn",7f);
			Helper.Instance.AddDrag("tray_2",7.5f);
			Helper.Instance.AddScaleBtn ("tray_2", 7.5f);
			Helper.Instance.PlaySound ("s_v4",7.5f);
		}

		if (name == "tray_2")
		{
			Helper.Instance.PlaySound("_s_egg", 9f);			
			Helper.Instance.MoveObject(name, 3.55f, -0.27501f, 0.5f, 0f);
			Helper.Instance.RotateFun(name, true, Helper.easeType.linear, Helper.loopType.none, "z", 60f, 0.5f, 0.5f);
			Helper.Instance.PlayParticle(GameObject.Find(name).transform.GetChild(0).name, 1f);
			Helper.Instance.StopParticle(GameObject.Find(name).transform.GetChild(0).name, 5f);
			Helper.Instance.PlaySound("s_pour2", 1f);
			Helper.Instance.StopSound("s_pour2", 5f);
			Helper.Instance.SetScale(GameObject.Find(name).transform.GetChild(1).name, 0f, 0f, 5.5f, 2f);
			Helper.Instance.RotateFun(name, true, Helper.easeType.linear, Helper.loopType.none, "z", 0f, 0.5f, 6f);
			Helper.Instance.MoveObjectX(name, 10f, 1f, 7f);
			Helper.Instance.PlayParticle("p_btn",7f);
			Helper.Instance.AddDrag("egg_10",7.5f);
			Helper.Instance.AddScaleBtn ("egg_10", 7.5f);
			Helper.Instance.PlaySound ("s_v5",7.5f);
		}
		// The three egg branches follow one pattern: animate yort twice, make the egg blink
		// through wait_eggs, send it off on x, then arm the next egg. egg_30 arms rotater instead.
		if(name == "egg_10")
		{
			Helper.Instance.PlaySound ("s_down",1.5f);
			Helper.Instance.MoveObject(name, 1.67f, 2.5127501f, 0.5f, 0f);
			Helper.Instance.RotateFun(name, true, Helper.easeType.linear, Helper.loopType.none, "z", 0f, 0.5f, 0.5f);
			Helper.Instance.MoveObjectY("yort", -2, 1f, 1f);
			Helper.Instance.SetScale("yort", 1f, 1f, 0.5f, 1f);
			Helper.Instance.MoveObjectY("yort", -0.68f, 0, 2f);
			Helper.Instance.SetScale("yort", 0f, 0f, 0f, 2f);			
			StartCoroutine(wait_eggs(0.5f, name));
			Helper.Instance.MoveObjectX(name, 10f, 1, 2.5f);
			Helper.Instance.PlayParticle ("p_btn",3);
			Helper.Instance.AddDrag("egg_20",3.5f);
			Helper.Instance.AddScaleBtn ("egg_20", 3.5f);
			Helper.Instance.PlaySound ("s_v6",7.5f);
		}
		if (name == "egg_20")
		{
			Helper.Instance.MoveObject(name, 1.67f, 2.5127501f, 0.5f, 0f);
			Helper.Instance.RotateFun(name, true, Helper.easeType.linear, Helper.loopType.none, "z", 0f, 0.5f, 0.5f);
			Helper.Instance.MoveObjectY("yort", -2, 1f, 1f);
			Helper.Instance.SetScale("yort", 1f, 1f, 0.5f, 1f);
			Helper.Instance.MoveObjectY("yort", -0.68f, 0, 2f);
			Helper.Instance.SetScale("yort", 0f, 0f, 0f, 2f);
			StartCoroutine(wait_eggs(0.5f, name));
			Helper.Instance.MoveObjectX(name, 10f, 1, 2.5f);
			Helper.Instance.PlayParticle ("p_btn",3);
			Helper.Instance.AddDrag("egg_30",3.5f);
			Helper.Instance.AddScaleBtn ("egg_30", 3.5f);
			Helper.Instance.PlaySound ("s_v7",7.5f);
			Helper.Instance.PlaySound ("s_down",1.5f);
		}
		if (name == "egg_30")
		{
			Helper.Instance.PlaySound ("s_down",1.5f);
			Helper.Instance.MoveObject(name, 1.67f, 2.5127501f, 0.5f, 0f);
			Helper.Instance.RotateFun(name, true, Helper.easeType.linear, Helper.loopType.none, "z", 0f, 0.5f, 0.5f);
			Helper.Instance.MoveObjectY("yort", -2, 1f, 1f);
			Helper.Instance.SetScale("yort", 1f, 1f, 0.5f, 1f);
			Helper.Instance.MoveObjectX(name, 10f, 1, 2.5f);
			Helper.Instance.MoveObjectY("yort", -0.68f, 0, 2f);
			Helper.Instance.SetScale("yort", 0f, 0f, 0f, 2f);
			StartCoroutine(wait_eggs(0.5f, name));
			Helper.Instance.MoveObjectX("mixer", 4.3616f, 1, 3f);
			Helper.Instance.AddScaleBtn("rotater",3.5f);
			Helper.Instance.enable_disable_collider("rotater", true, 3.5f);
			// This activates at once, unlike the Helper calls around it, which take timing
			// arguments.
			machine.SetActive(true);
			Helper.Instance.PlaySound ("s_v8",7.5f);
		}


	}

	/// <summary>
	/// GameObject.Find returns only active objects, so the named object must still be active when
	/// the wait ends, and it must carry a BlinkAnimation.
	/// </summary>
	private IEnumerator wait_eggs(float time, string name)
	{
		yield return new WaitForSeconds (time);

		GameObject.Find (name).GetComponent<BlinkAnimation> ().enabled = true;
	}

	private void enable_disable_rail(float time, bool flag)
	{
		StartCoroutine(rail_wait(time, flag));
	}

	/// <summary>
	/// Needs an active object named rail with a RailScroller. Calls can overlap, and each applies
	/// its flag when its own wait ends.
	/// </summary>
	private IEnumerator rail_wait(float time, bool flag)
	{
		yield return new WaitForSeconds(time);

		GameObject.Find("rail").transform.GetComponent<RailScroller>().enabled = flag;
	}

	/// <summary>
	/// Second wheel stage, armed by the egg_30 branch. It mirrors v_1 using rotater and Panel2, and
	/// polls _MixerMachine every second after a one second start.
	/// </summary>
	private void MixerMachine()
	{
		Helper.Instance.PlaySound("s_up", 0f);
		Helper.Instance.PlaySound("s_down", 0.45f);
		InvokeRepeating("_MixerMachine", 1f, 1f);
		Helper.Instance.enable_disable_collider("rotater", false, 0f);
		iTween.Pause(GameObject.Find("rotater"));
		Helper.Instance.SetScale("Panel2", 1f, 1f, 0f, 0f);
		Helper.Instance.PlaySound("_s_wheel", 0f);
	}

	private void _MixerMachine()
	{
		if (FindObjectOfType<steeringWheel_>().CounterCircle > GameManager.Instance._CounterCircle)
		{
			Helper.Instance.PlaySound("s_v9", 0f);
			FindObjectOfType<steeringWheel_>().CounterCircle = 0;
			CancelInvoke("_MixerMachine");
			Helper.Instance.SetScale("Panel2", 0f, 0f, 0f, 0f);
			// Nine 0.3 second loops give nine full turns in 2.7 seconds. The second tween, delayed
			// by 3 seconds, then adds one degree on the local z axis.
			GameObject.Find("rotater").transform.DORotate(new Vector3(0f, 0f, -360f), 0.3f, RotateMode.WorldAxisAdd).SetEase(Ease.Linear).SetLoops(9,LoopType.Incremental);
			GameObject.Find("rotater").transform.DORotate(new Vector3(0f, 0f, 1f), 0.3f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetDelay(3f);
			Helper.Instance.PlayParticle("p_btn", 2f);
			Helper.Instance.RotateFun("mixer_m", true, Helper.easeType.linear, Helper.loopType.none, "z", 0f, 1.5f, 0.5f);
			Helper.Instance.PlaySound("s_mixer", 1f);
			Helper.Instance.StopSound("s_mixer", 5f);
			Helper.Instance.PlaySound("s_final", 1f);
			Helper.Instance.PlayParticle("p_final", 1f);
			// wait_anim keeps swapping the kit sprites while nextbtn loads the next scene six
			// seconds later.
			StartCoroutine (wait_anim ());
			StartCoroutine (nextbtn ());
		}
	}

	/// <summary>
	/// Swaps the scales of m_kit_1 and m_kit every 0.1 seconds. Each run starts a fresh copy of
	/// itself just before it ends, so only one copy runs at a time and the swapping never stops by
	/// itself.
	/// </summary>
	private IEnumerator wait_anim()
	{
		yield return new WaitForSeconds (0.1f);

		GameObject.Find ("m_kit_1").transform.localScale = new Vector2 (1f, 1f);
		GameObject.Find ("m_kit").transform.localScale = new Vector2 (0f, 0f);

		yield return new WaitForSeconds (0.1f);

		GameObject.Find ("m_kit_1").transform.localScale = new Vector2 (0f, 0f);
		GameObject.Find ("m_kit").transform.localScale = new Vector2 (1f, 1f);

		StartCoroutine (wait_anim ());
	}



	IEnumerator nextbtn()
	{
		yield return new WaitForSeconds (6f);
		// Loads the scene at the build index right after the current one.
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
