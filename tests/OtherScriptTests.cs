/*
 * Builds small scenes from bare game objects to check three standalone behaviours. An enemy group
 * is shown by the player's distance, objects are shown while a tagged collider is inside a
 * trigger, and a slider restores a cached value when it is re-enabled.
 */
using UnityEngine;
using Xunit;

public class OtherScriptTests
{
    /// <summary>
    /// Creates a named object at a position, optionally inactive, so a test can check that a script
    /// turns it on.
    /// </summary>
    static GameObject Obj(string name, Vector3 position, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.position = position;
        o.SetActive(active);
        return o;
    }

    [Fact]
    public void Job25_EnemyGroupShowsWhileTheNinjaIsNearAndIsRemovedLater()
    {
        Play.Load("empty");
        var ninja = Obj("ninja", new Vector3(20, 0, 0));
        ninja.tag = "PlayerNinja";
        var group = Obj("group", Vector3.zero).AddComponent<zapniPrefab>();
        group.Nepratele = Obj("enemies", Vector3.zero, false);
        group.Mesh = new[] { Obj("mesh", Vector3.zero) };
        group.Mesh[0].transform.parent = group.transform;
        // At distance 20 the enemy group stays hidden; at 10 it shows, and at 16 it hides again.
        Play.Do("wait 1");
        Assert.False(group.Nepratele.activeSelf);
        ninja.transform.position = new Vector3(10, 0, 0);
        Play.Do("wait 3");
        Assert.True(group.Nepratele.activeSelf);
        ninja.transform.position = new Vector3(16, 0, 0);
        Play.Do("wait 3");
        Assert.False(group.Nepratele.activeSelf);
        ninja.transform.position = Vector3.zero;
        // vypni2 hides the group and detaches the mesh from it. Twelve seconds later both are
        // destroyed, which Unity's overloaded == reports as null.
        Play.Do("press zapniPrefab.vypni2", "wait 3");
        Assert.False(group.Nepratele.activeSelf);
        Assert.Null(group.Mesh[0].transform.parent);
        Play.Do("wait 12");
        Assert.True(group == null && group.Mesh[0] == null);
    }

    [Fact]
    public void Job26_ObjectsShowWhileTheTaggedColliderIsInside()
    {
        Play.Load("empty");
        var area = Obj("area", Vector3.zero).AddComponent<zapniPrefab_trigger>();
        area.gameObject.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        area.Hideobjects = Obj("shown", Vector3.zero, false);
        var camera = Obj("camera", new Vector3(10, 0, 0));
        camera.tag = "MainCamera";
        // The camera gets its own collider and the MainCamera tag, so entering and leaving the box
        // can be detected.
        camera.AddComponent<SphereCollider>();
        Play.Do("wait 0.1");
        Assert.False(area.Hideobjects.activeSelf);
        camera.transform.position = new Vector3(1, 0, 0);
        Play.Do("wait 0.1");
        Assert.True(area.Hideobjects.activeSelf);
        camera.transform.position = new Vector3(10, 0, 0);
        Play.Do("wait 0.1");
        Assert.False(area.Hideobjects.activeSelf);
    }

    [Fact]
    public void Job27_AReenabledHealthBarShowsTheCachedValue()
    {
        Play.Load("empty");
        var cache = Obj("bar", Vector3.zero).AddComponent<cacheSliderValue>();
        var slider = Obj("slider", Vector3.zero).AddComponent<UISlider>();
        slider.gameObject.AddComponent<setProgressBar>();
        slider.transform.parent = cache.transform;
        Play.Do("wait 0.1");
        Assert.Equal(1f, slider.value);
        // Before this the slider shows its default of 1. Turning the slider's object off and on
        // applies the cached 0.4.
        cache.sliderValue = 0.4f;
        slider.gameObject.SetActive(false);
        slider.gameObject.SetActive(true);
        Assert.Equal(0.4f, slider.value);
    }
}
