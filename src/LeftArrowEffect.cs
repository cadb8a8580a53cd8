using UnityEngine;

public class LeftArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// iTween derives the duration from "speed" instead of "time". The 0.2 unit swing at 1 unit
		// per second takes 0.2 s each way. z is forced to 0.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(this.gameObject.transform.position.x+0.2f, this.gameObject.transform.position.y, 0), "easeType", iTween.EaseType.easeOutSine,
			"time", 0.5f, "loopType",iTween.LoopType.pingPong, "speed", 1f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
