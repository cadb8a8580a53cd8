/*
 * Walks the farm stages through scripted input: eggs dropped into a basket, the flour sack poured
 * and the mill turned, the steering wheel's pointer handling, and an item dragged and released.
 * Each test opens a level, builds the objects it needs by name, then steps the clock in slices
 * that bracket when each change is due.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class FarmTests
{
    static PointerEventData Pointer(float x, float y) { return new PointerEventData { position = new Vector2(x, y) }; }

    [Theory]
    [InlineData(0, 1, 4)]
    [InlineData(1, 0, 5)]
    public void EggsDroppedOntoTheHintFillTheBasketThenTheRoundRepeatsOrTheNextLevelLoads(int round, int after, int level)
    {
        // The egg preference counts the round. Starting at 0, the round stores 1 and reloads level
        // 4. Starting at 1, it resets to 0 and loads level 5.
        Scene.Open(4);
        PlayerPrefs.SetInt("egg", round);
        Scene.Make("s_hen _s_eggs", typeof(AudioSource));
        Scene.Make("bread bread2 egg dm egg1 egg2 egg3");
        Scene.Target("ind_egg", 5, 0, 0);
        GameObject eggs = Scene.Make("eggs");
        for (int i = 1; i <= 3; i++)
            Scene.Make(i.ToString(), typeof(SpriteRenderer)).Tagged("egg").At(-i, -2, eggs);
        GameObject manager = Scene.Make("FlourHenManager", typeof(FlourHenManager));
        Host.Run(6.4f);
        // The eggs gain their Drag only between 6.4 and 6.6 s.
        Assert.Null(GameObject.Find("1").GetComponent<Drag>());
        Host.Run(0.2f);
        for (int i = 1; i <= 3; i++)
        {
            // Egg i dropped at the hint's (5, 0) shows basket egg i at half size and plays its
            // sound within 0.6 s.
            Scene.DragOnto(GameObject.Find(i.ToString()), 5, 0);
            Host.Run(0.6f);
            Assert.Equal(0.5f, Scene.Size("egg" + i));
            Assert.True(Scene.Playing("s_v" + i));
        }
        // All three eggs have left the eggs parent and dm is hidden before the 2 s wait.
        Assert.Equal(0, eggs.transform.childCount);
        Assert.Equal(0, Scene.Size("dm"));
        Host.Run(2);
        Assert.Equal(after, PlayerPrefs.GetInt("egg"));
        Assert.Equal(level, Application.loadedLevel);
        Assert.True(manager == null);
    }

    [Fact]
    public void TheSackPoursAndTheWheelTurnedPastTheCountMillsTheFlourAndOpensTheMixingStage()
    {
        Scene.Open(5);
        Scene.Make("_s_pour_w", typeof(AudioSource));
        Scene.Make("_2 p_tray_wheat", typeof(ParticleSystem));
        Scene.Make("wheat_layer Panel pot_flour sack_flour 1 p_1 p_2");
        Scene.Make("e").At(0, 0, Scene.Make("eggs"));
        Scene.Wheels("w_1 w_2");
        GameObject mill = Scene.Make("2_rotate", typeof(BoxCollider));
        mill.GetComponent<BoxCollider>().enabled = false;
        Scene.Target("ind_wheat", 3, 3, 0);
        GameObject sack = Scene.Make("sack", typeof(Drag)).Tagged("flour").At(-3, -3);
        steeringWheel_ wheel = Scene.Make("wheel", typeof(RectTransform), typeof(steeringWheel_)).GetComponent<steeringWheel_>();
        GameObject manager = Scene.Make("FlourHenManager", typeof(FlourHenManager));
        Host.Run(0.1f);
        // Dropping the sack on the hint at (3, 3) removes its Drag and starts the pour particles
        // and sound.
        Scene.DragOnto(sack, 3, 3);
        Host.Run(0.1f);
        Assert.Null(sack.GetComponent<Drag>());
        Assert.True(Scene.Get<ParticleSystem>("_2").isPlaying && Scene.Playing("s_pour"));
        Host.Run(7.2f);
        // The mill's collider turns on between 7.3 and 7.5 s.
        Assert.False(mill.GetComponent<BoxCollider>().enabled);
        Host.Run(0.2f);
        Assert.True(mill.GetComponent<BoxCollider>().enabled);

        manager.SendMessage("rotate_flour");
        Host.Run(0.1f);
        Assert.False(mill.GetComponent<BoxCollider>().enabled);
        Assert.Equal(1, Scene.Size("Panel"));
        Scene.Turn(wheel);
        Host.Run(1);
        // After a turn, the count is back to 0, Panel is hidden and the mill has started turning
        // backward.
        Assert.Equal(0, wheel.CounterCircle);
        Assert.Equal(0, Scene.Size("Panel"));
        Assert.True(mill.transform.rotation.eulerAngles.z < 0);
        // Flour shows 5.5 s later with both wheels turning. The mixing preference and level 3
        // follow 3.5 s after that.
        Host.Run(5.5f);
        Assert.Equal(1, Scene.Size("pot_flour"));
        Assert.True(Scene.Get<rotate_wheel>("w_1").enabled && Scene.Get<rotate_wheel>("w_2").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("mixingScene"));
        Host.Run(3.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("mixingScene"));
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void TheSteeringWheelCountsStepsAwayFromItsCentreAndTurnsWithTheDrag()
    {
        Scene.Open(5);
        GameObject wheel = Scene.Make("wheel", typeof(RectTransform), typeof(steeringWheel_)).At(100, 100);
        ((RectTransform)wheel.transform).sizeDelta = new Vector2(200, 200);
        Host.Run(0.05f);
        steeringWheel_ w = wheel.GetComponent<steeringWheel_>();
        // The press is 50 straight above the centre at (100, 100). The last drag ends only 5 right
        // of the centre.
        w.OnPointerDown(Pointer(100, 150));
        w.OnDrag(Pointer(150, 150));
        w.OnDrag(Pointer(150, 100));
        w.OnDrag(Pointer(105, 100));
        w.OnPointerUp(Pointer(150, 50));
        Host.Run(0.05f);
        Assert.Equal(3, w.CounterCircle);
        Assert.True(Scene.Playing("s_wheel"));
        // -135 is the turn from the press direction (0, 50) to the release direction (50, -50),
        // 135 degrees clockwise. It stays negative only because angles are not wrapped.
        Assert.Equal(-135, wheel.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void ADraggedItemKeepsItsGrabOffsetAndSnapsBackWhenReleasedOutsideItsTarget()
    {
        Scene.Open(6);
        Transform hint = Scene.Target("ind_egg", 0, 0, 0).transform;
        Scene.Target("mix_rect", 5, 5, 1);
        GameObject egg = Scene.Make("egg_10", typeof(Drag), typeof(ScaleBtnEffect)).Tagged("mix").At(-2, -2);
        Host.Run(0.3f);
        // Pressing 0.5 left of the egg's centre gives a grab offset of (0.5, 0), so the pointer at
        // (0.5, 1) puts the egg at (1, 1). The held egg's pulse stays frozen.
        Host.Press(egg, new Vector2(-2.5f, -2));
        Assert.Equal(1, hint.localScale.x);
        Host.DragTo(new Vector2(0.5f, 1));
        Assert.Equal(new Vector3(1, 1, 0), egg.transform.position);
        float pulse = egg.transform.localScale.x;
        Host.Run(0.2f);
        Assert.Equal(pulse, egg.transform.localScale.x);
        // A release away from mix_rect at (5, 5) returns the egg to (-2, -2) and hides the hint.
        Host.Release();
        Assert.Equal(new Vector3(-2, -2, 0), egg.transform.position);
        Assert.Equal(0, hint.localScale.x);
        Host.Run(0.2f);
        Assert.NotEqual(pulse, egg.transform.localScale.x);
    }
}
