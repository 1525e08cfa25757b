// The game's start: a console host that plays the engine's part. It registers the two scenes,
// loads the menu, then reads one command a line, echoes it and runs one frame after it.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("menu");
        Engine.Step(Commands.frame);
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            Commands.Run(line);
        }
    }
}
