/*
 * Each test gets a new instance, so the constructor clears the saved theme and starts the main
 * scene afresh: unload, rebuild, one frame, then take the scene context's container. AssertApplied
 * finds a theme by name and checks the saved name, grass colour and ball gravity against it. The
 * tests cover the first start, a restart with a saved theme, three ways to switch themes with an
 * unknown name ignored, and the restart events.
 */
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using QuickGolf;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Zenject;

public class ThemesControllerTests
{
    DiContainer container;

    public ThemesControllerTests()
    {
        // Cleared first because PlayerPrefs persist in a file between runs.
        PrefsCenter.CurrentTheme = "";
        StartMainScene();
    }

    void StartMainScene()
    {
        SceneManager.LoadScene("MainScene");
        Scenes.BuildMain();
        // One frame runs SceneContext.Start, which creates the container; before it, Container is
        // null.
        Engine.Frame();
        container = Object.FindObjectOfType<SceneContext>().Container;
    }

    T Get<T>() { return container.Resolve<T>(); }

    Theme AssertApplied(string name)
    {
        Theme theme = Get<ThemesController>().ListThemes.Single(t => t.name == name);
        Assert.Equal(name.ToLower(), PrefsCenter.CurrentTheme);
        Assert.Equal(theme.fieldsColors.colUp, Get<ThemesController.Settings>().GrassUpMat.color);
        Assert.Equal(theme.ballSettings.Gravity, Get<Ball>().RigidBall.gravityScale);
        return theme;
    }

    [Fact]
    public void FirstStartAppliesTheFirstThemeInMenuOrderAndShowsTheAds()
    {
        Theme theme = AssertApplied("Normal");
        Color ballColor = theme.ballSettings.ballPic.color;
        Assert.Equal(theme.textures.flag.pathTexture, Get<ThemesController.Settings>().FlagMat.GetTexture("_MainTex").name);
        Assert.Equal(new Color(ballColor.r, ballColor.g, ballColor.b, 0), Get<ThemesController.Settings>().BallMat.color);
        Assert.Equal(theme.ballSettings.pathBallPh2dMat, Get<Ball>().ColliderBall.sharedMaterial.name);
        Assert.InRange(Get<LevelsManager>().Coins, theme.coinSetting.min, theme.coinSetting.max);
        Assert.Equal("YOUR_ADMOB_BANNER_AD_UNIT_ID", BannerView.Shown.Last().AdUnitId);
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void NextStartRestoresTheSavedTheme()
    {
        MenuEvent.OnThemeChange("Desert");
        StartMainScene();
        AssertApplied("Desert");
        // After a second start the event must hold a single handler, so the unloaded scene's
        // handler must not stay attached.
        Assert.Single(MenuEvent.OnThemeChange.GetInvocationList());
    }

    [Fact]
    public void EventSignalAndSettingSwitchTheThemeAndAnUnknownNameChangesNothing()
    {
        MenuEvent.OnThemeChange("Desert");
        AssertApplied("Desert");
        Get<SignalThemeSelect>().Fire("normal");
        AssertApplied("Normal");
        Get<ThemesController.Settings>().currentTheme = ThemesController.ThemesType.Desert;
        Engine.Frame();
        AssertApplied("Desert");

        StringWriter log = new StringWriter();
        // Debug.LogError writes to Console.Error, so swapping the error writer captures the
        // message.
        System.Console.SetError(log);
        MenuEvent.OnThemeChange("Jungle");
        Assert.Contains("Theme jungle doesnt exist", log.ToString());
        AssertApplied("Desert");
    }

    [Fact]
    public void RestartsAndANewSpotPutBackTheThemesPhysicsMaterial()
    {
        Collider2D collider = Get<Ball>().ColliderBall;
        PhysicsMaterial2D applied = collider.sharedMaterial;
        // Each of the three restart events runs after the material is cleared and must put back
        // that same instance.
        foreach (System.Action restart in new System.Action[] { GameEvent.OnRestartGame, () => GameEvent.OnRestartLevel(true), GameEvent.OnNewSpot })
        {
            collider.sharedMaterial = null;
            restart();
            Assert.Same(applied, collider.sharedMaterial);
        }
    }
}
