/*
 * Drives the main menu scene through the Play helper and checks what the start-up sequence and
 * each menu button do, through stored preferences, engine settings and printed output. Each test
 * starts from a fresh install. Reloads with fresh: false keep the preferences written earlier, so
 * a test can check what survives a restart.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Job1_FirstStartWritesDefaultsOnlyWhereMissingAndSignsIn()
    {
        // A fresh load clears every preference, so these values are the defaults the menu writes
        // on first start.
        Play.Load("menu");
        Assert.Equal(300, PlayerPrefs.GetInt("initMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("LASTLEVEL"));
        Assert.Equal(1, PlayerPrefs.GetInt("joystick"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("sound"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.True(Play.Get<UIToggle>("joystickToggle").startsActive);
        // Sign-in is delayed: nothing is printed on the first frame, and the line appears only
        // after 0.6 seconds.
        Assert.DoesNotContain("signed in", Play.Output);
        Assert.Contains("Google Play: signed in", Play.Do("wait 0.6"));

        PlayerPrefs.SetInt("initMoney", 450);
        PlayerPrefs.SetInt("quality", 3);
        PlayerPrefs.SetInt("joystick", 0);
        // Reloading without clearing shows that stored values win over defaults: 450 stays,
        // quality 3 is applied to the engine, and joystick 0 starts the toggle off.
        Play.Load("menu", fresh: false);
        Assert.Equal(450, PlayerPrefs.GetInt("initMoney"));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.False(Play.Get<UIToggle>("joystickToggle").startsActive);
    }

    [Fact]
    public void Job3_OptionsSwapPanelsFlipJoystickAndSetQuality()
    {
        Play.Load("menu");
        Play.Do("press mainmenu.options");
        Assert.False(Play.Find("mainButtons").activeSelf);
        Assert.True(Play.Find("optionsPanel").activeSelf);
        Play.Do("press mainmenu.checkbox");
        Assert.Equal(0, PlayerPrefs.GetInt("joystick"));
        Play.Do("press mainmenu.checkbox");
        Assert.Equal(1, PlayerPrefs.GetInt("joystick"));
        Play.Do("press mainmenu.ultra");
        // Ultra and low write the same level to both the engine and the quality preference, and
        // set glow to 0.4 and 0 respectively.
        Assert.Equal((4, 4, 0.4f), (QualitySettings.GetQualityLevel(), PlayerPrefs.GetInt("quality"), PlayerPrefs.GetFloat("glow")));
        Play.Do("press mainmenu.low");
        Assert.Equal((1, 1, 0f), (QualitySettings.GetQualityLevel(), PlayerPrefs.GetInt("quality"), PlayerPrefs.GetFloat("glow")));
        Play.Do("press mainmenu.optionsBack");
        Assert.True(Play.Find("mainButtons").activeSelf);
        Assert.False(Play.Find("optionsPanel").activeSelf);
    }

    [Fact]
    public void Job4_EachSocialPageAddsItsBonusOnceAndGoogleShares()
    {
        Play.Load("menu");
        // Two presses on the same page add the 50 bonus only once, taking 300 to 350.
        Play.Do("press mainmenu.facebook", "press mainmenu.facebook");
        Assert.Equal(350, PlayerPrefs.GetInt("initMoney"));
        Assert.Contains("open https://www.facebook.com/", Play.Output);
        Play.Do("press mainmenu.youtube", "press mainmenu.google");
        Assert.Equal(450, PlayerPrefs.GetInt("initMoney"));
        Assert.DoesNotContain("share via", Play.Output);
        // The share line is absent right after the press and appears only after 1.6 seconds.
        Assert.Contains("share via com.google.android.apps.plus", Play.Do("wait 1.6"));
    }

    [Fact]
    public void Job5_StoreLinksFollowTheAmazonFlagAndExitQuits()
    {
        Play.Load("menu");
        Assert.Contains("open market://search?q=pub:WelneTra", Play.Do("press mainmenu.moregames"));
        Assert.Contains("open market://details?id=com.BravoVio.FPSpyro", Play.Do("press mainmenu.hra4"));
        // Setting the flag on the live menu component makes the same store buttons open web links
        // instead of market links.
        Play.Get<mainmenu>("menu").Amazon = true;
        Assert.Contains("open http://www.amazon.com/gp/product/B0127JML26", Play.Do("press mainmenu.hra1"));
        Assert.Contains("quit", Play.Do("press mainmenu.exit"));
        Assert.True(Engine.quitRequested);
        // Engine is static and shared by every test, so the quit flag is cleared for the tests
        // that follow.
        Engine.quitRequested = false;
    }

    [Fact]
    public void Job6_LeaderboardsShowsTheGooglePlayLeaderboard()
    {
        Play.Load("menu");
        Assert.Contains("Google Play: leaderboard", Play.Do("press mainmenu.leaderboards"));
    }

    [Fact]
    public void Job7_RatePromptAnswersStopItOrPostponeItOnce()
    {
        Play.Load("menu");
        PlayerPrefs.SetInt("rate", 1);
        // Each reload with rate set shows the prompt after 0.6 seconds. Two reminders in a row set
        // showToast, and the prompt then stops appearing.
        foreach (var answer in new[] { "REMIND", "REMIND" })
        {
            Play.Load("menu", fresh: false);
            Play.Do("wait 0.6");
            Assert.NotNull(AndroidRateUsPopUp.open);
            Play.Do("answer " + answer);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("showToast"));
        Play.Load("menu", fresh: false);
        Play.Do("wait 0.6");
        Assert.Null(AndroidRateUsPopUp.open);

        foreach (var answer in new[] { "RATED", "DECLINED" })
        {
            // Clearing showToast brings the prompt back, so each final answer is checked on its
            // own. Either answer stops the prompt, and only RATED opens the store listing.
            PlayerPrefs.SetInt("showToast", 0);
            Play.Load("menu", fresh: false);
            Play.Do("wait 0.6", "answer " + answer);
            Assert.Equal(1, PlayerPrefs.GetInt("showToast"));
            Assert.Equal(answer == "RATED", Play.Output.Contains("open market://details?id=com.welnetra.td"));
        }
    }
}
