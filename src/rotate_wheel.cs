/*
 * Spins the object clockwise about z forever at constant speed, one turn per time seconds.
 */
using DG.Tweening;
using UnityEngine;

public class rotate_wheel : MonoBehaviour
{

    public float time;

    // Use this for initialization
    void Start()
    {
        transform.DORotate(new Vector3(0, 0, -360), time, RotateMode.WorldAxisAdd).
        SetEase(Ease.Linear).
        SetLoops(-1, LoopType.Incremental);
    }
}
