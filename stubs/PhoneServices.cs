// Stand-in for the phone's services (Google Play sign-in and leaderboards, sharing, the rating
// dialog): each prints what the phone would do. The rating dialog stays open until the host
// answers it.
using System;
using UnityEngine;

public class GooglePlayConnection
{
    public static readonly GooglePlayConnection instance = new GooglePlayConnection();
    public void Connect() => Console.WriteLine("Google Play: signed in");
}

public class GooglePlayManager
{
    public static readonly GooglePlayManager instance = new GooglePlayManager();
    public static GooglePlayManager Instance => instance;
    public void ShowLeaderBoardById(string leaderboardId) => Console.WriteLine("Google Play: leaderboard " + leaderboardId);
    public void SubmitScoreById(string leaderboardId, long score) => Console.WriteLine("Google Play: score " + score + " to " + leaderboardId);
}

public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, Texture2D image, string packageNamePattern)
    {
        Console.WriteLine("share via " + packageNamePattern + ": " + message);
    }
}

public class AndroidRateUsPopUp
{
    /// <summary>The dialog on the screen, until it is answered.</summary>
    public static AndroidRateUsPopUp open;
    public event Action<AndroidDialogResult> ActionComplete;
    string url;

    public static AndroidRateUsPopUp Create(string title, string message, string url)
    {
        Console.WriteLine("dialog: " + title);
        open = new AndroidRateUsPopUp { url = url };
        return open;
    }

    public void Answer(AndroidDialogResult result)
    {
        open = null;
        if (result == AndroidDialogResult.RATED)
            Application.OpenURL(url);
        ActionComplete?.Invoke(result);
    }
}
