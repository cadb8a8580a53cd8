/*
 * Stores the name of the last clicked object in a static field that every instance shares.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class GetName : MonoBehaviour {
	public static string _currentObj;
	public static int counter;

	void OnMouseDown ()
	{
		_currentObj = transform.name;
		print(_currentObj+"-");
	}
}
