/*
 * Bobs the object forever between its start position and 0.2 units lower, half a second each way.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(gameObject.transform.position.x,gameObject.transform.position.y - 0.2f,0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f,"loopType", iTween.LoopType.pingPong));
	}
}
