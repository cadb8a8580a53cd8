/*
 * Shows an interstitial and slides DepthMask for six seconds. After a six-second wait it reloads
 * the interstitial and loads the scene named by GetName._currentObj.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class loading : MonoBehaviour {
    void Start() {
        NextScene();
        GameObject.Find("DepthMask").transform.DOMoveX(4.15f, 6).SetEase(Ease.Linear).OnComplete(NextScene);
        ShowAds.Instance.ShowAdmobInterstitial();
    }

    /// <summary>
    /// Guards NextScene, which runs from Start and again from the tween's completion, so only one
    /// wait coroutine starts.
    /// </summary>
    bool started;

    // The slide completes when the wait started in Start ends; only that first call waits.
    void NextScene() {
        if (started) {
            return;
        }
        started = true;
        StartCoroutine(_nextScene());
    }

    IEnumerator _nextScene() {
        yield return new WaitForSeconds(6);
        ShowAds.Instance.InitializeAdmobInterstitial();
        // donut and heart share the selection screen; any value not matched here loads no scene.
        if (GetName._currentObj == "donut" || GetName._currentObj == "heart") {
            SceneManager.LoadSceneAsync("0_2_SelectionScreen");
        }
        if (GetName._currentObj == "henScene") {
            SceneManager.LoadSceneAsync("2_0_hen");
        }
        if (GetName._currentObj == "giftScene") {
            SceneManager.LoadSceneAsync("5_0_0_gift");
        }
        if (GetName._currentObj == "mixingScene") {
            SceneManager.LoadSceneAsync("3_0_mixing");
        }
        if (GetName._currentObj == "delieveryScene") {
            SceneManager.LoadSceneAsync("6_0_delievery");
        }
    }

}
