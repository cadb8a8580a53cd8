/*
 * Starts an endless elastic ping-pong tween that grows the x and y scale by 0.1 every half second.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {

		iTween.ScaleTo(this.gameObject, iTween.Hash("x",transform.localScale.x+0.1f, "y",transform.localScale.y+0.1f, "time",.5f, "easetype",iTween.EaseType.easeOutElastic,"loopType", iTween.LoopType.pingPong));
	}
}
