/*
 * Drives the start screen and level select, and checks the loading indicator, quitting, and
 * progress kept in PlayerPrefs under keys of the form SavedLevelN. Two tests call
 * UnityPlayer.Start with Example.Scenes after changing saved state, so what they assert must come
 * from PlayerPrefs. They do not come from objects that live on from the earlier run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest
{
    [Fact]
    public void PlayShowsLoadingAndOpensLevelSelect()
    {
        // Single also asserts that there is exactly one GameControl.
        var loading = Object.FindObjectsOfType<GameControl>().Single().Loading;
        Assert.False(loading.enabled || loading.gameObject.activeSelf);
        Play("click Play");
        Assert.True(loading.enabled && loading.gameObject.activeSelf);
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void ResetStatsForgetsSavedProgress()
    {
        // PlayerPrefs.GetInt falls back to 0, so the assertion holds whether ResetStats deletes
        // the key or zeroes it.
        PlayerPrefs.SetInt("SavedLevel2", 1);
        Play("click ResetStats");
        Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel2"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Play("click Quit");
        Assert.True(UnityPlayer.quitRequested);
    }

    [Fact]
    public void LevelSelectLocksWhatIsNotSaved()
    {
        // Only level 3 is saved, so level 2 stays locked while level 3 opens, which shows each
        // lock reads its own key.
        PlayerPrefs.SetInt("SavedLevel3", 1);
        Play("click Play");
        Assert.True(Find<GUITexture>("level2locked").enabled);
        Assert.False(Find<GUITexture>("level3locked").enabled);
    }

    [Fact]
    public void LevelOneOpensWithLoadingAndAClearScore()
    {
        // A nonzero score is set first, so reading 0 afterwards shows that opening the level
        // cleared it.
        Score.score = 5;
        Play("click Play");
        var loading = Find<GUITexture>("Loading");
        Play("click Level1");
        Assert.Equal("Level 1", Application.loadedLevelName);
        Assert.True(loading.enabled);
        Assert.Equal(0, Score.score);
    }

    [Fact]
    public void LevelTenOpensOnlyOnceUnlockedAndHasNoNextLevel()
    {
        // Clicking a locked Level10 leaves the scene at LevelSelect.
        Play("click Play", "click Level10");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        PlayerPrefs.SetInt("SavedLevel10", 1);
        UnityPlayer.Start(Example.Scenes);
        Play("click Play", "click Level10");
        Assert.Equal("Level 10", Application.loadedLevelName);

        var hud = Hud;
        // After winning the last level, WonContinue neither loads anything nor destroys the HUD,
        // and the button is disabled.
        Play("enter FinishCheckpoint", "tap WonContinue");
        Assert.True(hud);
        Assert.False(hud.WonContinue.enabled);
    }

    [Fact]
    public void WinningUnlocksTheNextLevelAcrossARestart()
    {
        Play("click Play", "click Level1", "enter FinishCheckpoint");
        // The static unlock flag is zeroed before the restart, so only the saved progress can
        // unlock level 2.
        LevelSelect.level2unlocked = 0;
        UnityPlayer.Start(Example.Scenes);
        Play("click Play");
        Assert.False(Find<GUITexture>("level2locked").enabled);
        Play("click Level2");
        Assert.Equal("Level 2", Application.loadedLevelName);
    }
}
