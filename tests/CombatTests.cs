/*
 * Checks combat in a played level through the Play helper. Each test loads a level, sometimes with
 * pairs named like PlayerPrefs keys. It then drives play with Play.Do command strings such as
 * wait, press, tap and doubletap, and asserts on objects, labels, enemy health, animations and
 * saved preferences. Several tests end by asserting that Play.Errors is false.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Formats with the invariant culture so the coordinates always use a dot; for example (1.5, 0,
    /// 20) gives "tap 1.5 0 20".
    /// </summary>
    static string TapAt(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "tap {0} {1} {2}", p.x, p.y, p.z);
    /// <summary>
    /// Follows the enemy's ColliderDisplayText to its mText object and reads the cacheSliderValue
    /// there; the asserts treat it as the remaining share of health, 1 being full.
    /// </summary>
    static float Health(GameObject enemy) => enemy.GetComponent<ColliderDisplayText>().mText.GetComponent<cacheSliderValue>().sliderValue;

    [Fact]
    public void Job14_EnemiesReachingTheEndCostLivesUntilGameOverReloadsTheLevel()
    {
        // With two saved lives, one is gone by 33 s and the other 4 s later, which opens the
        // game-over window and sets the saved level to 1; 6 s on, the window is closed and 20
        // lives show.
        Play.Level(("LASTLEVEL", 2), ("LASTLIFE", 2));
        Play.Do("wait 33");
        Assert.Equal("LIFE 1", Play.Label("zivoty"));
        Assert.False(Play.Find("gameOverWindow").activeSelf);
        Play.Do("wait 4");
        Assert.Equal("LIFE 0", Play.Label("zivoty"));
        Assert.True(Play.Find("gameOverWindow").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LASTLEVEL"));
        Play.Do("wait 6");
        Assert.False(Play.Find("gameOverWindow").activeSelf);
        Assert.Equal("LIFE 20", Play.Label("zivoty"));
        Assert.False(Play.Errors);
    }

    [Fact]
    public void Job17_APickedSpellIsCastAtTheTapHurtsAndComesBackAfterItsCooldown()
    {
        Play.Level();
        // The later tap on the golem casts without a new pick, so the first tap at 30 0 20, which
        // shows no spell, leaves spell1 picked.
        Play.Do("press guiScript.openSpells", "wait 5", "press guiScript.spell1", "tap 30 0 20");
        Assert.False(Play.Find("SpellDeath").activeSelf);
        Play.Do("wait 1");
        var enemy = Play.Find("GOLEM(Clone)");
        Play.Do(TapAt(enemy.transform.position));
        Assert.True(Play.Find("SpellDeath").activeSelf);
        Assert.Equal(0.7f, Health(enemy), 3);
        Assert.False(Play.Get<guiScript>("gui").screenRay.canCastSpells);
        // The checks below bound the cooldown: casting is still off 8 s after the cast (7 + 1) and
        // back on 22 s after it (7 + 1 + 13 + 1).
        Play.Do("wait 7");
        Assert.False(Play.Find("SpellDeath").activeSelf);
        Play.Do("press guiScript.spell1", "wait 1");
        Assert.False(Play.Get<guiScript>("gui").screenRay.canCastSpells);
        Play.Do("wait 13", "press guiScript.spell1", "wait 1");
        Assert.True(Play.Get<guiScript>("gui").screenRay.canCastSpells);

        // At the start of the path the spell hurts an enemy in its first second, then the next
        // enemy spawns inside it.
        Play.Level();
        Play.Do("press guiScript.spell1", "wait 0.6", "tap -8 0 20", "wait 4.5");
        Assert.Equal(0.7f, Health(Play.Find("GOLEM(Clone)")), 3);
        Assert.False(Play.Errors);
    }

    [Fact]
    public void Job18_TappingDroppedGoldAddsItsMoney()
    {
        Play.Level();
        // Building T1 at the default start leaves 200 money, as the build test shows, and a
        // dropped gold piece is worth 10, which gives the 210 expected.
        Play.Do("doubletap slot0", "press guiScript.T1", "wait 30", "tap gold(Clone)");
        Assert.Equal("MONEY : 210", Play.Label("money"));
        Assert.True(Play.Get<AudioSource>("moneySound").isPlaying);
        Assert.Null(Play.Find("gold(Clone)"));
    }

    [Fact]
    public void Job19_HitsOnTheChestDropGoldAndAChestComesBack()
    {
        Play.Level();
        var chest = new[] { "chest0", "chest1" }.First(c => Play.Find(c).activeSelf);
        for (int i = 0; i < 10 && Play.Find("gold(Clone)") == null; i++)
            Play.Do("tap " + chest, "wait 0.3");
        Assert.Equal(10, Play.Get<gold>("gold(Clone)").money);
        Assert.False(Play.Get<BoxCollider>(chest).enabled);
        Play.Do("tap " + chest, "wait 0.3", "tap " + chest, "wait 0.3", "tap gold(Clone)");
        Assert.Equal("MONEY : 310", Play.Label("money"));
        Assert.Null(Play.Find("gold(Clone)"));
        Play.Do("wait 10");
        Assert.Contains(new[] { "chest0", "chest1" }, c => Play.Find(c).activeSelf && Play.Get<BoxCollider>(c).enabled);
    }

    [Fact]
    public void Job13_MinionSlips_WyvernPlaysItsDeathAndTheHealthBarHidesAfterAHit()
    {
        Play.Level(("LASTLEVEL", 12), ("LASTLIFE", 20));
        Play.Do("wait 2");
        var wyvern = Play.Find("wyvern(Clone)");
        var bar = wyvern.GetComponent<ColliderDisplayText>().mText.GetComponentInChildren<UISlider>();
        // The 3.1 s wait follows only the first spell, so the later casts land while the bar is
        // hidden and each hit must show it again.
        for (int spell = 1; spell <= 4; spell++)
        {
            Play.Do("press guiScript.spell" + spell, "wait 0.6", TapAt(wyvern.transform.position));
            Assert.Equal(1f, bar.alpha);
            if (spell == 1)
            {
                Play.Do("wait 3.1");
                Assert.Equal(0f, bar.alpha);
            }
        }
        Assert.Equal("FallLoopToDeathHitTheGround", wyvern.GetComponent<Animation>().clip);
    }

    [Fact]
    public void Job13_EachShotKindHurtsByTheArmourModifierPoisonAndFireTickFiveTimesIceSlows()
    {
        Play.Level();
        var prefabs = Play.Get<wave>("packs").enemies;
        // Levels 1, 2 and 3 wear light, no and heavy armour; their health is 100, 140 and 180.
        var kinds = new (string tag, bool projectile, int ticks, float[] mods)[] {
            ("GatlingFire", false, 1, new[] { 1f, 1.25f, 0.75f }), ("Arrow", true, 1, new[] { 1.5f, 0.5f, 2f }),
            ("CanonFire", false, 1, new[] { 1.5f, 0.75f, 1.5f }), ("PoisonSpray", false, 5, new[] { 1f, 1.5f, 0.5f }),
            ("fireSphere", true, 5, new[] { 1.5f, 0.75f, 1.5f }), ("IceProjectile", true, 1, new[] { 1.5f, 0.75f, 1.5f }) };
        // Enemy 3i + a is kind i on armour level a + 1, placed at x = -40 - 9i - 3a, z = 60; for
        // example, cannon fire (i = 2) on level 2 (a = 1) stands at x = -61.
        var enemies = kinds.SelectMany((k, i) => Enumerable.Range(0, 3).Select(a =>
            (GameObject)Object.Instantiate(prefabs[a], new Vector3(-40 - 9 * i - 3 * a, 0, 60), Quaternion.identity))).ToArray();
        Play.Do("wait 1.2");
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].GetComponent<minion>().splineM.Stop();
            var shot = new GameObject(kinds[i / 3].tag) { tag = kinds[i / 3].tag };
            shot.transform.position = enemies[i].transform.position;
            shot.AddComponent<SphereCollider>().radius = 0.3f;
            if (kinds[i / 3].projectile)
                shot.AddComponent<Projectile_BallTurret>().damage = 10;
            else
                shot.AddComponent<particleProjectile>().damage = 10;
        }
        Play.Do("wait 2");
        // enemies[15] is the ice target on level 1: 2 s after the hit it moves at 2.4, and by the
        // check below it is back to 3 with slowFactor 0, the same speed as enemies[0] after its
        // Gatling hit.
        Assert.Equal(2.4f, enemies[15].GetComponent<minion>().splineM.speed, 3);
        Play.Do("wait 3");
        for (int i = 0; i < enemies.Length; i++)
        {
            var kind = kinds[i / 3];
            // Expected health is 1 - damage × armour modifier × ticks / max health; for example
            // poison (5 ticks) on level 2 (modifier 1.5, health 140) gives 1 - 10 × 1.5 × 5 / 140
            // ≈ 0.464.
            Assert.Equal(1f - 10f * kind.mods[i % 3] * kind.ticks / (100 + 40 * (i % 3)), Health(enemies[i]), 3);
        }
        Assert.Equal((0, 3f), (enemies[15].GetComponent<minion>().slowFactor, enemies[15].GetComponent<minion>().splineM.speed));
        Assert.Equal(3f, enemies[0].GetComponent<minion>().splineM.speed);
        Assert.False(Play.Errors);
    }
}
