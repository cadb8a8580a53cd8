/*
 * Runs two stages of a cooking mini-game, chosen by the loaded scene's build index. In scene 4 it
 * runs a hen stage. Bread and an egg animate in, then objects "1" to "3" become draggable, and
 * once "eggs" has no children the scene reloads once and then advances. In any other scene it runs
 * a grinding stage. WheatSack pours a sack, the player turns the "2_rotate" wheel, and after
 * enough turns flour appears and scene 3 loads. PlayerPrefs keys "time" and "egg" carry state
 * between coroutines and across scene reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class FlourHenManager : MonoBehaviour {
	/// <summary>
	/// Starts at zero on each load and counts EggPlaced calls; its value builds the clip name.
	/// </summary>
	int eggCount;
    int Counter_ = 1;
    /// <summary>
    /// Stops Update from starting next() again on later frames, since the child count stays zero.
    /// </summary>
    bool flag=true;
    void Start ()
    {
        // Resetting "time" to 0 lets wait_robo run its one-time machine startup once per scene
        // load.
        PlayerPrefs.SetInt("time",0);
        if (Application.loadedLevel==4)
        {
            moveHen();
            Helper.Instance.PlaySound("s_hen",1f);
            Helper.Instance.PlaySound("_s_eggs",0f);
        }
        else
        Helper.Instance.PlaySound("_s_pour_w",0f);
    }

    public void WheatSack(string name)
    {
        // Timings chain from this call: the pour stops at 5 s, the sack slides off at 7 s, and the
        // wheel becomes clickable at 7.5 s.
        GameObject.Find(name).transform.DOLocalMove(new Vector2(-2.1f, 1.49f), 0.5f);
        Helper.Instance.PlayParticle("_2", 0);
        Helper.Instance.PlaySound("s_pour", 0);
        Helper.Instance.StopSound("s_pour", 5f);
        Helper.Instance.StopParticle("_2", 5f);
        GameObject.Find(name).transform.DORotate(new Vector3(0, 0, -60), 0.5f, RotateMode.WorldAxisAdd);
        Helper.Instance.RotateFun(name, true, Helper.easeType.linear, Helper.loopType.none, "z", 0f, .5f, 6f);
        Helper.Instance.SetScale("wheat_layer", 0, 0, 5f, 1f);
        Helper.Instance.MoveObjectX(name, -10, 1f, 7f);
        Helper.Instance.AddScaleBtn("2_rotate", 7.5f);
        Helper.Instance.enable_disable_collider("2_rotate",true,7.5f);
    }

    void rotate_flour()
    {
        Helper.Instance.PlaySound("_s_wheel",0.5f);
        iTween.Stop(GameObject.Find("2_rotate"));
        Helper.Instance.enable_disable_collider("2_rotate", false, 0);
        Helper.Instance.SetScale("Panel", 1, 1, 0, 0);
        // Polls once a second, starting after one second, until _rotate_flour sees enough wheel
        // turns and cancels itself.
        InvokeRepeating("_rotate_flour", 1f, 1f);

    }
    void _rotate_flour()
    {
        // The test is strictly greater, so with a threshold of 3 the wheel must log 4 circles. The
        // counter is reset so a later poll does not see the old count.
        if (FindObjectOfType<steeringWheel_>().CounterCircle > GameManager.Instance._CounterCircle)
        {
            FindObjectOfType<steeringWheel_>().CounterCircle = 0;
            CancelInvoke("_rotate_flour");
            Helper.Instance.SetScale("Panel", 0, 0, 0, 0);
            // Ten incremental loops of -360 degrees at 0.7 s each give 7 s of spinning.
            GameObject.Find("2_rotate").transform.DORotate(new Vector3(0, 0, -360), 0.7f, RotateMode.WorldAxisAdd).SetEase(Ease.Linear).SetLoops(10, LoopType.Incremental);
            Helper.Instance.PlayParticle("p_tray_wheat", 1);
            Helper.Instance.StopParticle("p_tray_wheat", 6f);
            Helper.Instance.PlaySound("s_pour", 1);
            Helper.Instance.PlaySound("s_pour", 6f);
            Helper.Instance.SetScale("pot_flour", 1, 1, 5f, 1f);
            Helper.Instance.SetScale("sack_flour", 1, 1, 5f, 1f);
            StartCoroutine(wait_robo());
            Helper.Instance.PlayParticle("p_final", 7f);
            StartCoroutine(Next());
        }
    }

    void startRobo()
    {
        Helper.Instance.PlaySound("s_mixer",1f);
        Helper.Instance.PlaySound("s_mixer",6f);
        StartCoroutine(wait_robo());
    }
    IEnumerator wait_robo()
    {

        // Only the first run waits 2 s and starts the wheels and shake; setting "time" to 1 makes
        // later restarts skip straight to the blinking.
        if (PlayerPrefs.GetInt("time") == 0)
        {
            yield return new WaitForSeconds(2f);
            PlayerPrefs.SetInt("time", 1);
            GameObject.Find("w_2").GetComponent<rotate_wheel>().enabled = true;
            GameObject.Find("w_1").GetComponent<rotate_wheel>().enabled = true;
            GameObject.Find("1").transform.DOShakePosition(0.05f, 0.05f, 1, 90).SetEase(Ease.Linear).SetLoops(60, LoopType.Yoyo);
            Helper.Instance.PlaySound("s_mixer",0f);
            Helper.Instance.StopSound("s_mixer",4f);
            
        }
        print("a");
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("p_1").transform.localScale = new Vector2(0, 0);
        GameObject.Find("p_2").transform.localScale = new Vector2(1, 1);
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("p_1").transform.localScale = new Vector2(1, 1);
        GameObject.Find("p_2").transform.localScale = new Vector2(0, 0);
        // Restarting itself makes p_1 and p_2 swap every 0.1 s for as long as this object runs
        // coroutines.
        StartCoroutine(wait_robo());
    }

    IEnumerator Next()
    {
        
        // Nine seconds outlasts the pour and the p_final burst at 7 s before scene 3 loads with
        // "mixingScene" set.
        yield return new WaitForSeconds(9f);
        PlayerPrefs.SetInt("mixingScene",1);
        Application.LoadLevel(3);
    }
    public void moveHen()
    {
        
        GameObject.Find("bread2").transform.DOLocalJump(new Vector2(-2.43f,-0.65f), 2f,1,0.5f).SetDelay(5.1f);
        Helper.Instance.SetScale("bread", 0f, 0f, 0f, 4f);
        Helper.Instance.SetScale("bread2", 2f, 2f, 0f, 4f);
        Helper.Instance.MoveObject("bread2", -6, -0.68f, 4f, 6f);
        Helper.Instance.MoveObjectX("egg", 3.7f, 1f, 6f);
        // Dragging on "1", "2" and "3" is enabled at 6.5 s, after the bread jump at 5.1 s.
        Helper.Instance.AddDrag("1", 6.5f);
        Helper.Instance.AddScaleBtn("1", 6.5f);
        Helper.Instance.AddDrag("2", 6.5f);
        Helper.Instance.AddScaleBtn("2", 6.5f);
        Helper.Instance.AddDrag("3", 6.5f);
        Helper.Instance.AddScaleBtn("3", 6.5f);
    }
    
    public void EggPlaced(string name)
    {
        eggCount++;
        // The first placed egg plays s_v1 and the second plays s_v2.
        Helper.Instance.PlaySound("s_v"+eggCount, 0.5f);
        Helper.Instance.SetScale("ind_egg", 0f, 0f, 0f, 0f);
        // The name argument picks the egg. For example, "2" shrinks "egg2" to half size.
        GameObject.Find("egg"+name).transform.localScale = new Vector2(0.5f,0.5f);
        Helper.Instance.PlaySound("s_v" + eggCount, 0.5f);
        Helper.Instance.PlayParticle("p_btn", 0.5f);
        
    }
    IEnumerator next()
    {
        GameObject.Find("dm").transform.localScale = new Vector2(0, 0);
        Helper.Instance.PlayParticle("p_final",0f);
        yield return new WaitForSeconds(2f);
        // "egg" alternates. A first finish with 0 stores 1 and reloads this scene, and a second
        // finish resets it to 0 and loads the next index, so the stage plays twice.
        if(PlayerPrefs.GetInt("egg")==0)
        {
            PlayerPrefs.SetInt("egg",1);
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            PlayerPrefs.SetInt("egg", 0);
            Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    void Update() {
        // The "eggs" object is looked up every frame, and this fires once all of its children are
        // gone.
        if (GameObject.Find("eggs").transform.childCount == 0&&flag)
        {
            StartCoroutine(next());
            Counter_++;
            flag = false;
        }
    }
    
}
