/*
 * Checks the idle effects and the delayed helper calls. Each test builds objects in a fresh scene,
 * steps the host clock and compares positions, angles, scales and component states with set
 * values. Angle checks read eulerAngles as UnityEngine's Quaternion here keeps them, unwrapped, so
 * swings can read negative and spins can run past -360.
 */
using System;
using UnityEngine;
using Xunit;

public class EffectTests
{
    // The least and the most each value reaches, frame by frame, over that many seconds.
    static float[] Spans(float seconds, params Func<float>[] values)
    {
        // Slot 2k holds the low of values[k] and slot 2k+1 its high, seeded with MaxValue and
        // MinValue so the first reading replaces both. Two seconds gives 128 steps, each read
        // after Host.Run, so the state before the first step is never sampled.
        float[] spans = new float[values.Length * 2];
        for (int i = 0; i < spans.Length; i++)
            spans[i] = i % 2 == 0 ? float.MaxValue : float.MinValue;
        for (float t = 0; t < seconds; t += 1 / 64f)
        {
            Host.Run(1 / 64f);
            for (int i = 0; i < spans.Length; i++)
                spans[i] = i % 2 == 0 ? Math.Min(spans[i], values[i / 2]()) : Math.Max(spans[i], values[i / 2]());
        }
        return spans;
    }

    static void Near(float expected, float actual, float within) { Assert.InRange(actual, expected - within, expected + within); }

    [Fact]
    public void IdleEffectsSwingBobPulseAndTurnFromWhereTheyStart()
    {
        Scene.Open(0);
        Transform button = Scene.Make("button", typeof(ButtonEffect)).transform;
        // The arrows start at (1, 1), so their spans show movement from there: down dips to 0.8,
        // down1 to 0.9, and left moves right to 1.2.
        Transform down = Scene.Make("down", typeof(DownArrowEffect)).At(1, 1).transform;
        Transform down1 = Scene.Make("down1", typeof(DownArrowEffect1)).At(1, 1).transform;
        Transform left = Scene.Make("left", typeof(LeftArrowEffect)).At(1, 1).transform;
        Transform up = Scene.Make("up", typeof(_doMoveUp)).transform;
        Transform swing = Scene.Make("swing").transform;
        swing.gameObject.AddComponent<Rotstion>().rotationvalue = 10;
        Transform pulse = Scene.Make("pulse", typeof(ScaleBtnEffect)).transform;
        Transform turn = Scene.Make("turn", typeof(Rotation)).transform;
        Transform wheel = Scene.Make("wheel").transform;
        wheel.gameObject.AddComponent<rotate_wheel>().time = 0.5f;
        Renderer rail = Scene.Make("rail", typeof(MeshRenderer), typeof(RailScroller)).GetComponent<Renderer>();

        float[] spans = Spans(2, () => down.position.y, () => down1.position.y, () => left.position.x, () => up.localPosition.y,
            () => button.rotation.eulerAngles.z, () => swing.rotation.eulerAngles.z, () => pulse.localScale.x);
        // The pairs follow the Spans order: down y, down1 y, left x, up local y, then button and
        // swing z. The four positions must match within 0.03. The swings must match within 0.5
        // degrees, and swing's bound of 10 matches the rotationvalue set above.
        float[] expected = { 0.8f, 1, 0.9f, 1, 1, 1.2f, 0, 0.2f, -5, 5, -10, 10 };
        for (int i = 0; i < expected.Length; i++)
            Near(expected[i], spans[i], i < 8 ? 0.03f : 0.5f);
        // The elastic pulse overshoots 1.1 a little.
        Near(1, spans[12], 0.01f);
        Assert.InRange(spans[13], 1.1f, 1.15f);
        // Turn is expected near 5 minus 200 a second for 2 seconds, that is -395, which holds only
        // because the angle is never wrapped.
        Near(5 - 200 * 2, turn.rotation.eulerAngles.z, 5);
        // Wheel, with time 0.5, is expected at -1440: one full backward turn each half second for
        // 2 seconds.
        Near(-360 * 2 / 0.5f, wheel.rotation.eulerAngles.z, 15);
        Near(Time.time * 0.1f, rail.material.mainTextureOffset.x, 0.0001f);
    }

    [Fact]
    public void HelperCallsActOnTheNamedObjectOnlyOnceTheirDelayHasPassed()
    {
        Scene.Open(0);
        GameObject o = Scene.Make("o", typeof(SpriteRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(ParticleSystem));
        o.GetComponent<BoxCollider>().enabled = false;
        Transform[] moved = { Scene.Make("x").transform, Scene.Make("y").transform, Scene.Make("xy").transform, Scene.Make("s").transform, Scene.Make("r").transform };
        // Every call below waits 1 second, so nothing may have changed at 0.95 s, and each must be
        // finished by 1.25 s.
        Helper h = Helper.Instance;
        h.PlaySound("o", 1);
        h.PlayParticle("o", 1);
        h.SetSortingOrder("o", 5, 1);
        h.SetAlphaColor("o", 1, 0.5f);
        h.enable_disable_collider("o", true, 1);
        h.AddDrag("x", 1);
        h.AddScaleBtn("y", 1);
        // Each tween runs 0.2 s after its delay and ends by 1.2 s. The iTween here writes the
        // exact end value when its time is up, so the exact compares of 2 and 90 hold.
        h.MoveObjectX("x", 2, 0.2f, 1);
        h.MoveObjectY("y", 2, 0.2f, 1);
        h.MoveObject("xy", 2, 2, 0.2f, 1);
        h.SetScale("s", 2, 2, 0.2f, 1);
        h.RotateFun("r", false, Helper.easeType.linear, Helper.loopType.none, "z", 90, 0.2f, 1);
        Host.Run(0.95f);
        Assert.False(o.GetComponent<AudioSource>().isPlaying || o.GetComponent<ParticleSystem>().isPlaying || o.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, o.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(1, o.GetComponent<SpriteRenderer>().color.a);
        Assert.Null(moved[0].GetComponent<Drag>());
        Assert.Null(moved[1].GetComponent<ScaleBtnEffect>());
        Assert.Equal(new[] { 0f, 0, 0, 1, 0 }, new[] { moved[0].position.x, moved[1].position.y, moved[2].position.y, moved[3].localScale.x, moved[4].rotation.eulerAngles.z });

        Host.Run(0.3f);
        Assert.True(o.GetComponent<AudioSource>().isPlaying && o.GetComponent<ParticleSystem>().isPlaying && o.GetComponent<BoxCollider>().enabled);
        Assert.Equal(5, o.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(0.5f, o.GetComponent<SpriteRenderer>().color.a);
        Assert.NotNull(moved[0].GetComponent<Drag>());
        Assert.NotNull(moved[1].GetComponent<ScaleBtnEffect>());
        Assert.Equal(new[] { 2f, 2, 2, 2, 90 }, new[] { moved[0].position.x, moved[1].position.y, moved[2].position.y, moved[3].localScale.x, moved[4].rotation.eulerAngles.z });

        // The stops wait 1 s too, so playback must still be on at 0.95 s and off by 1.05 s.
        h.StopSound("o", 1);
        h.StopParticle("o", 1);
        Host.Run(0.95f);
        Assert.True(o.GetComponent<AudioSource>().isPlaying && o.GetComponent<ParticleSystem>().isPlaying);
        Host.Run(0.1f);
        Assert.False(o.GetComponent<AudioSource>().isPlaying || o.GetComponent<ParticleSystem>().isPlaying);
    }
}
