/*
 * Resumes play at level 16, builds towers on numbered slots, and follows the first undead enemy to
 * check targeting, damage, slowing, money bonuses and range boosts. Health is read as the 0 to 1
 * cached value of the enemy's floating bar. Play.Until runs the game in 0.1-second steps until a
 * condition holds.
 */
using UnityEngine;
using Xunit;

public class TowerTests
{
    static GameObject Enemy(string name) => Play.Find(name);
    static float X(string name) => Enemy(name).transform.position.x;
    /// <summary>
    /// Follows the enemy's text object to its cached bar value, where 1 means full health.
    /// </summary>
    static float Health(GameObject enemy) => enemy.GetComponent<ColliderDisplayText>().mText.GetComponent<cacheSliderValue>().sliderValue;
    static GameObject Tower(int slot) => Play.Get<setTower>("slot" + slot).activeTower;

    /// <summary>Resumes at level 16, where every tower is unlocked, with money to spend.</summary>
    static void Level16() => Play.Level(("LASTLEVEL", 16), ("LASTLIFE", 20), ("LASTMONEY", 3000));

    /// <summary>
    /// Waits just over a second before opening the slot and pressing the tower button.
    /// </summary>
    static void Build(int slot, string button) => Play.Do("wait 1.1", "doubletap slot" + slot, "press guiScript." + button);

    [Fact]
    public void Job15_TurretsAimAndFireOnEnemiesInRangeAndTheTeslaBoltFollows()
    {
        Level16();
        Build(0, "T4");
        Build(3, "T10");
        var laser = Tower(0).GetComponent<Turret>();
        Play.Until(() => laser.target != null);
        Assert.Equal("UNDEAD(Clone)", laser.target.name);
        Play.Do("wait 2");
        Assert.NotEqual(Quaternion.identity, laser.turretControl.rotation);
        float hurt = 1f - Health(Enemy("UNDEAD(Clone)"));
        // The bound is two hits of 75 against 700 health, about 0.214 of the bar.
        Assert.True(hurt >= 2 * 75f / 700f - 0.001f, "two laser hits or more: " + hurt);
        var bolt = Tower(3).GetComponent<tesla>().particle;
        Play.Until(() => Tower(3).GetComponent<tesla>().target != null);
        Play.Do("wait 0.5");
        Assert.True(bolt.activeSelf);
        // The positions are compared as strings, so only their printed precision must match; the
        // bolt sits 2 units above the target.
        Assert.Equal((Enemy("UNDEAD(Clone)").transform.position + new Vector3(0, 2, 0)).ToString(), bolt.transform.position.ToString());
        Assert.False(Play.Errors);
    }

    [Fact]
    public void Job16_CrystalsSlowAndHammersPayWhileInsideAndRadarsWidenNearbyRange()
    {
        Level16();
        Build(4, "T5");
        Build(0, "T7");
        var enemy = Enemy("UNDEAD(Clone)").GetComponent<minion>();
        // Inside one crystal area, speed falls from 3 to 2.4. Inside one hammer area, the enemy's
        // money rises by 2, and both return to base on leaving.
        Play.Until(() => enemy.insideSlowArea.Count == 1);
        Assert.Equal(2.4f, enemy.splineM.speed, 3);
        Play.Until(() => enemy.insideMoneyArea.Count == 1);
        Assert.Equal(enemy.moneyBase + 2, enemy.money);
        Play.Until(() => enemy.insideSlowArea.Count == 0);
        Assert.Equal(3f, enemy.splineM.speed);
        Play.Until(() => enemy.insideMoneyArea.Count == 0);
        Assert.Equal(enemy.moneyBase, enemy.money);

        Build(8, "T2");
        Build(6, "T1");
        // A radar on slot 8 widens the slot 6 tower's range of 5.25 by a factor of 1.2, while the
        // tower on slot 30 keeps 5.25.
        Assert.Equal(5.25f * 1.2f, Tower(6).GetComponent<SphereCollider>().radius, 3);
        Build(30, "T1");
        Assert.Equal(5.25f, Tower(30).GetComponent<SphereCollider>().radius);
    }

    [Fact]
    public void Job16_SlowAndMoneyLaddersKeepTheStrongestUntilTheLastAreaIsLeft()
    {
        Level16();
        Build(4, "T5");
        Play.Do("press guiScript.upgradeTowerButton");
        Build(0, "T5");
        Build(8, "T7");
        Play.Do("press guiScript.upgradeTowerButton");
        Build(2, "T7");
        var enemy = Enemy("UNDEAD(Clone)").GetComponent<minion>();
        // With a base and an upgraded tower of each kind, both factors take the stronger value, 2,
        // and money rises by 4.
        Play.Until(() => enemy.insideMoneyArea.Count == 2 && enemy.insideSlowArea.Count == 2);
        Assert.Equal(2, enemy.slowFactor);
        Assert.Equal(2, enemy.moneyFactor);
        Assert.Equal(enemy.moneyBase + 4, enemy.money);
        // Leaving one slow area keeps factor 2 while the other still covers the enemy. Only
        // leaving the last area restores speed 3 and base money.
        Play.Until(() => enemy.insideSlowArea.Count == 1);
        Assert.Equal(2, enemy.slowFactor);
        Assert.True(enemy.splineM.speed < 3f);
        Assert.Equal(enemy.moneyBase + 4, enemy.money);
        Play.Until(() => enemy.insideSlowArea.Count == 0 && enemy.insideMoneyArea.Count == 0);
        Assert.Equal((0, 0, 3f), (enemy.slowFactor, enemy.moneyFactor, enemy.splineM.speed));
        Assert.Equal(enemy.moneyBase, enemy.money);
    }
}
