/*
 * Runs the gift-wrapping step. On start it shows a prefab chosen from GameManager state. Each of
 * three choice handlers then records a gift number, paints every box part with one sprite and
 * hands off to a shared animation sequence. That sequence scales, moves, plays sounds and shows
 * particles on named scene objects through Helper. A coroutine then destroys the topping, sets a
 * PlayerPrefs flag and loads scene index 3. Objects are found by name, so each name must exist in
 * the scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class gift_selection : MonoBehaviour {
    /// <summary>
    /// Needs at least three sprites: b2 uses index 0, b3 uses index 1 and b1 uses index 2.
    /// </summary>
    public Sprite[] box;
    /// <summary>
    /// Only indices 0 and 1 are used, picked in Start by GameManager.fact.
    /// </summary>
    public GameObject[] setPrefab;

    private void Start() {
        Helper.Instance.PlaySound("_s_s", 0);

        // A prefab is shown only when set_prefab is false; a fact value other than 0 or 1 shows
        // none.
        if (!GameManager.Instance.set_prefab) {
            if (GameManager.Instance.fact == 0) {
                setPrefab[0].SetActive(true);
            }

            if (GameManager.Instance.fact == 1) {
                setPrefab[1].SetActive(true);
            }
        }

        // Resets the topping to full scale before main later slides it along X.
        GameObject.Find("product_toping").transform.localScale = new Vector2(1, 1);
    }


    /// <summary>
    /// giftNumber 3 pairs with box[2].
    /// </summary>
    void b1() {
        GameManager.Instance.giftNumber = 3;

        GameObject.Find("g_1").GetComponent<SpriteRenderer>().sprite = box[2];
        GameObject.Find("g_2").GetComponent<SpriteRenderer>().sprite = box[2];
        GameObject.Find("g_3").GetComponent<SpriteRenderer>().sprite = box[2];
        GameObject.Find("g_4").GetComponent<SpriteRenderer>().sprite = box[2];
        GameObject.Find("Vector Smart Object").GetComponent<SpriteRenderer>().sprite = box[2];
        // The gift_neck children start at index 1, so child 0 keeps its sprite.
        GameObject.Find("gift_neck").transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = box[2];
        GameObject.Find("gift_neck").transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = box[2];
        GameObject.Find("gift_neck").transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = box[2];
        Helper.Instance.PlaySound("s_up", 0);

        Helper.Instance.SetScale("d", 0f, 0f, 0, 0);

        main();
    }

    /// <summary>
    /// giftNumber 2 pairs with sprite box[0].
    /// </summary>
    void b2() {
        GameManager.Instance.giftNumber = 2;

        GameObject.Find("g_1").GetComponent<SpriteRenderer>().sprite = box[0];
        GameObject.Find("g_2").GetComponent<SpriteRenderer>().sprite = box[0];
        GameObject.Find("g_3").GetComponent<SpriteRenderer>().sprite = box[0];
        GameObject.Find("g_4").GetComponent<SpriteRenderer>().sprite = box[0];
        GameObject.Find("Vector Smart Object").GetComponent<SpriteRenderer>().sprite = box[0];
        GameObject.Find("gift_neck").transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = box[0];
        GameObject.Find("gift_neck").transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = box[0];
        GameObject.Find("gift_neck").transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = box[0];
        Helper.Instance.PlaySound("s_up", 0);
        Helper.Instance.SetScale("d", 0f, 0f, 0f, 0);
        main();
    }

    /// <summary>
    /// giftNumber 1 pairs with box[1].
    /// </summary>
    void b3() {
        GameManager.Instance.giftNumber = 1;
        GameObject.Find("g_1").GetComponent<SpriteRenderer>().sprite = box[1];
        GameObject.Find("g_2").GetComponent<SpriteRenderer>().sprite = box[1];
        GameObject.Find("g_3").GetComponent<SpriteRenderer>().sprite = box[1];
        GameObject.Find("g_4").GetComponent<SpriteRenderer>().sprite = box[1];
        GameObject.Find("Vector Smart Object").GetComponent<SpriteRenderer>().sprite = box[1];
        GameObject.Find("gift_neck").transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = box[1];
        GameObject.Find("gift_neck").transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = box[1];
        GameObject.Find("gift_neck").transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = box[1];
        Helper.Instance.PlaySound("s_up", 0);
        Helper.Instance.SetScale("d", 0f, 0f, 0f, 0);
        main();
    }

    /// <summary>
    /// Shared by all three handlers, so any change here affects every gift choice; the last Helper
    /// arguments for d_1 to d_4 step by two, from 2 to 8.
    /// </summary>
    void main() {
        Helper.Instance.PlaySound("s_mixer", 0);
        Helper.Instance.PlaySound("s_mixer", 6);
        Helper.Instance.SetScale("dp", 1, 1, 0, 0);
        // A DOTween move to local X 7 over 10 seconds, matching the 10-second wait in waitforNext.
        GameObject.Find("product_toping").transform.DOLocalMoveX(7, 10, false);

        Helper.Instance.SetScale("d_1", 0f, 0f, 0, 2);
        Helper.Instance.SetScale("d_2", 0f, 0f, 0, 4);
        Helper.Instance.SetScale("d_3", 0f, 0f, 0, 6);
        Helper.Instance.SetScale("d_4", 0f, 0f, 0, 8);

        Helper.Instance.MoveObjectY("gift_neck", -6.5f, 20f, 1);
        Helper.Instance.MoveObjectX("Gifts", 22f, 10f, 3);
        Helper.Instance.PlayParticle("p_final", 7);

        StartCoroutine(waitforNext());
    }

    /// <summary>
    /// Waits as long as the topping's X move, so the topping is destroyed only once its slide has
    /// had time to finish.
    /// </summary>
    IEnumerator waitforNext() {
        yield return new WaitForSeconds(10f);
        Destroy(GameObject.Find("product_toping"));
        // The flag is written before LoadLevel(3) switches scenes.
        PlayerPrefs.SetInt("delieveryScene", 1);
        Application.LoadLevel(3);
    }


}
