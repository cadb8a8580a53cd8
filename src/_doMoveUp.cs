/*
 * Bounces the object endlessly between its local Y and 0.2 in 0.2-second legs after a set delay.
 */
using UnityEngine;
using DG.Tweening;

public class _doMoveUp : MonoBehaviour {
    public float _delay;
    // Use this for initialization
    void Start() {
        gameObject.transform.DOLocalMoveY(0.2f, 0.2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutBounce).SetDelay(_delay);
    }
}
