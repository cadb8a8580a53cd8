/*
 * Drives the last stages: topping and cream stations that carry the treat along the rail, the gift
 * wrapping pick, and the delivery of gifts onto the bus. Topping and Delivery build the shared
 * scenes. GameManager.Instance values set beforehand, such as fact, set_prefab and giftNumber,
 * choose what a stage shows.
 */
using UnityEngine;
using Xunit;

public class FinishTests
{
    /// <summary>
    /// The treat's local x after the first to fourth station.
    /// </summary>
    static readonly float[] stations = { 3.18f, 6.12f, 9.123f, 15 };

    static float Treat() { return GameObject.Find("product_toping").transform.localPosition.x; }

    static GameObject Topping(int level, string objects)
    {
        // Builds the treat, its m_r parts, the given objects, the rail, seven particle systems and
        // the on collider, left off. The returned manager has no script until the test adds one.
        Scene.Open(level);
        Scene.Make("product_toping m_r_1 m_r_2 m_r_3 " + objects);
        Scene.Make("rail", typeof(MeshRenderer), typeof(RailScroller));
        Scene.Make("0 _1 _2 _3 _4 _5 _6", typeof(ParticleSystem));
        Scene.Make("on", typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        return Scene.Make("TopingManager");
    }

    static DelieveryManager Delivery()
    {
        // Builds four gifts under a parent at x -5, the target bus2 at (8, 0), a bus with body and
        // wheel, and a manager with three box sprites, then runs 0.1 s.
        Scene.Open(13);
        GameObject gifts = Scene.Make("Gifts").At(-5, 0);
        for (int i = 1; i <= 4; i++)
            Scene.Make("g_" + i, typeof(SpriteRenderer)).Tagged("gift").At(-5 - i, 0, gifts);
        Scene.Target("bus2", 8, 0, 3);
        Scene.Make("rail", typeof(MeshRenderer), typeof(RailScroller));
        GameObject bus = Scene.Make("bus");
        Scene.Make("body").At(0, 0, bus);
        Scene.Wheels("wheel").At(0, 0, bus);
        Scene.Make("final");
        DelieveryManager manager = Scene.Make("DelieveryManager").AddComponent<DelieveryManager>();
        manager.box = Scene.Sprites("box1 box2 box3");
        Host.Run(0.1f);
        return manager;
    }

    [Fact]
    public void FlavoursGoOnTheNextSlotEachStationMovesTheTreatAndTheFourthOpensTheGiftStage()
    {
        GameObject manager = Topping(10, "d_10 d_20 d_30 d_40");
        // fact 1 picks the pink colour and iced, the second of the base sprites.
        GameManager.Instance.fact = 1;
        GetName._currentObj = null;
        GameObject[] colors = { Scene.Make("white"), Scene.Make("pink") };
        Sprite[] flavours = Scene.Sprites("f1 f2 f3 f4 f5 f6");
        for (int i = 1; i <= 6; i++)
        {
            GameObject flavour = Scene.Make(i.ToString(), typeof(SpriteRenderer), typeof(GetName), typeof(BoxCollider), typeof(ScaleBtnEffect));
            flavour.GetComponent<SpriteRenderer>().sprite = flavours[i - 1];
            flavour.GetComponent<BoxCollider>().enabled = flavour.GetComponent<ScaleBtnEffect>().enabled = false;
            if (i < 5)
                Scene.Make("top" + i, typeof(SpriteRenderer)).At(0, 0, Scene.Make("d_" + i, typeof(SpriteRenderer)));
        }
        GameObject.Find("on").AddComponent<ScaleBtnEffect>().enabled = false;
        foreach (GameObject c in colors)
            c.SetActive(false);
        TopingManager toping = manager.AddComponent<TopingManager>();
        toping.color = colors;
        toping.selectItem = Scene.Sprites("plain iced");
        toping.topArr = Scene.Sprites("f1 f2 f3 f4 f5 f6");
        toping.topArr2 = Scene.Sprites("1 2 3 4 5 6");
        Host.Run(6.9f);
        Assert.True(colors[1].activeSelf && !colors[0].activeSelf);
        Assert.Equal("iced", Scene.Get<SpriteRenderer>("d_1").sprite.name);
        Assert.Equal(0, Scene.Size("d_10"));
        Assert.False(Scene.Get<BoxCollider>("1").enabled);
        for (int n = 1; n <= 4; n++)
        {
            Host.Run(0.2f);
            // Round n presses flavour n+1 and expects slot n to show index n of topArr or topArr2
            // in turn: n = 1 gives f2, and n = 2 gives the sprite named 3.
            Host.Press(GameObject.Find((n + 1).ToString()), new Vector2());
            manager.SendMessage(n % 2 == 1 ? "ChangeToping" : "ChangeToping_2");
            Host.Run(0.1f);
            Sprite[] picked = n % 2 == 1 ? toping.topArr : toping.topArr2;
            Assert.Same(picked[n], Scene.Get<SpriteRenderer>("top" + n).sprite);
            Assert.True(Scene.Get<BoxCollider>("on").enabled);
            manager.SendMessage("OnBtn");
            Host.Run(6.9f);
            Assert.Equal(1, Scene.Size("d_" + n + "0"));
            Assert.Equal(stations[n - 1], Treat());
        }
        // After the fourth station the gift preference is set, and level 11 loads 5.2 s later,
        // keeping the treat but not the manager.
        Assert.Equal(1, PlayerPrefs.GetInt("giftScene"));
        Host.Run(5.2f);
        Assert.Equal(11, Application.loadedLevel);
        Assert.True(GameObject.Find("product_toping") != null && manager == null);
    }

    [Fact]
    public void ToppingsThenCreamEachMoveTheTreatAndTheLastCreamReturnsToTheStageChoice()
    {
        GameObject manager = Topping(11, "machine ind_gun d_100 d_200 d_300 d_400 d_1000 d_2000 d_3000 d_4000");
        manager.AddComponent<TopingManager>();
        GameObject gun = Scene.Make("gun").Tagged("gun");
        Scene.Target("gun_rect", 3, 0, 2);
        GameManager.Instance.set_prefab = false;
        // The ad call is seen only in printed output. The on button unlocks between 3.9 and 4.1 s.
        Assert.Contains("ShowUnityAd", Scene.Printed(() => Host.Run(3.9f)));
        Assert.False(Scene.Get<BoxCollider>("on").enabled);
        Host.Run(0.2f);
        Assert.True(Scene.Get<BoxCollider>("on").enabled);
        for (int n = 1; n <= 4; n++)
        {
            manager.SendMessage("OnBtn");
            Host.Run(7);
            Assert.Equal(1, Scene.Size("d_" + n + "00"));
            Assert.Equal(stations[n - 1], Treat());
        }
        Host.Run(2.1f);
        // set_prefab turns true 2.1 s after the last station, and the gun gains its Drag 4.8 to
        // 5.1 s later.
        Assert.True(GameManager.Instance.set_prefab);
        Host.Run(4.8f);
        Assert.Null(gun.GetComponent<Drag>());
        for (int n = 1; n <= 4; n++)
        {
            Host.Run(0.3f);
            Assert.NotNull(gun.GetComponent<Drag>());
            // Each drop on gun_rect at (3, 0) shows cream d_n000 at 0.2 and locks the gun until
            // the next round.
            Scene.DragOnto(gun, 3, 0);
            Host.Run(6.8f);
            Assert.Null(gun.GetComponent<Drag>());
            Assert.Equal(0.2f, Scene.Size("d_" + n + "000"));
        }
        Host.Run(3.3f);
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(GameObject.Find("product_toping") != null);
    }

    [Theory]
    [InlineData("b1", 0, false, "red", "box3")]
    [InlineData("b2", 1, false, "green", "box2")]
    [InlineData("b3", 0, true, "blue", "box1")]
    public void AGiftPickWrapsEveryBoxPartAndReachesTheDelivery(string pick, int fact, bool setPrefab, string box, string delivered)
    {
        // Each row gives the pick, fact, set_prefab, the expected wrapping sprite and the box the
        // delivery then shows.
        Scene.Open(12);
        Scene.Make("_s_s", typeof(AudioSource));
        Scene.Make("product_toping d dp d_1 d_2 d_3 d_4 Gifts");
        Scene.Make("g_1 g_2 g_3 g_4", typeof(SpriteRenderer));
        // Made directly because Scene.Make splits names at spaces, as the calls above rely on.
        new GameObject("Vector Smart Object").AddComponent<SpriteRenderer>();
        GameObject neck = Scene.Make("gift_neck");
        for (int i = 0; i < 4; i++)
            Scene.Make("neck" + i, typeof(SpriteRenderer)).At(0, 0, neck);
        GameObject[] sets = { Scene.Make("donuts"), Scene.Make("hearts") };
        foreach (GameObject set in sets)
            set.SetActive(false);
        GameManager.Instance.fact = fact;
        GameManager.Instance.set_prefab = setPrefab;
        gift_selection gift = Scene.Make("gift_selection").AddComponent<gift_selection>();
        gift.box = Scene.Sprites("green blue red");
        gift.setPrefab = sets;
        Host.Run(0.1f);
        // A pattern set shows only without set_prefab: donuts for fact 0, hearts for fact 1.
        Assert.Equal(new[] { !setPrefab && fact == 0, !setPrefab && fact == 1 }, new[] { sets[0].activeSelf, sets[1].activeSelf });
        // b1 wraps with red, the third of gift.box, b2 with green and b3 with blue. neck0 keeps no
        // sprite.
        gift.gameObject.SendMessage(pick);
        foreach (string part in new[] { "g_1", "g_4", "Vector Smart Object", "neck1", "neck3" })
            Assert.Equal(box, Scene.Get<SpriteRenderer>(part).sprite.name);
        Assert.Null(Scene.Get<SpriteRenderer>("neck0").sprite);
        // The delivery preference is set between 9.8 and 10.1 s, and the treat is gone once level
        // 3 loads.
        Host.Run(9.8f);
        Assert.Equal(0, PlayerPrefs.GetInt("delieveryScene"));
        Host.Run(0.3f);
        Assert.Equal(1, PlayerPrefs.GetInt("delieveryScene"));
        Assert.Null(GameObject.Find("product_toping"));
        Assert.Equal(3, Application.loadedLevel);

        // Nothing is set between the pick and here, so g_3's box follows the pick: b1 gives box3,
        // b2 box2 and b3 box1.
        Delivery();
        Assert.Equal(delivered, Scene.Get<SpriteRenderer>("g_3").sprite.name);
    }

    [Fact]
    public void DeliveredGiftsAdvanceTheConveyorAndTheLastSendsTheBusAway()
    {
        GameManager.Instance.giftNumber = 2;
        DelieveryManager manager = Delivery();
        Assert.Equal("box2", Scene.Get<SpriteRenderer>("g_1").sprite.name);
        // The gifts parent slides from -5 to 0 within 4.5 s, and the first gift is draggable by 5
        // s.
        Host.Run(4.5f);
        Assert.Equal(0, GameObject.Find("Gifts").transform.localPosition.x);
        Host.Run(0.5f);
        string printed = "";
        for (int i = 1; i <= 4; i++)
        {
            GameObject gift = GameObject.Find("g_" + i);
            Assert.NotNull(gift.GetComponent<Drag>());
            // Each gift dropped on bus2 is destroyed, and the next unlocks 4.4 to 4.6 s later. The
            // last drop prints the Chartboost call and leaves the parent at 12.5.
            printed = Scene.Printed(() => Scene.DragOnto(gift, 8, 0));
            Assert.True(gift == null);
            if (i < 4)
            {
                Host.Run(4.4f);
                Assert.Null(Scene.Get<Drag>("g_" + (i + 1)));
                Host.Run(0.2f);
            }
        }
        Assert.Equal(12.5f, GameObject.Find("Gifts").transform.localPosition.x);
        Assert.Contains("ShowChartboost", printed);
        // 5.6 s after the last drop the wheel turns, the bus is at x 7 and final is at y 0.42.
        Host.Run(5.6f);
        Assert.True(Scene.Get<rotate_wheel>("wheel").enabled);
        Assert.Equal(7, GameObject.Find("bus").transform.position.x);
        Assert.Equal(0.42f, GameObject.Find("final").transform.position.y);
        // rate prints a store page address, and restart loads level 2.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Scene.Printed(() => manager.gameObject.SendMessage("rate")));
        manager.gameObject.SendMessage("restart");
        Host.Run(0.1f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void HomeLoadsTheMainMenu()
    {
        GameManager.Instance.giftNumber = 1;
        Delivery().gameObject.SendMessage("home");
        Host.Run(0.1f);
        Assert.Equal(0, Application.loadedLevel);
    }
}
