/*
 * Sets up the level-select screen. In scene index 3, Start reads three PlayerPrefs flags and, for
 * each flag equal to 1, turns on the matching named object's visuals, tween, effects and collider.
 * In scene index 2, Start plays a select sound. NextScene plays sounds and a particle, waits half
 * a second, then loads the loading scene based on GetName._currentObj. back returns to the main
 * menu.
 */
using DG.Tweening;
using System.Collections.Generic;
 using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.EventSystems;
public class SelectionScreen : MonoBehaviour
{
    void Start()
    {

        // The scene index is checked rather than a name, so reordering scenes in the build
        // settings changes which branch runs.
        if (Application.loadedLevel == 3)
        {
            print(PlayerPrefs.GetInt("delieveryScene"));
            // A stored value of 1 makes the object fully opaque and resumes its paused iTween
            // animation. It also enables its arrow effect, button effect and collider, so the
            // collider can receive clicks again.
            if (PlayerPrefs.GetInt("delieveryScene") == 1)
            {
                GameObject.Find("delieveryScene").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                iTween.Resume(GameObject.Find("delieveryScene"));
                GameObject.Find("delieveryScene").GetComponent<DownArrowEffect>().enabled = true;
                GameObject.Find("delieveryScene").GetComponent<ButtonEffect>().enabled = true;
                GameObject.Find("delieveryScene").GetComponent<BoxCollider>().enabled = true;

            }
            if (PlayerPrefs.GetInt("giftScene") == 1)
            {
                GameObject.Find("giftScene").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                // Only the gift branch also sets this GameManager flag.
                GameManager.Instance.set_prefab = false;
                iTween.Resume(GameObject.Find("giftScene"));
                GameObject.Find("giftScene").GetComponent<DownArrowEffect>().enabled = true;
                GameObject.Find("giftScene").GetComponent<ButtonEffect>().enabled = true;
                GameObject.Find("giftScene").GetComponent<BoxCollider>().enabled = true;
            }
            if (PlayerPrefs.GetInt("mixingScene") == 1)
            {
                GameObject.Find("mixingScene").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                iTween.Resume(GameObject.Find("mixingScene"));
                GameObject.Find("mixingScene").GetComponent<DownArrowEffect>().enabled = true;
                GameObject.Find("mixingScene").GetComponent<ButtonEffect>().enabled = true;
                GameObject.Find("mixingScene").GetComponent<BoxCollider>().enabled = true;

            }
        }
        if (Application.loadedLevel == 2)
        {
            Helper.Instance.PlaySound("_s_select", 0f);
        }
    }
    void NextScene()
    {


        StartCoroutine(_nextScene());
    }

    /// <summary>
    /// The sounds are offset by 0, 0.3 and 0.6 seconds. The 0.5 second wait lets the first sounds
    /// and the particle start before the scene switch.
    /// </summary>
    IEnumerator _nextScene()
    {
        Helper.Instance.PlaySound("s_down", 0f);
        Helper.Instance.PlaySound("s_up", 0.3f);
        Helper.Instance.PlaySound("s_task", 0.6f);

        Helper.Instance.PlayParticle("p_btn", 0.1f);
        // The particle is placed by the current object's name, so it appears over whichever button
        // was chosen.
        Helper.Instance.SetParticlePosition("p_btn", GetName._currentObj);
        yield return new WaitForSeconds(.5f);

        // Every matching branch loads the same loading scene. Only donut and heart also set fact,
        // to 0 and 1. A name matching no branch loads nothing.
        if (GetName._currentObj == "donut")
        {
            GameManager.Instance.fact = 0;
            SceneManager.LoadSceneAsync("0_0_loading");
        }
        if (GetName._currentObj == "heart")
        {
            GameManager.Instance.fact = 1;
            SceneManager.LoadSceneAsync("0_0_loading");
        }
        if (GetName._currentObj == "henScene")
        {
            SceneManager.LoadSceneAsync("0_0_loading");
        }
        if (GetName._currentObj == "giftScene")
        {
            SceneManager.LoadSceneAsync("0_0_loading");
        }
        if (GetName._currentObj == "mixingScene")
        {
            SceneManager.LoadSceneAsync("0_0_loading");
        }
        if (GetName._currentObj == "delieveryScene")
        {
            SceneManager.LoadSceneAsync("0_0_loading");
        }
    }

    void back()
    {
        SceneManager.LoadSceneAsync("0_0_MainMenu");
    }
}
