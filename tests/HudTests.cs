/*
 * Checks the Level 1 touch HUD by running scripted input steps and asserting on the Hud helper,
 * the car's CarControllerV2, Time, AudioListener and the static GUIControls flags after each step.
 * Because xUnit makes a new instance for every test, the constructor puts each test in a freshly
 * opened Level 1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The touch HUD of Level 1.</summary>
public class HudTests : GameTest
{
    /// <summary>
    /// Every test starts here, in Level 1, after clicking Play and then Level1.
    /// </summary>
    public HudTests() => Play("click Play", "click Level1");

    [Fact]
    public void PauseFreezesAndSuspendsWheelSteeringUntilResume()
    {
        // Wheel steering is switched on before pausing so the test can see pause turn it off and
        // resume turn it back on.
        var car = Hud.Vehicle.GetComponent<CarControllerV2>();
        car.steeringWheelControl = true;
        var timer = Find<Text>("Timer");
        Play("tap Pause");
        // The timer text is taken right after the pause, and it must match again after a
        // one-second wait, so the countdown stands still while timeScale is 0.
        string time = timer.text;
        Assert.True(Time.timeScale == 0 && AudioListener.pause && Hud.ResumeGO.activeSelf);
        Assert.False(Hud.PauseButton.enabled || Hud.OptionsButton.enabled || Hud.ChangeCam.enabled || Hud.ResetPos.enabled);
        Assert.False(car.steeringWheelControl);
        Play("wait 1");
        Assert.Equal(time, timer.text);
        Play("tap Resume");
        Assert.True(Time.timeScale == 1 && !AudioListener.pause && Hud.PauseButton.enabled && car.steeringWheelControl);
    }

    [Fact]
    public void PauseOptionsAndResetExcludeEachOther()
    {
        // The HUD is held from before the taps, because Unity's bool conversion is false once an
        // object is destroyed.
        var hud = Hud;
        // With Options open, Pause and ResetPos are ignored: nothing pauses and the HUD survives.
        // After Options is closed, a paused game then refuses to open Options.
        Play("tap Options", "tap Pause", "tap ResetPos");
        Assert.False(GUIControls.GamePaused);
        Assert.True(hud);
        Play("tap OptionsBack", "tap Pause", "tap Options");
        Assert.False(GUIControls.OptionsOpen || hud.Options.activeSelf);
    }

    [Fact]
    public void ResetReloadsTheLevel()
    {
        // The HUD is held from before the reset, so it reading false shows the reload destroyed
        // it.
        var hud = Hud;
        Play("tap ResetPos");
        Assert.False(hud);
        Assert.Equal("Level 1", Application.loadedLevelName);
    }

    [Fact]
    public void ChangeCamCyclesBackFrontFarBack()
    {
        // The first tap from the starting BackCamera gives FrontCamera, then FarFrontCamera, then
        // BackCamera again. Single also asserts that only one camera exists after each tap.
        foreach (var camera in new[] { "FrontCamera", "FarFrontCamera", "BackCamera" })
        {
            Play("tap ChangeCam");
            Assert.Equal(camera, Object.FindObjectsOfType<Camera>().Single().gameObject.name);
        }
    }

    [Fact]
    public void OptionsChooseSteeringAndGoBack()
    {
        var car = Hud.Vehicle.GetComponent<CarControllerV2>();
        Play("tap Options");
        // Opening Options stops time and hides the speedometer, and OptionsBack restores both and
        // unpauses audio.
        Assert.True(Hud.Options.activeSelf && Time.timeScale == 0 && !Hud.SpeedOMeter.activeSelf);
        Play("tap OptionsWheel");
        Assert.True(car.steeringWheelControl && GUIControls.UsingWheelControls);
        Play("tap OptionsTouch");
        Assert.True(!car.steeringWheelControl && GUIControls.UsingTouchControls);
        Play("tap OptionsBack");
        Assert.True(!Hud.Options.activeSelf && Time.timeScale == 1 && !AudioListener.pause && Hud.SpeedOMeter.activeSelf);
    }
}
