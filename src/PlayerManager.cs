/*
 * Has only empty Start and Update, so attaching it adds no behaviour.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {
	
	void Start () {

	}

	void Update () {
	
	}
} 
