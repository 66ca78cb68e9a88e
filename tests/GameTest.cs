using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the player on the example's scenes at StartScreen, with PlayerPrefs in a temp file and the scripts'
/// static flags as a new program has them; tests play it with the example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        GUIControls.GamePaused = GUIControls.OptionsOpen = GUIControls.ResumeWheelControls = false;
        GUIControls.usingBackCam = true;
        GUIControls.usingFrontCam = GUIControls.usingFarCamera = false;
        ScorePoint.playerWon = CountdownTimer.gameOver = CountdownTimer.showgomenu = false;
        Score.score = 0;
        UnityPlayer.Start(Example.Scenes);
        UnityPlayer.Frame();
    }

    public void Dispose() => File.Delete(prefs);

    protected static void Play(params string[] commands)
    {
        foreach (var command in commands) Assert.DoesNotContain("unknown command", Example.Run(command));
    }

    protected static T Find<T>(string name) where T : Component =>
        Object.FindObjectsOfType<T>().Single(component => component.gameObject.name == name);

    protected static GUIControls Hud => Object.FindObjectsOfType<GUIControls>().Single();

    /// <summary>What the action writes to the console, where Debug.Log and LogError go.</summary>
    protected static string Logged(Action action)
    {
        var log = new StringWriter();
        TextWriter stdout = Console.Out, stderr = Console.Error;
        Console.SetOut(log);
        Console.SetError(log);
        try { action(); }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
        }
        return log.ToString();
    }
}
