/*
 * Scrolls the texture sideways, using elapsed time times speed as the offset.
 */
using UnityEngine;

public class RailScroller : MonoBehaviour {
	public float speed = 0.1f;
	
	void Update () {
		Vector2 offset = new Vector2 (Time.time * speed, 0);
		GetComponent<Renderer> ().material.mainTextureOffset = offset;
	}
}
