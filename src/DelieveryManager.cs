/*
 * Runs a gift-delivery scene in five stages. Start slides the "Gifts" row to local x 0 over 4.5 s,
 * then calls Gifts, and gives all four gifts g_1 to g_4 the same sprite, chosen by GameManager's
 * giftNumber. Each Gifts call raises Counter and runs the matching stage. Stages 1 to 4 play
 * effects, slide the row further right, let the rail scroll during the slide and make the next
 * gift draggable. Stage 5 plays the finale, drives the bus off and shows an ad.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class DelieveryManager : MonoBehaviour {
    /// <summary>
    /// Counts Gifts calls. Values 1 to 5 each pick one stage, and any later call matches no branch
    /// and does nothing.
    /// </summary>
    int Counter;
    /// <summary>
    /// Read at giftNumber - 1, so giftNumber 1 selects box[0]. giftNumber must lie between 1 and
    /// box.Length.
    /// </summary>
    public Sprite[] box;

    void Start () {
        print("gift" + GameManager.Instance.giftNumber);    
        // OnComplete makes the first Gifts call once the linear slide ends, which starts stage 1.
        // Gifts never reads its name argument.
        GameObject.Find("Gifts").transform.DOLocalMoveX(0, 4.5f).OnComplete(() => Gifts(string.Empty)).SetEase(Ease.Linear);
        GameObject.Find("g_1").GetComponent<SpriteRenderer>().sprite= box[GameManager.Instance.giftNumber - 1];
        GameObject.Find("g_2").GetComponent<SpriteRenderer>().sprite= box[GameManager.Instance.giftNumber - 1];
        GameObject.Find("g_3").GetComponent<SpriteRenderer>().sprite= box[GameManager.Instance.giftNumber - 1];
        GameObject.Find("g_4").GetComponent<SpriteRenderer>().sprite= box[GameManager.Instance.giftNumber - 1];
    }

    public void Gifts(string name)
     {
        Counter++;
        if (Counter == 1)
        {
            Helper.Instance.PlaySound("s_v1", 0.5f);
            Helper.Instance.PlaySound("s_task");
            Helper.Instance.PlayParticle("p_btn", 0.5f);

            enable_disable_rail(0, false);
            Helper.Instance.AddDrag("g_1", 0.5f);
            Helper.Instance.AddScaleBtn("g_1", 0.5f);
        }

         if (Counter == 2)
         {
             Helper.Instance.PlaySound("s_task");
             GameObject.Find("Gifts").transform.DOLocalMoveX(3.88f, 4.5f).SetEase(Ease.Linear);
             Helper.Instance.PlaySound("s_v2", 0.5f);
             Helper.Instance.PlayParticle("p_btn", 0.5f);
             // The rail is enabled now and disabled 4.5 s later, the same time the row's slide
             // takes, so it scrolls only while the gifts move.
             enable_disable_rail(0, true);
             enable_disable_rail(4.5f, false);
             // The 4.5 s delay makes g_2 draggable only after the row has stopped.
             Helper.Instance.AddDrag("g_2", 4.5f);
             Helper.Instance.AddScaleBtn("g_2", 4.5f);
        }

         if (Counter == 3)
         {
             Helper.Instance.PlaySound("s_task");
             GameObject.Find("Gifts").transform.DOLocalMoveX(8.41f, 4.5f).SetEase(Ease.Linear);
             Helper.Instance.PlaySound("s_v1", 0.5f);
             Helper.Instance.PlayParticle("p_btn", 0.5f);
             enable_disable_rail(0, true);
             enable_disable_rail(4.5f, false);

             GameObject.Find("rail").GetComponent<RailScroller>().enabled = false;
             Helper.Instance.AddDrag("g_3", 4.5f);
             Helper.Instance.AddScaleBtn("g_3", 4.5f);
        }

        if (Counter == 4)
        {
          
            Helper.Instance.PlaySound("s_task");
            GameObject.Find("Gifts").transform.DOLocalMoveX(12.5f, 4.5f).SetEase(Ease.Linear);
            Helper.Instance.PlaySound("s_v3", 0.5f);
            Helper.Instance.PlayParticle("p_btn", 0.5f);
            enable_disable_rail(0, true);
            enable_disable_rail(4.5f, false);

            GameObject.Find("rail").GetComponent<RailScroller>().enabled = false;
            Helper.Instance.AddDrag("g_4", 4.5f);
            Helper.Instance.AddScaleBtn("g_4", 4.5f);
        }
        if (Counter == 5)
        {
            Helper.Instance.PlaySound("s_task");
            Helper.Instance.PlaySound("s_v6",0.5f);
            Helper.Instance.PlaySound("s_final",0.5f);
            Helper.Instance.PlayParticle("p_final", 0.5f);
            
            print("next--->");
            Helper.Instance.MoveObjectX("bus",7, 5, 0);
            GameObject.Find("bus").transform.GetChild(1).GetComponent<rotate_wheel>().enabled = true;

            Helper.Instance.MoveObjectY("final", 0.42f, 5, 0.5f);             
            ShowAds.Instance.ShowChartboost();
        }


    }

    void enable_disable_rail(float time,bool flag)
    {
        StartCoroutine(rail_wait(time, flag));
    }

    /// <summary>
    /// Each call starts its own coroutine. The RailScroller's enabled flag is set only after the
    /// wait, so overlapping calls take effect in order of their delays.
    /// </summary>
    IEnumerator rail_wait(float time, bool flag)
    {
        yield return new WaitForSeconds(time);
        GameObject.Find("rail").transform.GetComponent<RailScroller>().enabled = flag;
    }

    void home()
    {
        // Loads the scene at build index 0. restart below loads index 2.
        Application.LoadLevel(0);
    }

    void restart()
    {
        Application.LoadLevel(2);
    }
    void rate()
    {
        // Opens the app's store page in the platform's browser or store app.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zallazostudio.sweet.donut.factory");
    }
}
