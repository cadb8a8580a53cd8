/*
 * Scene-wide helper reached through the static Instance, offering shortcuts by object name for
 * rotations, sounds, particles, scale, movement, sorting order, alpha, colliders and adding
 * components. Every method finds its target with GameObject.Find, so the named object must be
 * active when the action actually runs. Delayed actions are coroutines on this component that wait
 * the given seconds and then act, so they stop if this object is disabled or destroyed first.
 * iTween drives the rotations, while DOTween drives scaling and movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Helper : MonoBehaviour
{

	public static Helper Instance;
	[HideInInspector]
	public SelectEffect currentEffect;
	public enum SelectEffect
	{
		rotateInLoop,
		scalePingPong,
		shakePositionInLoop,
		shakeScaleInLoop,
		shakeRotationInLoop,
		moveRightInLoop,
		moveLeftInLoop,
        jumpInLoop
	}
	public enum easeType
	{
		linear,
		easeInElastic,
		easeOutElastic,
		easeInOutElastic,
		easeInBack,
		easeOutBack,
		easeInOutBack,
		easeInBounce,
		easeOutBounce,
		easeInOutBounce
	}
	[HideInInspector]
	public loopType currentloop;
	public enum loopType
	{
		loop,
		none,
		pingPong
	}
	private void Awake() //AWAKE WILL EXECUTE BEFORE START FUNCTIOn
	{
		// Only the first Helper to wake becomes Instance; later copies leave it unchanged.
		if (Instance == null)
		{
			Instance = this; 
		}
	}

    public void RotateFun(string f_name, bool isLocal, easeType easeType, loopType loop, float rotationX, float rotationY, float rotationZ, float f_time)
    {
        iTween.RotateTo(GameObject.Find(f_name), iTween.Hash("x", rotationX, "y", rotationY, "z", rotationZ, "islocal", isLocal, "time", f_time, "easetype", easeType, "looptype", loop));


    }
    /// <summary>
    /// rotationXYZ is used directly as the iTween hash key, for example "z", so only that one axis
    /// is given a target angle.
    /// </summary>
    public void RotateFun(string f_name, bool isLocal, easeType easeType, loopType loop,string rotationXYZ,float angleXYZ, float f_time,float delay)
    {
        
        iTween.RotateTo(GameObject.Find(f_name), iTween.Hash(rotationXYZ, angleXYZ, "islocal", isLocal, "time", f_time, "easetype", easeType, "looptype", loop, "delay",delay));


    }

    /// <summary>
    /// Same as the overload above, but without a delay and with a whole number of seconds.
    /// </summary>
    public void RotateFun(string f_name, bool isLocal, easeType easeType, loopType loop, string rotationXYZ, float angleXYZ, int f_time)
    {

        iTween.RotateTo(GameObject.Find(f_name), iTween.Hash(rotationXYZ, angleXYZ, "islocal", isLocal, "time", f_time, "easetype", easeType, "looptype", loop));


    }
    public void PlaySound(string s_name, float s_time = 0)
    {
        StartCoroutine(waitforsound(s_name, s_time));
    }
    IEnumerator waitforsound(string s_name, float s_time)
    {
        yield return new WaitForSeconds(s_time);
        // A sound that is already playing is left alone rather than restarted.
        if (GameObject.Find(s_name).GetComponent<AudioSource>().isPlaying == false)
        {
            GameObject.Find(s_name).GetComponent<AudioSource>().Play();
        }
    }
    public void StopSound(string s_name, float s_time)
    {
        StartCoroutine(waittoStopSound(s_name, s_time));
    }

    IEnumerator waittoStopSound(string s_name, float s_time)
    {
        yield return new WaitForSeconds(s_time);
		 GameObject.Find(s_name).GetComponent<AudioSource>().Stop();
   }

    public void PlayParticle(string p_name, float p_time)
    {
        StartCoroutine(waitforparticle(p_name, p_time));
    }

    IEnumerator waitforparticle(string p_name, float p_time)
    {
        yield return new WaitForSeconds(p_time);
        GameObject.Find(p_name).GetComponent<ParticleSystem>().Play();

    }
    public void StopParticle(string p_name, float p_time)
    {
        StartCoroutine(waittostopParticle(p_name, p_time));
    }

    IEnumerator waittostopParticle(string p_name, float p_time)
    {
        yield return new WaitForSeconds(p_time);
        GameObject.Find(p_name).GetComponent<ParticleSystem>().Stop();

    }

    public void SetMeshRenderer(string g_name, bool flag)
    {

        GameObject.Find(g_name).GetComponent<MeshRenderer>().enabled = flag;
    }

    public void SetScale(string g_name, float scaleX, float scaleY, float time, float setDelay)
    {
       // The Vector2 converts to a Vector3 with z 0, so the z scale is tweened to 0 as well; the
       // delay counts before the tween starts.
       GameObject.Find(g_name).transform.DOScale(new Vector2(scaleX, scaleY), time).SetDelay(setDelay);
    }

	public void IndicationOn(string name)
	{
		// Scale 1 shows an indicator and scale 0 hides it; the z scale becomes 0 in both cases.
		GameObject.Find(name).transform.localScale=new Vector2(1f,1f);
	}

	public void IndicationOff(string name)
	{
		GameObject.Find(name).transform.localScale=new Vector2(0f,0f);
	}

	public void MoveObjectX(string name,float posX,float time,float  delay)
	{
		// Moves in local space with a linear ease; MoveObjectY below uses OutBack, which
		// overshoots the target before settling.
		GameObject.Find(name).transform.DOLocalMoveX(posX,time,false).SetEase(Ease.Linear).SetDelay(delay);
	}

	public void MoveObjectY(string name,float posY,float time,float  delay)
	{
		GameObject.Find(name).transform.DOLocalMoveY(posY,time,false).SetEase(Ease.OutBack).SetDelay(delay);
	}

	public void MoveObject(string name,float posX,float posY,float time,float  delay)
	{
		GameObject.Find(name).transform.DOLocalMove(new Vector2(posX,posY),time,false).SetEase(Ease.Linear).SetDelay(delay);
	}

    public void SetSortingOrder(string s_name, int SortingOrder, float s_time)
    {
        StartCoroutine(wait_for_order(s_name, SortingOrder, s_time));
    }

    IEnumerator wait_for_order(string s_name, int SortingOrder, float s_time)
    {
        yield return new WaitForSeconds(s_time);
        GameObject.Find(s_name).GetComponent<SpriteRenderer>().sortingOrder = SortingOrder;

    }

	public void AddScaleBtn(string name,float time)
	{
		StartCoroutine(waitingforScale(name,time));

	}

	IEnumerator waitingforScale(string name,float time)
	{
		yield return new WaitForSeconds(time);
		// Each call adds another ScaleBtnEffect, so calling it twice on the same object stacks two
		// scale tweens.
		GameObject.Find(name).AddComponent<ScaleBtnEffect>();

	}

	public void AddDrag(string name,float time)
	{
		StartCoroutine(waitingforDrag(name,time));

	}

	IEnumerator waitingforDrag(string name,float time)
	{
		yield return new WaitForSeconds(time);
		// Drag requires a BoxCollider, so Unity adds one if the object lacks it.
		GameObject.Find(name).AddComponent<Drag>();

	}

	public void SetAlphaColor(string name,float time,float alpha)
	{
		StartCoroutine(waitingforAlpha(name,time,alpha));

	}

	IEnumerator waitingforAlpha(string name,float time, float alpha)
	{
		yield return new WaitForSeconds(time);
		// Replaces the whole colour with white at the given alpha, so any earlier tint is lost.
		GameObject.Find(name).GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,alpha);
	}

	public void SetParticlePosition(string ObjectName,string TargetObjectName)
	{
		GameObject.Find(ObjectName).transform.position = GameObject.Find(TargetObjectName).transform.position;	
	}

	public void enable_disable_collider(string name,bool flag,float time)
	{
		StartCoroutine(waitingforCollider(name,flag,time));

	}

	IEnumerator waitingforCollider(string name,bool flag,float time)
	{
		yield return new WaitForSeconds(time);
		// Needs a BoxCollider on the target; disabling it stops the mouse events that Drag and
		// GetName rely on.
		GameObject.Find(name).GetComponent<BoxCollider>().enabled = flag;
	}

}
