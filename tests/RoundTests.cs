/*
 * Plays a round of Level 1 and checks how it ends. It is lost when the countdown runs out or the
 * car enters StuntBox, and won when the car enters FinishCheckpoint. Results are read from the
 * static flags CountdownTimer.gameOver, ScorePoint.playerWon and CarControllerV2.FinishHanbrake
 * and from the menus the Hud shows. The later tests go on to Level 2 through WonContinue to check
 * the won and game-over menus, whose restart and quit must leave audio unpaused and the flags
 * cleared.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>A round of Level 1, whose chase camera is CarCamera (SmoothFollow), and its ends.</summary>
public class RoundTests : GameTest
{
    public RoundTests() => Play("click Play", "click Level1");

    [Fact]
    public void CountdownShowsTheTimeAndLosesAtZero()
    {
        // The countdown starts at 180 seconds and is shown with one decimal and an "s".
        Assert.Equal("180.0s", Find<Text>("Timer").text);
        // With timeLeft set to 1, the round is still going after 0.9 s and is over after another
        // 0.2 s, 1.1 s in all.
        Object.FindObjectsOfType<CountdownTimer>().Single().timeLeft = 1f;
        Play("wait 0.9");
        Assert.False(CountdownTimer.gameOver);
        Play("wait 0.2");
        Assert.True(CountdownTimer.gameOver);
        Assert.True(Hud.GameOverMenu.activeSelf);
        Assert.False(Hud.PauseGameObject.activeSelf);
    }

    [Fact]
    public void FinishLineWinsWithTheChaseCameraStopped()
    {
        // Logged captures log output from the steps, which is where the interstitial ad request
        // shows up.
        string log = Logged(() => Play("enter FinishCheckpoint"));
        Assert.True(ScorePoint.playerWon && CarControllerV2.FinishHanbrake);
        // The checkpoint object is gone after it is entered, so it cannot fire a second time.
        Assert.Null(GameObject.FindGameObjectWithTag("FinishCheckpoint"));
        Assert.Contains("Interstitial ad asked for", log);
        Assert.True(Hud.YouWonMenu.activeSelf);
        Assert.False(Hud.BackCamera.GetComponent<SmoothFollow>().enabled);
    }

    [Fact]
    public void StuntBoxLosesWithAudioPausedAndTheChaseCameraStopped()
    {
        Play("enter StuntBox");
        Assert.True(CountdownTimer.gameOver);
        Assert.True(Hud.GameOverMenu.activeSelf && AudioListener.pause);
        Assert.False(Hud.BackCamera.GetComponent<SmoothFollow>().enabled);
    }

    [Fact]
    public void TheFirstEndOfARoundStands()
    {
        // The StuntBox entered after the win does not set gameOver. After a restart a time-out
        // comes first, and a later finish does not win.
        Play("enter FinishCheckpoint", "enter StuntBox");
        Assert.False(CountdownTimer.gameOver);
        Play("tap WonRestart");
        Object.FindObjectsOfType<CountdownTimer>().Single().timeLeft = 0f;
        Play("wait 0.1", "enter FinishCheckpoint");
        Assert.False(ScorePoint.playerWon);
    }

    [Fact]
    public void WonMenuContinuesRestartsAndQuits()
    {
        Play("enter FinishCheckpoint", "tap WonContinue");
        Assert.Equal("Level 2", Application.loadedLevelName);
        var hud = Hud;
        // The score is set to 3 so that reading 0 after WonRestart shows the restart cleared it,
        // while the level stays Level 2.
        Score.score = 3;
        Play("enter FinishCheckpoint", "tap WonRestart");
        Assert.Equal("Level 2", Application.loadedLevelName);
        Assert.False(hud);
        Assert.Equal(0, Score.score);
        Play("enter FinishCheckpoint", "tap WonQuit");
        Assert.Equal("StartScreen", Application.loadedLevelName);
    }

    [Fact]
    public void GameOverMenuRestartsAndQuits()
    {
        Play("enter FinishCheckpoint", "tap WonContinue", "enter StuntBox");
        // In Level 2 the chase camera is a SmoothCamera rather than SmoothFollow, and losing
        // disables it too.
        Assert.False(Hud.BackCamera.GetComponent<SmoothCamera>().enabled);
        var hud = Hud;
        Play("tap LostRestart");
        Assert.False(hud);
        Assert.Equal("Level 2", Application.loadedLevelName);
        Assert.False(AudioListener.pause || CountdownTimer.gameOver);
        // The ad request is logged somewhere during losing and quitting, and quitting also
        // unpauses audio.
        string log = Logged(() => Play("enter StuntBox", "tap LostQuit"));
        Assert.True(Application.loadedLevelName == "StartScreen" && !AudioListener.pause);
        Assert.Contains("Interstitial ad asked for", log);
    }
}
