/*
 * Runs a four-step topping sequence in which the "product_toping" object slides along a rail, one
 * stop per button press, with sounds, particles and scale tweens set to fire after fixed delays.
 * Start prepares the scene according to its build index (10 or 11). OnBtn advances the shared
 * Counter and plays that step, and ChangeToping or ChangeToping_2 first put a sprite into the slot
 * numbered one past the presses so far. In scene 11, after the fourth press Next_wait resets
 * Counter and brings in the "gun", whose four SetCreamToping calls repeat the stops and then load
 * scene 3. In any other scene the fourth press loads the next scene. Most timing is done by small
 * coroutines that wait some seconds and then toggle a component or pause or resume tweens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene objects are found by name each time they are used, so every name passed to GameObject.Find
/// must exist in the loaded scene when the call or its delayed coroutine runs.
/// </summary>
public class TopingManager : MonoBehaviour
{

    /// <summary>
    /// Steps already taken in the current sequence; OnBtn and SetCreamToping each add one before
    /// choosing a branch, so the first call runs the "Counter == 1" case, and Start and Next_wait
    /// reset it to 0.
    /// </summary>
    int Counter = 0;
    /// <summary>
    /// Inspector objects; Start activates index 0 or 1 in scene 10, depending on
    /// GameManager.Instance.fact.
    /// </summary>
    public GameObject[] color;
    /// <summary>
    /// Sprites for the slots d_1 to d_4 in scene 10, indexed the same way as color.
    /// </summary>
    public Sprite[] selectItem;
    /// <summary>
    /// Candidates for ChangeToping, matched by sprite name against the sprite on the currently
    /// selected object.
    /// </summary>
    public Sprite[] topArr;
    /// <summary>
    /// Candidates for ChangeToping_2, matched by sprite name against the selected object's name
    /// itself.
    /// </summary>
    public Sprite[] topArr2;
    int i;

    /// <summary>
    /// Each scene's timeline starts from load: the product glides in over 5 seconds while the rail
    /// runs, and the rail and mixer sound stop at the same 5-second mark.
    /// </summary>
    void Start()
    {
        GameObject.Find("product_toping").transform.localScale = new Vector2(1, 1);
        // Application.loadedLevel is the build index of the active scene, so scenes with neither
        // index only get the scale and position reset.
        if (Application.loadedLevel == 11)
        {
            Counter = 0;
            Helper.Instance.AddScaleBtn("on", 4f);
            Helper.Instance.enable_disable_collider("on", true, 4f);
            enable_disable_rail(5f, false);
            Helper.Instance.PlaySound("s_mixer", 0f);
            Helper.Instance.StopSound("s_mixer", 5f);
            // The move is linear over 5 seconds, the same length as the rail window and the mixer
            // sound above.
            GameObject.Find("product_toping").transform.DOLocalMoveX(0.15f, 5, false).SetEase(Ease.Linear);
            ShowAds.Instance.ShowUnityAd();
        }

        // Scene 10 also makes the six flavour buttons usable again after 7 seconds, once the
        // 5-second entry move has finished.
        if (Application.loadedLevel == 10)
        {
            Counter = 0;
            GameObject.Find("product_toping").transform.DOLocalMoveX(0.15f, 5, false).SetEase(Ease.Linear);
            Helper.Instance.PlaySound("s_mixer", 0f);
            Helper.Instance.StopSound("s_mixer", 5f);
            Helper.Instance.PlaySound("s_task", 0f);
            Helper.Instance.PlayParticle("p_btn", .5f);
            enable_disable_rail(5f, false);
            enable_disable_iTween_flavour(7f, "r");

            // Gives a default selection so the particle names built from GetName._currentObj in
            // OnBtn never contain a null.
            if(GetName._currentObj == null)
            {
                GetName._currentObj = "1";
            }

            // Any nonzero fact takes the second colour and sprite; the four d_10 to d_40 slots
            // start hidden, and OnBtn scales them up one per press.
            if(GameManager.Instance.fact == 0)
            {
                color[0].SetActive(true);
                GameObject.Find("d_1").GetComponent<SpriteRenderer>().sprite = selectItem[0];
                GameObject.Find("d_2").GetComponent<SpriteRenderer>().sprite = selectItem[0];
                GameObject.Find("d_3").GetComponent<SpriteRenderer>().sprite = selectItem[0];
                GameObject.Find("d_4").GetComponent<SpriteRenderer>().sprite = selectItem[0];
                
                GameObject.Find("d_10").transform.localScale = new Vector2(0, 0);
                GameObject.Find("d_20").transform.localScale = new Vector2(0, 0);
                GameObject.Find("d_30").transform.localScale = new Vector2(0, 0);
                GameObject.Find("d_40").transform.localScale = new Vector2(0, 0);


            }
            else
            {
                color[1].SetActive(true);
                GameObject.Find("d_1").GetComponent<SpriteRenderer>().sprite = selectItem[1];
                GameObject.Find("d_2").GetComponent<SpriteRenderer>().sprite = selectItem[1];
                GameObject.Find("d_3").GetComponent<SpriteRenderer>().sprite = selectItem[1];
                GameObject.Find("d_4").GetComponent<SpriteRenderer>().sprite = selectItem[1];
                GameObject.Find("d_10").transform.localScale = new Vector2(0, 0);
                GameObject.Find("d_20").transform.localScale = new Vector2(0, 0);
                GameObject.Find("d_30").transform.localScale = new Vector2(0, 0);
                GameObject.Find("d_40").transform.localScale = new Vector2(0, 0);
            }
        }
        // Sets the start point on the left; in both scenes the entry tweens above move the product
        // from here to local X 0.15.
        GameObject.Find("product_toping").transform.position = new Vector2(-6, -0.76f);
    }
    /// <summary>
    /// Handles a press of the "on" button: each press advances Counter and runs one stop of the
    /// sequence. Counter values past 4 match no step, so those presses only play the sounds and the
    /// shared lines at the end.
    /// </summary>
    public void OnBtn()
    {
        Helper.Instance.PlaySound("s_pour", 0f);
        Helper.Instance.StopSound("s_pour", 2.5f);
        Helper.Instance.PlaySound("s_down", 0f);

        Counter++;
        print(Counter + "::");

        // Scene 11 branch. Each step shares one timeline: after 3.5 s the product moves for 3 s
        // (ending at 6.5 s) while the rail and mixer sound run from 3.5 s to 6.5 s. The stops are
        // X 3.18, 6.12, 9.123 and finally 15.
        if (Application.loadedLevel == 11) // topping
        {
            if (Counter == 1)
            {
                print("one");
                // The "on" button's iTween is paused at once and resumed at 6.5 s, so it stays
                // still while the product is moving.
                StartCoroutine(itwen("on", 6.5f, "r"));
                StartCoroutine(itwen("on", 0f, "p"));
                GameObject.Find("product_toping").transform.DOLocalMoveX(3.18f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                GameObject.Find("d_100").transform.DOScale(new Vector2(1f, 1f), 0.5f).SetDelay(1.5f);
                // The collider is turned off now and back on after the move, so a second press
                // cannot start an overlapping step.
                Helper.Instance.enable_disable_collider("on", false, 0f);
                Helper.Instance.enable_disable_collider("on", true, 6f);
                Helper.Instance.PlayParticle("0", 1f);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
            }

            if (Counter == 2)
            {
                Helper.Instance.PlayParticle("0", 1f);
                Helper.Instance.enable_disable_collider("on", false, 0f);
                Helper.Instance.enable_disable_collider("on", true, 6.5f);
                StartCoroutine(itwen("on", 6.5f, "r"));
                StartCoroutine(itwen("on", 0f, "p"));
                GameObject.Find("product_toping").transform.DOLocalMoveX(6.12f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                GameObject.Find("d_200").transform.DOScale(new Vector2(1f, 1f), 0.5f).SetDelay(1.5f);
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
            }

            if (Counter == 3)
            {
                StartCoroutine(itwen("on", 6.5f, "r"));
                StartCoroutine(itwen("on", 0f, "p"));
                Helper.Instance.PlayParticle("0", 0f);
                Helper.Instance.enable_disable_collider("on", false, 0f);
                Helper.Instance.enable_disable_collider("on", true, 6.5f);
                GameObject.Find("product_toping").transform.DOLocalMoveX(9.123f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                GameObject.Find("d_300").transform.DOScale(new Vector2(1f, 1f), 0.5f).SetDelay(1.5f);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
            }
            if (Counter == 4)
            {
                Helper.Instance.PlayParticle("0", 0f);
                Helper.Instance.enable_disable_collider("on", false, 0f);
                Helper.Instance.enable_disable_collider("on", true, 6.5f);
                GameObject.Find("product_toping").transform.DOLocalMoveX(15f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                GameObject.Find("d_400").transform.DOScale(new Vector2(1f, 1f), 0.5f).SetDelay(1.5f);
                
                // The fourth step has no button resume; Next_wait takes over once the last move is
                // done.
                Helper.Instance.PlaySound("s_task", 7f);
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                print("next--->");
                StartCoroutine(Next_wait());
            }
        }
        else
        {
            // Every scene other than 11. The revealed slot name is built from Counter: press 2
            // gives "d_" + 2 + "0" = "d_20", one of the slots Start hid.
            if (Counter == 1)
            {
                Helper.Instance.SetScale("d_" + Counter + "0", 1, 1, 2.5f, .5f);
                // The particle name tracks the current selection, e.g. "_" + "1" = "_1" with
                // Start's default.
                Helper.Instance.PlayParticle("_" + GetName._currentObj, 0f);
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
                GameObject.Find("product_toping").transform.DOLocalMoveX(3.18f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                Helper.Instance.PlaySound("s_task", 0f);
                Helper.Instance.PlaySound("s_v2", 3.5f);
                Helper.Instance.PlayParticle("p_btn", 3.5f);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                // The flavour buttons come back at 7 s, just after the move ends at 6.5 s, so the
                // next topping can be picked.
                enable_disable_iTween_flavour(7f, "r");
            }

            if (Counter == 2)
            {
                Helper.Instance.SetScale("d_" + Counter + "0", 1, 1, 2.5f, .5f);
                Helper.Instance.PlaySound("s_task", 0f);
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
                GameObject.Find("product_toping").transform.DOLocalMoveX(6.12f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                Helper.Instance.PlaySound("s_v3", .5f);
                Helper.Instance.PlayParticle("p_btn", .5f);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                enable_disable_iTween_flavour(7f, "r");
                Helper.Instance.PlayParticle("_" + GetName._currentObj, 0f);
            }

            if (Counter == 3)
            {
                Helper.Instance.SetScale("d_" + Counter + "0", 1, 1, 2.5f, .5f);
                Helper.Instance.PlaySound("s_task", 0f);
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
                GameObject.Find("product_toping").transform.DOLocalMoveX(9.123f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                Helper.Instance.PlaySound("s_v4", .5f);
                Helper.Instance.PlayParticle("p_btn", .5f);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                enable_disable_iTween_flavour(7f, "r");
                Helper.Instance.PlayParticle("_" + GetName._currentObj, 0f);
            }
            if (Counter == 4)
            {
                Helper.Instance.SetScale("d_" + Counter + "0", 1, 1, 2.5f, .5f);
                GameObject.Find("product_toping").transform.DOLocalMoveX(15f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                Helper.Instance.PlaySound("s_v4", .5f);
                Helper.Instance.PlayParticle("p_btn", .5f);
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
                Helper.Instance.PlayParticle("_" + GetName._currentObj, 0f);
                Helper.Instance.PlaySound("s_task", 7f);
                Helper.Instance.PlaySound("s_final", 7f);
                Helper.Instance.PlayParticle("p_final", 7f);
                print("next--->");
                // The 12-second wait in Next_wait leaves time for the final sound and particle
                // scheduled at 7 s.
                StartCoroutine(Next_wait());
            }
            if (Counter == 5)
            {

            }

        }

        // Runs on every press, after any step, and restarts the DOTween tweens on m_r_1 to m_r_3;
        // ChangeToping pauses them again 5 seconds after a pick.
        do_play_do_pause("m_r_" + 1, 0f, "r"); //wall
        do_play_do_pause("m_r_" + 2, 0f, "r"); //top cream
        do_play_do_pause("m_r_" + 3, 0f, "r"); //jelly
        // The "on" button is paused and made unclickable until a topping is picked, or until the
        // delayed collider call from the step above runs.
        iTween.Pause(GameObject.Find("on"));
        Helper.Instance.enable_disable_collider("on", false, 0f);
    }

    /// <summary>
    /// Turns the rail's RailScroller on or off after a delay. The steps call it in pairs (3.5 s
    /// true, 6.5 s false) so the rail runs exactly while the product moves.
    /// </summary>
    void enable_disable_rail(float time, bool flag)
    {
        StartCoroutine(rail_wait(time, flag));
    }
    IEnumerator rail_wait(float time, bool flag)
    {
        yield return new WaitForSeconds(time);
        GameObject.Find("rail").transform.GetComponent<RailScroller>().enabled = flag;
    }

    /// <summary>
    /// Starts iTween_wait on the named object after the given delay.
    /// </summary>
    void enable_disable_iTween(string name, float time)
    {
        StartCoroutine(iTween_wait(name, time));
    }
    /// <summary>
    /// Stops the button's scale effect and resumes its iTween.
    /// </summary>
    IEnumerator iTween_wait(string name, float time)
    {
        yield return new WaitForSeconds(time);
        GameObject.Find(name).GetComponent<ScaleBtnEffect>().enabled = false;
        iTween.Resume(GameObject.Find(name));
    }

    /// <summary>
    /// Picks a topping from the flavour buttons: it freezes the buttons, readies the "on" button,
    /// and puts a matching sprite into slot d_(Counter + 1). With Counter 0 that is d_1, the slot
    /// that the next press's step uses.
    /// </summary>
    public void ChangeToping()
    {
        Helper.Instance.PlaySound("s_up", 0f);
        // The match key is the sprite name shown on the object named by GetName._currentObj, not
        // that object's own name.
        string imgName = GameObject.Find(GetName._currentObj).GetComponent<SpriteRenderer>().sprite.name;

        // After half a second the six flavour buttons lose their colliders and animation, so only
        // one pick is made per step.
        enable_disable_iTween_flavour(.5f, "p");
        GameObject.Find("on").GetComponent<ScaleBtnEffect>().enabled = true;
        iTween.Resume(GameObject.Find("on"));

        int a = Counter + 1;
        Helper.Instance.enable_disable_collider("on", true, 0f);
        // This coroutine turns ScaleBtnEffect on "on" back off once its wait ends, undoing the
        // line that enabled it above.
        enable_disable_iTween("on", 0f);

        // Every entry is checked; if several share the name, the last one wins, and if none match,
        // the slot's child keeps its old sprite.
        for (int i = 0; i < topArr.Length; i++)
        {
            print(GetName._currentObj + "== " + topArr[i].name);
            if (imgName == topArr[i].name)
            {
                GameObject.Find("d_" + a).transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = topArr[i];
            }
        }

        // The three m_r tweens are paused 5 seconds after the pick; OnBtn restarts them on the
        // next press.
        do_play_do_pause("m_r_" + 1, 5f, "p"); //wall
        do_play_do_pause("m_r_" + 2, 5f, "p"); //top cream
        do_play_do_pause("m_r_" + 3, 5f, "p"); //jelly
    }

    /// <summary>
    /// Same as ChangeToping without the sound, but it matches topArr2 against GetName._currentObj
    /// directly.
    /// </summary>
    public void ChangeToping_2()
    {
        enable_disable_iTween_flavour(.5f, "p");
        GameObject.Find("on").GetComponent<ScaleBtnEffect>().enabled = true;
        iTween.Resume(GameObject.Find("on"));

        int a = Counter + 1;
        Helper.Instance.enable_disable_collider("on", true, 0f);
        enable_disable_iTween("on", 0f);

        for (int i = 0; i < topArr2.Length; i++)
        {
            print(GetName._currentObj + "== " + topArr2[i].name);
            if (GetName._currentObj == topArr2[i].name)
            {
                GameObject.Find("d_" + a).transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = topArr2[i];
            }
        }

        do_play_do_pause("m_r_" + 1, 5f, "p"); //wall
        do_play_do_pause("m_r_" + 2, 5f, "p"); //top cream
        do_play_do_pause("m_r_" + 3, 5f, "p"); //jelly
    }

    /// <summary>
    /// Pauses or resumes all DOTween tweens on the named object's transform after a delay.
    /// </summary>
    void do_play_do_pause(string name, float time, string p_r)
    {
        StartCoroutine(do_pause_play(name, time, p_r));
    }

    IEnumerator do_pause_play(string name, float time, string p_r)
    {
        yield return new WaitForSeconds(time);
        // Only "p" and "r" have an effect; any other value waits and then does nothing.
        if (p_r == "p")
        {
            GameObject.Find(name).transform.DOPause();
        }
        if (p_r == "r")
        {
            GameObject.Find(name).transform.DOPlay();
        }
    }

    /// <summary>
    /// Turns the flavour buttons on ("r") or off ("p") after a delay; other values do nothing.
    /// </summary>
    void enable_disable_iTween_flavour(float time, string p_r)
    {
        StartCoroutine(flavour_wait(time, p_r));
    }
    IEnumerator flavour_wait(float time, string p_r)
    {
        yield return new WaitForSeconds(time);

        if (p_r == "r")
        {
            // The buttons are the objects named "1" to "6", since the loop stops before 7.
            for (int i = 1; i < 7; i++)
            {
                GameObject.Find(i.ToString()).GetComponent<ScaleBtnEffect>().enabled = true;
                GameObject.Find(i.ToString()).GetComponent<BoxCollider>().enabled = true;
                iTween.Resume(GameObject.Find(i.ToString()));
            }
        }
        if (p_r == "p")
        {
            for (int i = 1; i < 7; i++)
            {
                GameObject.Find(i.ToString()).GetComponent<BoxCollider>().enabled = false;
                GameObject.Find(i.ToString()).GetComponent<ScaleBtnEffect>().enabled = false;
                iTween.Pause(GameObject.Find(i.ToString()));
            }
        }

    }

    /// <summary>
    /// Runs after the fourth press.
    /// </summary>
    IEnumerator Next_wait()
    {
        // In scene 11 the same product goes round again for the cream stage instead of changing
        // scene.
        if (Application.loadedLevel == 11)
        {
            // 9 seconds covers the last move (ending at 6.5 s) and the sound at 7 s.
            yield return new WaitForSeconds(9f);
            Object.DontDestroyOnLoad(GameObject.Find("product_toping"));
            GameObject.Find("product_toping").transform.localPosition = new Vector2(-6f,-0.76f);
            GameManager.Instance.set_prefab = true;
            GameObject.Find("product_toping").transform.localScale = new Vector2(1, 1);
            GameObject.Find("product_toping").transform.localPosition = new Vector2(-7, -0.76f);
            // Counter goes back to 0 so SetCreamToping's four calls reuse the 1 to 4 branches and
            // the same X stops.
            Counter = 0;

            enable_disable_rail(0f, true);
            enable_disable_rail(5f, false);
            // The product re-enters from X -7 to 0.15 while the rail runs for the first 5 seconds.
            GameObject.Find("product_toping").transform.DOLocalMoveX(0.15f, 5, false);
            GameObject.Find("machine").transform.DOLocalMoveY(5, 1, false);
            // The gun is made draggable and scalable after 5 seconds, once the entry move ends;
            // its drops then come through SetCreamToping.
            Helper.Instance.AddDrag("gun", 5f);
            Helper.Instance.AddScaleBtn("gun", 5f);
            Helper.Instance.MoveObject("gun", 0f, 0f, 0f, 0f);
            Helper.Instance.PlaySound("s_mixer", 0f);
            Helper.Instance.StopSound("s_mixer", 5f);
        }
        else
        {
            // The flag is stored before the 12-second wait, so it is already set even if the scene
            // changes sooner.
            PlayerPrefs.SetInt("giftScene", 1);
            yield return new WaitForSeconds(12f); // wait
            GameObject.Find("product_toping").transform.localPosition = new Vector2(-6, -0.76f);
            Object.DontDestroyOnLoad(GameObject.Find("product_toping"));
            // Loads the next scene by build index; the product is kept across the load by the line
            // above.
            Application.LoadLevel(Application.loadedLevel + 1);
        }

    }

    /// <summary>
    /// Runs one cream drop of the gun in scene 11, after Next_wait. It follows the same 3.5 s / 6.5
    /// s timeline and X stops as OnBtn.
    /// </summary>
    public void SetCreamToping(string name)
    {
        Counter++;
        // Hides the two guide objects at every drop.
        Helper.Instance.SetScale("ind_gun", 0, 0, 0, 0);
        Helper.Instance.SetScale("0", 0, 0, 0, 0);

        if (Counter == 1)
            {
                // Drag, collider, scale effect and iTween are removed from the gun while it
                // animates; steps 1 to 3 add drag and scale back after 7 seconds, and step 4 does
                // not.
                Destroy(GameObject.Find("gun").GetComponent<Drag>());
                Destroy(GameObject.Find("gun").GetComponent<BoxCollider>());
                Destroy(GameObject.Find("gun").GetComponent<ScaleBtnEffect>());
                Destroy(GameObject.Find("gun").GetComponent<iTween>());

                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);
                print("one");
                StartCoroutine(itwen("gun", 0f, "r"));
                StartCoroutine(itwen("gun", 4f, "p"));
                GameObject.Find("product_toping").transform.DOLocalMoveX(3.18f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                GameObject.Find("d_1000").transform.DOScale(new Vector2(0.20f, 0.20f), 1.5f).SetDelay(0.5f);


                Helper.Instance.MoveObject("gun", 0f, -1.81f, 0f, 0f);
                // The gun bobs between its position and Y -2 in six 0.2 s yoyo loops, 1.2 s in
                // all.
                GameObject.Find("gun").transform.DOMoveY(-2f, 0.2f).SetEase(Ease.Linear).SetLoops(6, LoopType.Yoyo);
                Helper.Instance.MoveObject("gun", 2.5f, -0.51f, 0.3f, 2f);

                Helper.Instance.enable_disable_collider("on", false, 0f);
                Helper.Instance.enable_disable_collider("on", true, 3.5f);
                Helper.Instance.PlayParticle("0", 1f);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);

                // Restoring at 7 s waits until the product has stopped (6.5 s), so the next drop
                // starts only after this move.
                Helper.Instance.AddDrag("gun", 7f);
                Helper.Instance.AddScaleBtn("gun", 7f);
            }

            if (Counter == 2)
            {
                Destroy(GameObject.Find("gun").GetComponent<Drag>());
                Destroy(GameObject.Find("gun").GetComponent<BoxCollider>());
                Destroy(GameObject.Find("gun").GetComponent<iTween>());
                Destroy(GameObject.Find("gun").GetComponent<ScaleBtnEffect>());

                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);

                Helper.Instance.MoveObject("gun", 0f, -1.81f, 0f, 0f);
                GameObject.Find("gun").transform.DOMoveY(-2f, 0.2f).SetEase(Ease.Linear).SetLoops(6, LoopType.Yoyo);

                StartCoroutine(itwen("gun", 0f, "r"));
                StartCoroutine(itwen("gun", 4f, "p"));
                GameObject.Find("product_toping").transform.DOLocalMoveX(6.12f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);
                GameObject.Find("d_2000").transform.DOScale(new Vector2(0.20f, 0.20f), 1.5f).SetDelay(0.5f);

                Helper.Instance.MoveObject("gun", 2.5f, -0.51f, 0.3f, 3f);
                Helper.Instance.AddDrag("gun", 7f);
                Helper.Instance.AddScaleBtn("gun", 7f);
            }
            if (Counter == 3)
            {
                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);

                Helper.Instance.MoveObject("gun", 0f, -1.81f, 0f, 0f);
                GameObject.Find("gun").transform.DOMoveY(-2f, 0.2f).SetEase(Ease.Linear).SetLoops(6, LoopType.Yoyo);

                Destroy(GameObject.Find("gun").GetComponent<Drag>());
                Destroy(GameObject.Find("gun").GetComponent<BoxCollider>());
                Destroy(GameObject.Find("gun").GetComponent<ScaleBtnEffect>());
                Destroy(GameObject.Find("gun").GetComponent<iTween>());

                StartCoroutine(itwen("gun", 0f, "r"));
                StartCoroutine(itwen("gun", 4f, "p"));

                GameObject.Find("product_toping").transform.DOLocalMoveX(9.123f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                GameObject.Find("d_3000").transform.DOScale(new Vector2(0.20f, 0.20f), 1.5f).SetDelay(0.5f);

                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);

                Helper.Instance.MoveObject("gun", 2.5f, -0.51f, 0.3f, 3f);
                Helper.Instance.AddDrag("gun", 7f);
                Helper.Instance.AddScaleBtn("gun", 7f);
            }

            if (Counter == 4)
            {
                enable_disable_rail(3.5f, true);
                enable_disable_rail(6.5f, false);

                Helper.Instance.PlaySound("s_mixer", 3.5f);
                Helper.Instance.StopSound("s_mixer", 6.5f);

                Helper.Instance.MoveObject("gun", 0f, -1.81f, 0f, 0f);
                GameObject.Find("gun").transform.DOMoveY(-2f, 0.2f).SetEase(Ease.Linear).SetLoops(6, LoopType.Yoyo);

                Destroy(GameObject.Find("gun").GetComponent<Drag>());
                Destroy(GameObject.Find("gun").GetComponent<BoxCollider>());
                Destroy(GameObject.Find("gun").GetComponent<iTween>());
                Destroy(GameObject.Find("gun").GetComponent<ScaleBtnEffect>());

                // Both calls pause, so the gun's iTween is not resumed here, unlike steps 1 to 3.
                StartCoroutine(itwen("gun", 0f, "p"));
                StartCoroutine(itwen("gun", 4f, "p"));
                Helper.Instance.PlayParticle("0", 0f);

                Helper.Instance.enable_disable_collider("on", false, 0f);
                Helper.Instance.enable_disable_collider("on", true, 3.5f);
                GameObject.Find("product_toping").transform.DOLocalMoveX(15f, 3, false).SetDelay(3.5f).SetEase(Ease.Linear);
                GameObject.Find("d_4000").transform.DOScale(new Vector2(0.20f, 0.20f), 1.5f).SetDelay(1.5f);
                Helper.Instance.PlaySound("s_task", 7f);
                Helper.Instance.PlaySound("s_final", 7f);
                Helper.Instance.PlayParticle("p_final", 7f);
                Helper.Instance.MoveObjectX("gun", 10f, 2f, 3.5f);
                print("next--->");
                // next_final loads scene 3 after its 10-second wait.
                StartCoroutine(next_final());
            }
    }

    /// <summary>
    /// Resumes the named object's iTween when r_p is "r" and pauses it for any other value, after
    /// the given delay.
    /// </summary>
    IEnumerator itwen(string name, float time, string r_p)
    {
        yield return new WaitForSeconds(time);
        if (r_p == "r")
        {
            iTween.Resume(GameObject.Find(name));
        }
        else
        {
            iTween.Pause(GameObject.Find(name));
        }


    }


    /// <summary>
    /// Ends the cream stage.
    /// </summary>
    IEnumerator next_final()
    {
        Helper.Instance.PlaySound("s_final", 7f);
        Helper.Instance.PlayParticle("p_final", 7f);
        yield return new WaitForSeconds(10f);

        // Loads scene 3 by build index; Next_wait had marked the product DontDestroyOnLoad earlier
        // in this scene.
        Application.LoadLevel(3);
        GameObject.Find("product_toping").transform.localPosition = new Vector2(-6, -0.76f);
    }
}
