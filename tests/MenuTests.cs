/*
 * Drives the main menu, selection, loading and final-mask scripts through the Scene builder and
 * the Host clock, then checks sounds, particles, positions, GameManager fields and the scene name
 * Host records as requested. Each test begins with Scene.Open, which clears Host at that level and
 * rebuilds the shared sounds and particles. The objects a script looks up by name are made before
 * that script's component is added. Each Host.Run adds to the clock, so an assertion between two
 * runs pins an event to that window. GameManager.Instance and GetName._currentObj are static and
 * shared, and tests run one at a time, so each test sets the values it checks.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayPlaysTheButtonSoundsInTurnMovesTheParticleAndRequestsTheSelectionScreen()
    {
        Scene.Open(0);
        // The particle is expected to land at this button's position.
        Scene.Make("play").At(2, -1.5f);
        GameObject menu = Scene.Make("MainMenu", typeof(MainMenu));
        // Cumulative clock: at 0.05 s the down sound plays but the particle does not, at 0.15 s
        // the particle plays, at 0.35 s the up sound, at 0.65 s the task sound with no scene yet
        // requested, and at 1.05 s the selection screen is requested.
        menu.SendMessage("NextBtn");
        // The particle moves as soon as the message is sent, before any clock time passes.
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
        // rate prints an OpenURL line that starts with the store details address, while Policy
        // prints OpenURL with nothing after it once trimmed.
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Scene.Printed(() => menu.SendMessage("rate")));
        Assert.Equal("OpenURL:", Scene.Printed(() => menu.SendMessage("Policy")).Trim());
    }
}

public class ScreenTests
{
    [Fact]
    public void BackgroundMusicSurvivesSceneLoadsAndIsNotRestarted()
    {
        // The first s_bg outlives the load of level 2, and its play time reaches almost 2 s, so it
        // was not restarted. The copy made after returning to level 0 is gone 1 s later, while the
        // first keeps counting towards 3 s.
        Scene.Open(0);
        GameObject bg = Scene.Make("s_bg", typeof(AudioSource), typeof(BgSoundScript));
        Host.Run(1);
        Application.LoadLevel(2);
        Scene.Make("BgSound", typeof(BgSoundScript));
        Host.Run(1);
        Assert.Equal(2, Application.loadedLevel);
        // Unity's overloaded equality makes a destroyed object compare equal to null, which is why
        // these checks use == instead of Assert.Null.
        Assert.True(bg != null);
        Assert.InRange(bg.GetComponent<AudioSource>().time, 1.9f, 2);
        Application.LoadLevel(0);
        GameObject again = Scene.Make("s_bg", typeof(AudioSource), typeof(BgSoundScript));
        Host.Run(1);
        Assert.True(again == null);
        Assert.InRange(bg.GetComponent<AudioSource>().time, 2.9f, 3);
    }

    [Theory]
    [InlineData("donut", 0)]
    [InlineData("heart", 1)]
    public void ShapeChoiceSetsFactAndRequestsLoadingHalfASecondAfterNext(string shape, int fact)
    {
        Scene.Open(2);
        Scene.Make("_s_select", typeof(AudioSource));
        GameObject screen = Scene.Make("SelectionScreen", typeof(SelectionScreen));
        GameObject pressed = Scene.Make(shape, typeof(GetName), typeof(BoxCollider)).At(1, 2);
        Host.Run(0.05f);
        Assert.True(Scene.Playing("_s_select"));
        // Setting fact to the other value first proves that the press, not a leftover value,
        // writes it.
        GameManager.Instance.fact = 1 - fact;
        Host.Press(pressed, new Vector2(1, 2));
        Host.Release();
        screen.SendMessage("NextScene");
        // At 0.45 s after NextScene nothing is requested yet, but the particle already sits on the
        // pressed shape. By 0.55 s fact is set and loading is requested.
        Host.Run(0.45f);
        Assert.Null(Host.Scene);
        Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("p_btn").transform.position);
        Host.Run(0.1f);
        Assert.Equal(fact, GameManager.Instance.fact);
        Assert.Equal("0_0_loading", Host.Scene);
    }

    [Fact]
    public void AnUnknownNameLoadsNothingAndBackRequestsTheMainMenu()
    {
        Scene.Open(2);
        Scene.Make("_s_select", typeof(AudioSource));
        GameObject screen = Scene.Make("SelectionScreen", typeof(SelectionScreen));
        // A name that no choice matches leaves the request empty even a full second after
        // NextScene, while back requests the menu at once.
        Host.Press(Scene.Make("other", typeof(GetName), typeof(BoxCollider)), new Vector2());
        screen.SendMessage("NextScene");
        Host.Run(1);
        Assert.Null(Host.Scene);
        screen.SendMessage("back");
        Assert.Equal("0_0_MainMenu", Host.Scene);
    }

    [Fact]
    public void StageChoiceUnlocksTheStagesWhoseFlagIsSetAndTheirPressLoads()
    {
        Scene.Open(3);
        string[] stages = { "delieveryScene", "giftScene", "mixingScene" };
        foreach (string name in stages)
        {
            // Each stage starts locked: greyed to 0.5, with its effects and collider off and a
            // scale tween paused.
            GameObject stage = Scene.Make(name, typeof(SpriteRenderer), typeof(DownArrowEffect), typeof(ButtonEffect), typeof(BoxCollider), typeof(GetName));
            stage.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            stage.GetComponent<DownArrowEffect>().enabled = stage.GetComponent<ButtonEffect>().enabled = stage.GetComponent<BoxCollider>().enabled = false;
            iTween.ScaleTo(stage, iTween.Hash("x", 2, "time", 1));
            iTween.Pause(stage);
        }
        PlayerPrefs.SetInt("delieveryScene", 1);
        PlayerPrefs.SetInt("giftScene", 1);
        // PlayerPrefs flags open the delivery and gift stages only. Within 0.5 s those turn full
        // colour, get their effects and collider back and resume the tween past scale 1, while
        // mixingScene stays as built and set_prefab is cleared.
        GameManager.Instance.set_prefab = true;
        GameObject screen = Scene.Make("SelectionScreen", typeof(SelectionScreen));
        Host.Run(0.5f);
        foreach (string name in stages)
        {
            GameObject stage = GameObject.Find(name);
            bool open = name != "mixingScene";
            Assert.Equal(open ? 1 : 0.5f, stage.GetComponent<SpriteRenderer>().color.r);
            Assert.Equal(open, stage.GetComponent<DownArrowEffect>().enabled && stage.GetComponent<ButtonEffect>().enabled && stage.GetComponent<BoxCollider>().enabled);
            Assert.Equal(open, stage.transform.localScale.x > 1);
        }
        Assert.False(GameManager.Instance.set_prefab);

        // The locked stage is pressed first and the open one second. After NextScene and 0.6 s,
        // giftScene is the current object and loading is requested.
        Host.Press(GameObject.Find("mixingScene"), new Vector2());
        Host.Press(GameObject.Find("giftScene"), new Vector2());
        screen.SendMessage("NextScene");
        Host.Run(0.6f);
        Assert.Equal("giftScene", GetName._currentObj);
        Assert.Equal("0_0_loading", Host.Scene);
    }

    [Theory]
    [InlineData("donut", "0_2_SelectionScreen")]
    [InlineData("henScene", "2_0_hen")]
    [InlineData("giftScene", "5_0_0_gift")]
    [InlineData("mixingScene", "3_0_mixing")]
    [InlineData("delieveryScene", "6_0_delievery")]
    [InlineData("other", null)]
    public void LoadingShowsAnAdSlidesTheMaskAndLoadsTheChosenStageAfterSixSeconds(string chosen, string scene)
    {
        // Each row pairs a chosen name with the scene it should request, and "other" requests
        // none. By 3 s the ad is shown and the mask is near x 2. Up to 5.9 s nothing is
        // initialized or requested, and by 6.1 s both happen, with the mask at 4.15.
        Scene.Open(1);
        GetName._currentObj = chosen;
        Transform mask = Scene.Make("DepthMask").transform;
        Scene.Make("loading", typeof(loading));
        Assert.Contains("ShowAdmobInterstitial", Scene.Printed(() => Host.Run(3)));
        Assert.InRange(mask.position.x, 2, 2.15f);
        Assert.DoesNotContain("InitializeAdmobInterstitial", Scene.Printed(() => Host.Run(2.9f)));
        Assert.Null(Host.Scene);
        Assert.Contains("InitializeAdmobInterstitial", Scene.Printed(() => Host.Run(0.2f)));
        Assert.Equal(scene, Host.Scene);
        Assert.Equal(4.15f, mask.position.x);
    }

    [Fact]
    public void FinalMaskClonesDepthMaskOnlyInsideTheSquareWhileRateIsCalled()
    {
        Scene.Open(0);
        // AddMask copies this object.
        Scene.Make("DepthMask");
        FinalScene final = Scene.Make("final", typeof(FinalScene)).GetComponent<FinalScene>();
        GameManager.Instance.b_isRateCall = true;
        final.AddMask(1.5f, -1);
        GameObject clone = GameObject.Find("DepthMask(Clone)");
        Assert.Equal(new Vector3(1.5f, -1, 0), clone.transform.position);
        // Renaming the first clone lets the final Find show that none of the later calls made
        // another clone.
        clone.name = "first";
        // With b_isRateCall true, the points (2, 0) and (0, -2) still add no clone. The point (0,
        // 0) adds none once the flag is false.
        final.AddMask(2, 0);
        final.AddMask(0, -2);
        GameManager.Instance.b_isRateCall = false;
        final.AddMask(0, 0);
        Assert.Null(GameObject.Find("DepthMask(Clone)"));
    }
}
