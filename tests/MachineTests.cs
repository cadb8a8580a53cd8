/*
 * Runs the three machine stages through handle messages, drags and timed clock steps: rolling with
 * two handles, punching shapes for three rounds, and frying with moulds. Machine builds what each
 * stage looks up and gives the manager the round and heart sprites. GameManager.Instance.fact
 * picks the shape or oil, and a counter or preference decides whether a round repeats.
 */
using UnityEngine;
using Xunit;

public class MachineTests
{
    static bool Collider(string name) { return Scene.Get<BoxCollider>(name).enabled; }

    static ProcessManager Machine(int level, string wheels, string objects)
    {
        // Only level 7 starts with h_1 usable. The rail starts stopped, and the machine sits at
        // (1, 1) so any shake shows.
        Scene.Open(level);
        Scene.Wheels(wheels);
        Scene.Make("_s_roll _s_shape _s_oil s_machine s_stp", typeof(AudioSource));
        Scene.Make("p_smoke p_pipe", typeof(ParticleSystem));
        Scene.Make(objects, typeof(SpriteRenderer));
        Scene.Make("h_1 h_2 pipe", typeof(SpriteRenderer), typeof(BoxCollider));
        Scene.Get<BoxCollider>("h_1").enabled = level == 7;
        Scene.Get<BoxCollider>("h_2").enabled = false;
        Scene.Make("rail", typeof(MeshRenderer), typeof(RailScroller)).GetComponent<RailScroller>().enabled = false;
        Scene.Make("machine").At(1, 1);
        ProcessManager manager = Scene.Make("ProcessManager").AddComponent<ProcessManager>();
        manager.spArr = Scene.Sprites("round heart");
        Host.Run(0.1f);
        return manager;
    }

    [Fact]
    public void RollingTakesTheHandlesInOrderThenRunsTheMachineAndLoadsTheShapes()
    {
        GameObject manager = Machine(7, "ring1 ring2 ring3 ring4", "donut donut_after").gameObject;
        GameObject.Find("donut_after").transform.localScale = new Vector3(0, 0, 1);
        // HandleOne flips h_1 and locks both handles, and h_2 unlocks between 0.4 and 0.6 s.
        manager.SendMessage("HandleOne");
        Host.Run(0.4f);
        Assert.True(Scene.Get<SpriteRenderer>("h_1").flipY);
        Assert.False(Collider("h_1") || Collider("h_2"));
        Host.Run(0.2f);
        Assert.True(Collider("h_2"));
        // Within 3 s of HandleTwo the machine is off its rest spot, the rings and rail run and the
        // dough is at x 0.01 to 0.21.
        manager.SendMessage("HandleTwo");
        Host.Run(3);
        Assert.True(Scene.Get<SpriteRenderer>("h_2").flipY);
        Assert.False(Collider("h_2"));
        Assert.NotEqual(new Vector3(1, 1, 0), GameObject.Find("machine").transform.position);
        for (int i = 1; i < 5; i++)
            Assert.True(Scene.Get<rotate_wheel>("ring" + i).enabled);
        Assert.True(Scene.Get<RailScroller>("rail").enabled);
        Assert.InRange(GameObject.Find("donut").transform.position.x, 0.01f, 0.21f);
        Assert.Equal(0, Scene.Size("donut_after"));
        // 4 s later the machine is back and the donut partly grown, and level 8 loads only in the
        // next 3 s.
        Host.Run(4);
        Assert.Equal(new Vector3(1, 1, 0), GameObject.Find("machine").transform.position);
        Assert.InRange(Scene.Size("donut_after"), 0.01f, 0.99f);
        Assert.Equal(7, Application.loadedLevel);
        Host.Run(3);
        Assert.Equal(8, Application.loadedLevel);
    }

    [Theory]
    [InlineData(0, 0, 8)]
    [InlineData(1, 2, 9)]
    public void ThePunchFollowsTheShapeAndRunsThreeRoundsBeforeTheFrying(int fact, int round, int level)
    {
        // fact picks the circle or heart punch and sprite. counter_3_2 is the round, and only
        // round 2, the third, moves on to level 9, while the others reload level 8.
        GameManager.Instance.fact = fact;
        GameManager.Instance.counter_3_2 = round;
        GameObject manager = Machine(8, "m_1_0 m_2_0", "punch_circle punch_heart donut_after donut_after_1 donut_after_2 donut_after_3 h_10 h_20").gameObject;
        Assert.Equal(new[] { 1 - fact, fact }, new[] { (int)Scene.Size("punch_circle"), (int)Scene.Size("punch_heart") });
        for (int i = 1; i < 4; i++)
            Assert.Equal(fact == 0 ? "round" : "heart", Scene.Get<SpriteRenderer>("donut_after_" + i).sprite.name);
        Host.Run(7);
        Assert.False(Collider("h_1"));
        Host.Run(0.2f);
        Assert.True(Collider("h_1"));
        manager.SendMessage("HandleOne_2");
        Host.Run(0.6f);
        Assert.True(Scene.Get<SpriteRenderer>("h_10").flipY && Collider("h_2"));
        manager.SendMessage("HandleTwo_2");
        Host.Run(1.6f);
        Assert.True(Scene.Get<SpriteRenderer>("h_20").flipY && Scene.Get<rotate_wheel>("m_1_0").enabled);
        // After both handles the punch sits at -1.61 and the first wheel turns.
        Assert.Equal(-1.61f, GameObject.Find("punch_circle").transform.position.y, 3);
        Host.Run(8.3f);
        // The counter rises 8.3 to 8.5 s later. The manager is gone unless this was round 2.
        Assert.Equal(round, GameManager.Instance.counter_3_2);
        Host.Run(0.2f);
        Assert.Equal(round + 1, GameManager.Instance.counter_3_2);
        Assert.True(manager == null ^ round == 2);
        Host.Run(3);
        Assert.Equal(level, Application.loadedLevel);
    }

    [Theory]
    [InlineData(0, 1, 9)]
    [InlineData(1, 0, 10)]
    public void FryingPoursOnceThenEachMouldAndDoughnutUnlocksTheNextAndTheRoundRepeatsOnce(int oil, int after, int level)
    {
        // oil sets both fact and the oil preference. From 0 the stage stores 1 and repeats; from 1
        // it stores 0 and loads level 10.
        GameManager.Instance.fact = oil;
        GameObject manager = Machine(9, "r_l_1 r_l_2 r_r_1 r_r_2", "oil mold_d cooked_ ind_c_m ind_c_m0 c_m c_m_1 c_m_2 c_m_100 c_m_200 m_1 m_2 c_m_10 c_m_20 rect").gameObject;
        GameObject.Find("rect").At(5, 0);
        PlayerPrefs.SetInt("oil", oil);
        // Moulds and cooked doughnuts are tagged cook and start at (-5, -5), and their fills start
        // transparent.
        foreach (string name in new[] { "m_1", "m_2", "c_m_10", "c_m_20" })
            GameObject.Find(name).Tagged("cook").At(-5, -5);
        foreach (string name in new[] { "c_m_1", "c_m_2", "c_m_10", "c_m_20", "c_m_100", "c_m_200" })
            Scene.Get<SpriteRenderer>(name).color = new Color(1, 1, 1, 0);
        Assert.Equal(oil == 0 ? "round" : "heart", Scene.Get<SpriteRenderer>("m_1").sprite.name);
        // After OilPipe the pipe locks, and the moulds unlock between 7.8 and 8.1 s.
        manager.SendMessage("OilPipe");
        Host.Run(7.8f);
        Assert.False(Collider("pipe"));
        Assert.Null(Scene.Get<Drag>("m_1"));
        Host.Run(0.3f);
        Scene.DragOnto(GameObject.Find("m_1"), 0, 0);
        Host.Run(0.1f);
        Assert.Equal(1, Scene.Get<SpriteRenderer>("c_m_1").color.a);
        Scene.DragOnto(GameObject.Find("m_2"), 0, 0);
        Host.Run(0.1f);
        Assert.Equal(1, Scene.Get<SpriteRenderer>("c_m_2").color.a);
        // The first doughnut unlocks between 3.8 and 4 s while fading in, then is dropped on rect
        // at (5, 0).
        Host.Run(3.8f);
        Assert.Null(Scene.Get<Drag>("c_m_10"));
        Host.Run(0.2f);
        Assert.InRange(Scene.Get<SpriteRenderer>("c_m_10").color.a, 0.5f, 0.9f);
        Scene.DragOnto(GameObject.Find("c_m_10"), 5, 0);
        Host.Run(1.1f);
        Assert.Equal(1, Scene.Get<SpriteRenderer>("c_m_100").color.a);
        Scene.DragOnto(GameObject.Find("c_m_20"), 5, 0);
        // The last drop ends within 7.8 s with cooked_ at x 7. The preference and level change in
        // the next 0.3 s.
        Host.Run(7.8f);
        Assert.Equal(1, Scene.Get<SpriteRenderer>("c_m_200").color.a);
        Assert.Equal(7, GameObject.Find("cooked_").transform.position.x);
        Assert.Equal(oil, PlayerPrefs.GetInt("oil"));
        Host.Run(0.3f);
        Assert.Equal(after, PlayerPrefs.GetInt("oil"));
        Assert.Equal(level, Application.loadedLevel);
        Assert.True(manager == null);
    }
}
