/*
 * Checks the level flow through the Play helper: starting from the menu, resuming saved progress,
 * slot gestures and their panels, building, upgrading and selling towers, wave and game end, enemy
 * deaths and the encyclopedia. Each test starts a scene with Play.Level or Play.Load, drives it
 * with Play.Do command strings and asserts on objects, labels, animator states and PlayerPrefs
 * values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static setTower Slot(int i) => Play.Get<setTower>("slot" + i);
    /// <summary>
    /// Reads the state string of the Animator on animaceNGUI{i}; the tests compare it with slide
    /// names such as LToRight and activeToLeft.
    /// </summary>
    static string Panel(int i) => Play.Get<Animator>("animaceNGUI" + i).state;

    [Fact]
    public void Job2_PlayLoadsTheLevelAndStartsTheFirstWave()
    {
        Play.Level();
        Assert.Null(Play.Find("menu"));
        Assert.NotNull(Play.Find("gui"));
        Play.Do("wait 1");
        Assert.True(Play.Find("GOLEM(Clone)").activeInHierarchy);
        Assert.False(Play.Errors);
    }

    [Fact]
    public void Job8_NewGameAndResumeSetMoneyLivesWaveUnlocksAndControls()
    {
        Play.Load("menu");
        // These are written after the menu has loaded, and PlayerPrefs values outlive the scene
        // change, so pressing play picks up 350 money, bloom intensity 0.6 and volume 0.5.
        PlayerPrefs.SetInt("initMoney", 350);
        PlayerPrefs.SetFloat("glow", 0.6f);
        PlayerPrefs.SetFloat("sound", 0.5f);
        Play.Do("press mainmenu.play");
        Assert.Equal("MONEY: 350", Play.Label("money"));
        Assert.Equal("LIFE 20", Play.Label("zivoty"));
        Assert.Equal("WAVE: 1", Play.Label("wave"));
        Assert.Contains("ad: Unity Ads", Play.Output);
        Assert.Single(new[] { "chest0", "chest1" }, c => Play.Find(c).activeSelf);
        Assert.True(Play.Find("joystick").activeSelf);
        Assert.False(Play.Get<DragRecognizer>("camera").enabled);
        Assert.Equal(0.6f, Play.Get<UnityStandardAssets.ImageEffects.BloomOptimized>("camera").intensity, 3);
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Null(Play.Find("detail0"));

        // With joystick saved as 0, the joystick object is off and camera dragging is on, the
        // reverse of the new game above; at saved level 5, zamek4 is the only one of the first
        // five still active.
        Play.Level(("LASTLEVEL", 5), ("LASTMONEY", 120), ("LASTLIFE", 7), ("joystick", 0));
        Assert.Equal("MONEY: 420", Play.Label("money"));
        Assert.Equal("LIFE 7", Play.Label("zivoty"));
        Assert.Equal("WAVE: 5", Play.Label("wave"));
        Assert.Equal(new[] { false, false, false, false, true }, Enumerable.Range(0, 5).Select(i => Play.Find("zamek" + i).activeSelf));
        Assert.True(Play.Find("priceLabel3").activeSelf);
        Assert.False(Play.Find("joystick").activeSelf);
        Assert.True(Play.Get<DragRecognizer>("camera").enabled);
    }

    [Fact]
    public void Job9_AGestureOnASlotOpensItsPanelAndASecondWithinASecondIsIgnored()
    {
        Play.Level();
        Play.Do("doubletap slot3");
        Assert.True(Play.Find("slot3").GetComponent<modifyTower>().sphere.activeSelf);
        Assert.Equal("LToRight", Panel(0));
        // This longpress comes within a second of the doubletap on slot3, so it is ignored and
        // slot4's sphere stays off; after the 1 s wait the same gesture is taken.
        Play.Do("longpress slot4");
        Assert.False(Play.Find("slot4").GetComponent<modifyTower>().sphere.activeSelf);
        Play.Do("wait 1", "longpress slot4", "press guiScript.T1", "press guiScript.closeUpgradeButton");
        Assert.False(Play.Find("slot3").GetComponent<modifyTower>().sphere.activeSelf);
        Assert.Equal("activeToRight", Panel(2));
        Play.Do("wait 1", "doubletap slot4");
        Assert.Equal("activeToLeft", Panel(2));
    }

    [Fact]
    public void Job10_BuildOnlyUnlockedAndAffordableTowers()
    {
        Play.Level();
        Play.Do("doubletap slot0", "press guiScript.T2");
        Assert.Null(Slot(0).activeTower);
        Play.Do("press guiScript.T1");
        Assert.Equal("MONEY: 200", Play.Label("money"));
        Assert.Equal("Tow_Gatling1(Clone)", Slot(0).activeTower.name);
        Assert.Equal("(75.00, 0.00, 17.00)", Slot(0).activeTower.transform.position.ToString());

        // With only 50 money, T1 is refused and the money stays as it was, while at the default
        // start the same build leaves 200.
        Play.Level(("initMoney", 50));
        Play.Do("doubletap slot0", "press guiScript.T1");
        Assert.Null(Slot(0).activeTower);
        Assert.Equal("MONEY: 50", Play.Label("money"));
    }

    [Fact]
    public void Job11_UpgradeSellAndCloseTheTowerPanels()
    {
        Play.Level();
        // The upgrade swaps Tow_Gatling1 for Tow_Gatling2 at the same position and takes the money
        // from 200 to 100.
        Play.Do("doubletap slot0", "press guiScript.T1", "press guiScript.upgradeTowerButton");
        Assert.Equal("Tow_Gatling2(Clone)", Slot(0).activeTower.name);
        Assert.Equal("(75.00, 0.00, 17.00)", Slot(0).activeTower.transform.position.ToString());
        Assert.Equal("MONEY: 100", Play.Label("money"));
        Play.Do("press guiScript.upgradeTowerButton");
        Assert.True(Play.Get<AudioSource>("denySound").isPlaying);
        Assert.Equal("Tow_Gatling2(Clone)", Slot(0).activeTower.name);
        Play.Do("press guiScript.sellTower");
        // Assert.True with == is used because a destroyed tower is still a live reference; the
        // engine Object's == counts destroyed objects as null, which Assert.Null would not see.
        Assert.True(Slot(0).activeTower == null);
        Assert.Equal("MONEY : 287", Play.Label("money"));
        Assert.Equal(187, PlayerPrefs.GetInt("LASTMONEY"));

        // The 1 s wait keeps the doubletap on slot1 clear of the one-second gesture lock shown in
        // the panel test.
        Play.Do("wait 1", "doubletap slot1", "press guiScript.closeBuildButton");
        Assert.False(Play.Find("slot1").GetComponent<modifyTower>().sphere.activeSelf);
        Assert.Equal("LToLeft", Panel(0));
    }

    [Fact]
    public void Job12_AClearedWaveShowsItsResultThenTheNextLevelAndTheLastEndsTheGame()
    {
        Play.Level();
        Play.Do("doubletap slot0", "press guiScript.T1", "wait 70");
        Assert.True(Play.Find("levelCompleteWindow").activeSelf);
        Assert.All(Enumerable.Range(0, 5), i => Assert.True(Play.Find("star" + i).activeSelf));
        Assert.Equal("REWARD 100", Play.Label("reward"));
        Play.Do("wait 10");
        Assert.False(Play.Find("levelCompleteWindow").activeSelf);
        Assert.Equal("WAVE: 2", Play.Label("wave"));
        Assert.Equal((2, 100, 20), (PlayerPrefs.GetInt("LASTLEVEL"), PlayerPrefs.GetInt("LASTMONEY"), PlayerPrefs.GetInt("LASTLIFE")));
        Assert.Equal("_head", Play.Get<UISprite>("topHint0").spriteName);
        Assert.False(Play.Find("zamek0").activeSelf);
        Assert.Contains("Google Play: score", Play.Output);
        Play.Do("wait 4");
        Assert.True(Play.Find("EVIL_HEAD(Clone)").activeInHierarchy);

        // Saved level 29 is the last one: clearing it opens gameCompleteWindow instead of
        // levelCompleteWindow and resets LASTLEVEL to 1, and 3 s later the menu is back.
        Play.Level(("LASTLEVEL", 29), ("LASTLIFE", 20));
        Play.Do("wait 73");
        Assert.True(Play.Find("gameCompleteWindow").activeSelf);
        Assert.False(Play.Find("levelCompleteWindow").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LASTLEVEL"));
        Play.Do("wait 3");
        Assert.NotNull(Play.Find("menu"));
        Assert.False(Play.Errors);
    }

    [Fact]
    public void Job13_ATowerKillsAnEnemyThatDropsItsGoldAndPlaysItsDeath()
    {
        Play.Level();
        // By 28 s the tower has hurt the golem, so its bar is below full and shown; 3 s after its
        // death the minion has been destroyed, which only the engine's == reports.
        Play.Do("doubletap slot0", "press guiScript.T1", "wait 28");
        var enemy = Play.Find("GOLEM(Clone)").GetComponent<minion>();
        var bar = enemy.GetComponent<ColliderDisplayText>().mText.GetComponentInChildren<UISlider>();
        Assert.True(bar.value < 1f);
        Assert.Equal(1f, bar.alpha);
        Play.Do("wait 2");
        Assert.True(enemy.specialDead.activeSelf);
        Assert.Equal(10, Play.Get<gold>("gold(Clone)").money);
        Assert.True(PlayerPrefs.GetFloat("damageDone") > 0);
        Play.Do("wait 3");
        Assert.True(enemy == null);
        Assert.False(Play.Errors);
    }

    [Fact]
    public void Job8And20_GuiScriptSlips_EncyclopediaReachesTheLastEnemyLevel13HintsItsEnemyAndLateResumeStarts()
    {
        Play.Level(("LASTLEVEL", 12), ("LASTLIFE", 20));
        Play.Do("press guiScript.pauseGame", "press guiScript.openMinions", "press guiScript.toLeft", "press guiScript.toLeft", "press guiScript.toRight");
        Assert.True(Play.Find("minionDesc28").activeSelf);
        // The game is paused around the encyclopedia visit; 80 s after resuming, wave 13 has
        // begun, and its top icon opens that wave's enemy entry, minionDesc13.
        Play.Do("press guiScript.closeDetailview", "press guiScript.pauseGame", "wait 80", "press guiScript.topIcon1");
        Assert.Equal("WAVE: 13", Play.Label("wave"));
        Assert.True(Play.Find("minionDesc13").activeSelf);

        // At saved level 20, all of zamek0 to zamek14 are off, and exactly one chest shows, as on
        // a new game.
        Play.Level(("LASTLEVEL", 20), ("LASTLIFE", 20));
        Assert.All(Enumerable.Range(0, 15), i => Assert.False(Play.Find("zamek" + i).activeSelf));
        Assert.Single(new[] { "chest0", "chest1" }, c => Play.Find(c).activeSelf);
        Assert.False(Play.Errors);
    }
}
