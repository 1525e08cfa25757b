/*
 * Starts a level through the menu and checks the in-level panels: the tower encyclopedia, pausing,
 * ad rotation, the camera joystick, the sliders, and the end-of-level stars and reward. Play.Level
 * clears preferences first, so each scenario starts from default money and settings unless extra
 * keys are given.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PanelTests
{
    static bool Active(string name) => Play.Find(name).activeSelf;

    [Fact]
    public void Job20_EncyclopediaPagesWrapAndTheTowerHintOpensItsEntry()
    {
        Play.Level();
        Play.Do("press guiScript.pauseGame", "press guiScript.openTowers");
        Assert.True(Active("towerWindow0"));
        // Paging left from the first entry wraps to entry 15, and paging right wraps back to 0.
        Play.Do("press guiScript.toLeft");
        Assert.True(Active("towerWindow15"));
        Assert.False(Active("towerWindow0"));
        Play.Do("press guiScript.toRight");
        Assert.True(Active("towerWindow0"));
        Play.Do("press guiScript.closeDetailview");
        Assert.False(Active("towerWindow0"));
        Assert.True(Active("naPrepnuti0"));

        // With a T1 tower on slot 0 and 80 seconds gone, the second top icon opens entry 3 with
        // the laser hint. Paging right then continues from entry 3.
        Play.Do("press guiScript.pauseGame", "doubletap slot0", "press guiScript.T1", "wait 80", "press guiScript.topIcon2");
        Assert.True(Active("towerWindow3"));
        Assert.Equal("laser", Play.Get<UISprite>("topHint1").spriteName);
        Play.Do("press guiScript.toRight");
        Assert.True(Active("towerWindow4"));
        Assert.False(Active("towerWindow3"));
    }

    [Fact]
    public void Job21_PauseClosesPanelsFreezesShowsTheFirstAdAndTheDueRatePrompt()
    {
        Play.Level(("rate", 1));
        // Back pauses the game, slides the panel opened by the double-tap away, hides the
        // joystick, and shows an ad and the due rate prompt.
        Play.Do("wait 6", "doubletap slot0", "back");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("LToLeft", Play.Get<Animator>("animaceNGUI0").state);
        Assert.False(Active("joystick"));
        Assert.Contains("ad: AppLovin", Play.Output);
        Assert.NotNull(AndroidRateUsPopUp.open);
        Play.Do("answer DECLINED", "back");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("joystick"));
        // A second pause shows neither another ad nor the prompt; pauseGame then leaves that
        // pause.
        Play.Do("wait 6", "back");
        Assert.DoesNotContain("ad: Chartboost", Play.Output);
        Assert.Null(AndroidRateUsPopUp.open);
        Play.Do("press guiScript.pauseGame");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Job22_AdsTakeTheNextNetworkInTurnAtMostOnceInFiveSeconds()
    {
        Play.Level();
        Assert.Contains("ad: Unity Ads", Play.Output);
        // A press within five seconds of the ad shown on load prints no ad, and the stored counter
        // reads 1.
        Play.Do("press guiScript.showAd");
        Assert.DoesNotContain("ad: AppLovin", Play.Output);
        Assert.Equal(1, PlayerPrefs.GetInt("ad"));
        foreach (var network in new[] { "AppLovin", "Chartboost", "Unity Ads" })
            Assert.EndsWith("ad: " + network + "\n", Play.Do("wait 5", "press guiScript.showAd").Replace("\r", ""));
        Assert.Equal(1, PlayerPrefs.GetInt("ad"));
    }

    [Fact]
    public void Job23_CameraJoystickMovesWhileHeldWithinItsBounds()
    {
        Play.Level();
        var camera = Play.Find("camera").transform;
        Play.Do("press guiScript.upX", "wait 0.5", "press guiScript.upX2");
        // Holding up for half a second moves the camera to z 40, with x unchanged at 20.
        Assert.Equal(40f, camera.position.z, 0);
        Assert.Equal(20f, camera.position.x);
        Assert.True(Play.Get<ScreenRaycaster>("camera").enabled);
        Play.Do("press guiScript.rightX", "wait 3");
        // The screen raycaster is off while the camera moves, and three seconds of holding right
        // brings x to about 36.
        Assert.False(Play.Get<ScreenRaycaster>("camera").enabled);
        Assert.InRange(camera.position.x, 35.5f, 36.5f);
        Play.Do("press guiScript.rightX2", "press guiScript.downX", "wait 5", "press guiScript.downX2", "wait 1");
        Assert.InRange(camera.position.z, 15.5f, 16.5f);
        Assert.Equal(30f, camera.position.y, 3);
    }

    [Fact]
    public void Job24_GlowAndVolumeSlidersApplyAndStoreTheirValues()
    {
        Play.Level();
        Play.Do("slide glowSlider 0.5");
        // The stored glow is not the raw slider value: 0.5 gives 0.6, applied to the bloom of all
        // three cameras.
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("glow"), 3);
        Assert.All(new[] { "camera", "towerCamera", "minionCamera" }, c =>
        {
            Assert.Equal(0.6f, Play.Get<BloomOptimized>(c).intensity, 3);
            Assert.True(Play.Get<BloomOptimized>(c).enabled);
        });
        Play.Do("slide glowSlider 0.04");
        Assert.False(Play.Get<BloomOptimized>("camera").enabled);
        Play.Do("slide volumeSlider 0.3");
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("sound"));
    }

    [Fact]
    public void Job12_StarsAndRewardFollowTheShareOfEnemiesThatGotThrough()
    {
        // Out of 11 enemies, losing 2, 3, 5, 7 or 9 gives five down to one star. The reward drops
        // by 25 per step until none is given.
        foreach (var (lost, stars, reward) in new[] { (2, 5, "REWARD 100"), (3, 4, "REWARD 75"), (5, 3, "REWARD 50"), (7, 2, "REWARD 25"), (9, 1, "NO REWARD") })
        {
            Play.Level();
            Play.Get<guiScript>("gui").showEndLevelWindow(11, lost);
            Assert.Equal(stars, Enumerable.Range(0, 5).Count(i => Active("star" + i)));
            Assert.Equal(reward, Play.Label("reward"));
        }
        Assert.Equal("MONEY: 300", Play.Label("money"));
    }
}
