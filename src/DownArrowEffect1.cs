/*
 * Bobs the object forever between its start position and 0.1 units lower, 0.2 seconds each way.
 */
using UnityEngine;

public class DownArrowEffect1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position",new Vector3(gameObject.transform.position.x,gameObject.transform.position.y - 0.1f,0f), "easeType", iTween.EaseType.easeOutSine, "time", 0.2f,"loopType", iTween.LoopType.pingPong));
	}
}
