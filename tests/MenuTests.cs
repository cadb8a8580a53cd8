using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayPlaysTheButtonSoundsInTurnMovesTheParticleAndRequestsTheSelectionScreen()
    {
        Scene.Open(0);
        Scene.Make("play").At(2, -1.5f);
        GameObject menu = Scene.Make("MainMenu", typeof(MainMenu));
        menu.SendMessage("NextBtn");
        Assert.Equal(new Vector3(2, -1.5f, 0), GameObject.Find("p_btn").transform.position);
        Host.Run(0.05f);
        Assert.True(Scene.Playing("s_down"));
        Assert.False(Scene.Get<ParticleSystem>("p_btn").isPlaying);
        Host.Run(0.1f);
        Assert.True(Scene.Get<ParticleSystem>("p_btn").isPlaying);
        Assert.False(Scene.Playing("s_up"));
        Host.Run(0.2f);
        Assert.True(Scene.Playing("s_up"));
        Assert.False(Scene.Playing("s_task"));
        Host.Run(0.3f);
        Assert.True(Scene.Playing("s_task"));
        Assert.Null(Host.Scene);
        Host.Run(0.4f);
        Assert.Equal("0_1_SelectionScreen", Host.Scene);
    }

    [Fact]
    public void RateOpensTheStoreAndPolicyAnEmptyAddress()
    {
        Scene.Open(0);
        GameObject menu = Scene.Make("MainMenu", typeof(MainMenu));
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Scene.Printed(() => menu.SendMessage("rate")));
        Assert.Equal("OpenURL:", Scene.Printed(() => menu.SendMessage("Policy")).Trim());
    }
}
