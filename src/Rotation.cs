using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.gameObject.transform.Rotate(new Vector3(0,0,5));
		// Speed is in degrees per second. The 5 degree tilt above is applied before the tween
		// reads its start.
		iTween.RotateTo(this.gameObject, iTween.Hash("z", -1000000f, "speed",200f,"easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
