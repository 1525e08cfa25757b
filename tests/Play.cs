using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine stand-in is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the console host does: its scenes, and its commands as a player types them.
/// </summary>
static class Play
{
    static StringWriter output = new StringWriter();

    static Play()
    {
        Scenes.Register();
        Engine.scenes["empty"] = () => { };
    }

    /// <summary>Loads a scene, on a fresh install unless told otherwise, and captures what the game prints.</summary>
    public static void Load(string scene, bool fresh = true)
    {
        if (fresh)
            PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        AndroidRateUsPopUp.open = null;
        output = new StringWriter();
        Console.SetOut(output);
        SceneManager.LoadScene(scene);
        Engine.Step(Commands.frame);
    }

    /// <summary>Opens the menu on a fresh install, stores the given progress, and presses Play.</summary>
    public static void Level(params (string key, int value)[] prefs)
    {
        Load("menu");
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        Do("press mainmenu.play");
    }

    public static string Do(params string[] commands)
    {
        foreach (var command in commands)
            Commands.Run(command);
        return output.ToString();
    }

    /// <summary>Lets the game run until the condition holds, at most the given seconds.</summary>
    public static void Until(Func<bool> condition, float seconds = 60f)
    {
        for (float t = 0; t < seconds && !condition(); t += 0.1f)
            Do("wait 0.1");
        Xunit.Assert.True(condition());
    }

    public static string Output => output.ToString();
    public static bool Errors => Output.Contains("Exception");
    public static GameObject Find(string name) => Commands.Find(name, true);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Label(string name) => Get<UILabel>(name).text;
}
