/*
 * Plays through the mixing stage at level 6 and checks its script pieces. One test covers the
 * MixingManager flow: valve, wheel turns, five item drops, the mixer and its panel, then the load
 * of level 7. The other tests cover the bowl frame animation's start, stop and completion, and how
 * BlinkAnimation steps, loops and repeats on another object. Scene builds every object the scripts
 * find by name, and Host's cumulative clock places each assertion in a time window.
 */
using UnityEngine;
using Xunit;

public class MixingTests
{
    [Fact]
    public void TheWheelOpensTheMilkEachDropUnlocksTheNextItemAndTheMixerFinishesTheStage()
    {
        Scene.Open(6);
        Scene.Make("_s_milk _s_flour _s_egg", typeof(AudioSource));
        Scene.Make("p_pipe", typeof(ParticleSystem));
        // Plain objects whose x scale Scene.Size reads to tell whether a panel or kit is shown.
        Scene.Make("Panel Panel2 item yort mixer mixer_m m_kit m_kit_1 ind_jug ind_tray ind_egg");
        Scene.Make("rail", typeof(MeshRenderer), typeof(RailScroller));
        // The drop target is centred at (4, 0) with size 2. Every item starts at (-4, 0) and is
        // dragged onto (4, 0).
        Scene.Target("mix_rect", 4, 0, 2);
        GameObject valve = Scene.Make("v_1", typeof(BoxCollider));
        GameObject rotater = Scene.Make("rotater", typeof(BoxCollider));
        // Both colliders start off, so their later enabled state comes from the manager.
        valve.GetComponent<BoxCollider>().enabled = rotater.GetComponent<BoxCollider>().enabled = false;
        string[] items = { "jug_1", "tray_2", "egg_10", "egg_20", "egg_30" };
        foreach (string name in items)
        {
            GameObject item = Scene.Make(name, typeof(SpriteRenderer)).Tagged("mix").At(-4, 0);
            Scene.Make("p_" + name, typeof(ParticleSystem)).At(-4, 0, item);
            Scene.Make("in_" + name).At(-4, 0, item);
            // The blink has an empty sprite array and starts disabled, so only its enabled flag is
            // checked.
            BlinkAnimation blink = item.AddComponent<BlinkAnimation>();
            blink.animArray = new Sprite[0];
            blink.enabled = false;
        }
        GameObject machine = Scene.Make("machine");
        machine.SetActive(false);
        steeringWheel_ wheel = Scene.Make("wheel", typeof(RectTransform), typeof(steeringWheel_)).GetComponent<steeringWheel_>();
        MixingManager manager = Scene.Make("MixingManager").AddComponent<MixingManager>();
        manager.machine = machine;
        Host.Run(0.1f);
        Assert.True(valve.GetComponent<BoxCollider>().enabled);

        // The valve press turns off its collider and shows Panel at scale 1. Scene.Turn drags the
        // wheel one step past _CounterCircle. 1.1 s later the panel is hidden and the valve has
        // rotated.
        manager.gameObject.SendMessage("v_1");
        Host.Run(0.1f);
        Assert.False(valve.GetComponent<BoxCollider>().enabled);
        Assert.Equal(1, Scene.Size("Panel"));
        Scene.Turn(wheel);
        Host.Run(1.1f);
        Assert.Equal(0, Scene.Size("Panel"));
        Assert.True(valve.transform.rotation.eulerAngles.z < 0);
        // At this point jug_1 still has no Drag.
        Host.Run(8.9f);
        Assert.Null(GameObject.Find("jug_1").GetComponent<Drag>());
        // Within 1.1 s each item gets a Drag, and it loses it 0.1 s after its drop while the next
        // item still has none. The wait after a drop is 6.4 s for the jug and the tray and 2.4 s
        // for each egg.
        for (int i = 0; i < items.Length; i++)
        {
            Host.Run(1.1f);
            Assert.NotNull(GameObject.Find(items[i]).GetComponent<Drag>());
            Scene.DragOnto(GameObject.Find(items[i]), 4, 0);
            Host.Run(0.1f);
            Assert.Null(GameObject.Find(items[i]).GetComponent<Drag>());
            if (i + 1 < items.Length)
                Assert.Null(GameObject.Find(items[i + 1]).GetComponent<Drag>());
            Host.Run(i < 2 ? 6.4f : 2.4f);
        }
        // 1.1 s after the last egg drop, the machine is active, the last egg blinks and the
        // rotater accepts touches.
        Host.Run(1.1f);
        Assert.True(machine.activeSelf);
        Assert.True(Scene.Get<BlinkAnimation>("egg_30").enabled);
        Assert.True(rotater.GetComponent<BoxCollider>().enabled);

        manager.gameObject.SendMessage("MixerMachine");
        Host.Run(0.1f);
        Assert.Equal(1, Scene.Size("Panel2"));
        Scene.Turn(wheel);
        Host.Run(1.1f);
        Assert.Equal(0, Scene.Size("Panel2"));
        Assert.True(Scene.Playing("s_v9"));
        // m_kit flips its scale, for example from 1 to 0, and m_kit_1 takes the value m_kit had.
        float kit = Scene.Size("m_kit");
        Host.Run(0.1f);
        Assert.Equal(1 - kit, Scene.Size("m_kit"));
        Assert.Equal(kit, Scene.Size("m_kit_1"));
        manager.gameObject.SendMessage("v_2");
        Host.Run(0.1f);
        Assert.Equal(1, Scene.Size("Panel"));
        // After v_2 the level stays 6 at first, then level 7 loads within the next 5.8 s.
        Assert.Equal(6, Application.loadedLevel);
        Host.Run(5.8f);
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void TheBowlStepsItsFramesWhileStartedAndSwapsOnlyOnceEveryFrameHasPlayed()
    {
        Scene.Open(6);
        Scene.Make("bowl_anim", typeof(_2dxFX_Heat));
        Scene.Make("bowl_in dailoge");
        Scene.Make("bowl_out", typeof(Drag));
        GameObject butterfly = Scene.Make("butterfly");
        Scene.Make("wing", typeof(BoxCollider2D)).At(0, 0, butterfly).GetComponent<BoxCollider2D>().enabled = false;
        SpriteRenderer mix = Scene.Make("mix", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        mix.color = new Color(1, 1, 1, 0);
        BowlMixingAnimation bowl = Scene.Make("bowl").AddComponent<BowlMixingAnimation>();
        // Three frames 0.5 s apart are drawn onto the "mix" sprite, which starts fully
        // transparent.
        bowl.animArray = Scene.Sprites("m1 m2 m3");
        bowl.waitInSeconds = 0.5f;
        bowl.NameOfSprite = "mix";
        Host.Run(0.1f);

        // 0.6 s after the start, the first frame shows at full alpha, the butterfly is at scale 1
        // and s_mixer plays. After the stop, the frame holds, the butterfly shrinks to 0 and the
        // sound ends.
        bowl.StartAnimation();
        Host.Run(0.6f);
        Assert.Equal("m1", mix.sprite.name);
        Assert.Equal(1, mix.color.a);
        Assert.Equal(1, butterfly.transform.localScale.x);
        Assert.True(Scene.Playing("s_mixer"));
        bowl.StopAnimation();
        Host.Run(1);
        Assert.Equal("m1", mix.sprite.name);
        Assert.Equal(0, butterfly.transform.localScale.x);
        Assert.False(Scene.Playing("s_mixer"));
        // This completion comes before every frame has played, so the heat effect stays on.
        bowl.CompleteAnimation("bowl_out", "bowl_in", 1, 2, 1);
        Assert.True(Scene.Get<_2dxFX_Heat>("bowl_anim").enabled);

        bowl.StartAnimation();
        Host.Run(1.1f);
        Assert.Equal("m3", mix.sprite.name);
        // Once m3 has shown, completion turns the heat off and enables the wing. 8.3 s later
        // bowl_out has lost its Drag and sits at x -10, bowl_in is at (1, 2) and dailoge is at x
        // -8.
        bowl.CompleteAnimation("bowl_out", "bowl_in", 1, 2, 1);
        Assert.False(Scene.Get<_2dxFX_Heat>("bowl_anim").enabled);
        Assert.True(Scene.Get<BoxCollider2D>("wing").enabled);
        Host.Run(8.3f);
        Assert.Null(Scene.Get<Drag>("bowl_out"));
        Assert.Equal(-10, GameObject.Find("bowl_out").transform.position.x);
        Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("bowl_in").transform.position);
        Assert.Equal(-8, GameObject.Find("dailoge").transform.position.x);
    }

    [Fact]
    public void BlinkShowsEachSpriteInTurnLoopsWhenAskedAndRepeatsBackwardsOnTheNamedObject()
    {
        Scene.Open(6);
        BlinkAnimation[] blinks = new BlinkAnimation[2];
        for (int i = 0; i < 2; i++)
        {
            blinks[i] = Scene.Make("blink" + i, typeof(SpriteRenderer)).AddComponent<BlinkAnimation>();
            blinks[i].animArray = Scene.Sprites("a b c");
            blinks[i].loop = i == 1;
        }
        SpriteRenderer other = Scene.Make("other", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        // Each sample holds blink0, blink1 and other. Samples at 0.55, 1.05, 1.55 and 2.05 s read
        // aac, bbb, cca and caa. blink0 stops on c, blink1 loops back to a, and other runs c, b, a
        // and then stays on a.
        blinks[0].repeatAnimation("other");
        string shown = "";
        for (int step = 0; step < 4; step++)
        {
            Host.Run(step == 0 ? 0.55f : 0.5f);
            shown += blinks[0].GetComponent<SpriteRenderer>().sprite.name + blinks[1].GetComponent<SpriteRenderer>().sprite.name + other.sprite.name + " ";
        }
        Assert.Equal("aac bbb cca caa ", shown);
    }
}
