/*
 * Exercises single scripts in isolation: Score's text and its error without a player, how
 * SmoothCamera and SmoothFollow place the chase camera, and how a skid trail fades and is
 * destroyed. UnityPlayer.Frame runs one frame where a test needs an effect to show without
 * waiting.
 */
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>The score, the chase cameras and the skid trail.</summary>
public class ScriptTests : GameTest
{
    [Fact]
    public void ScoreShowsPointsOutOfTwelve()
    {
        Play("click Play", "click Level1");
        Score.AddPoint();
        Score.AddPoint();
        // One frame lets Score redraw its text after the two AddPoint calls.
        UnityPlayer.Frame();
        Assert.Equal("2/12", Find<GUIText>("Score").text);
    }

    [Fact]
    public void ScoreLogsAnErrorWithoutAPlayer()
    {
        // No level is loaded, so there is no object tagged Player, and Score's first frame logs
        // Unity's tag lookup error.
        var score = new GameObject("Score");
        score.AddComponent<GUIText>();
        score.AddComponent<Score>();
        Assert.Contains("Could not find an object with tag 'Player'", Logged(() => UnityPlayer.Frame()));
    }

    [Fact]
    public void SmoothCameraFollowsBehindOrSticksToTheCar()
    {
        // Level 2 is saved as unlocked so that it can be clicked, and its chase camera is the
        // SmoothCamera.
        PlayerPrefs.SetInt("SavedLevel2", 1);
        Play("click Play", "click Level2");
        Transform car = Hud.Vehicle, camera = Hud.BackCamera.transform;
        car.position = new Vector3(0, 0, 50);
        Play("wait 3");
        // With the car at z 50, the camera settles about 3 behind and 3 above it. Looking down
        // that slope gives a forward z near cos 45° ≈ 0.707.
        Assert.InRange(camera.position.z, 46.9f, 47.1f);
        Assert.InRange(camera.position.y, 2.9f, 3.1f);
        Assert.InRange((camera.rotation * Vector3.forward).z, 0.7f, 0.72f);

        // With stickToTarget set, one frame is enough for the camera to copy the car's position
        // and rotation exactly.
        camera.GetComponent<SmoothCamera>().stickToTarget = true;
        car.rotation = Quaternion.Euler(0, 90, 0);
        UnityPlayer.Frame();
        Assert.Equal(car.position, camera.position);
        Assert.Equal(car.rotation, camera.rotation);
    }

    [Fact]
    public void SmoothFollowKeepsDistanceAndHeightAndStaysWithoutATarget()
    {
        Play("click Play", "click Level1");
        Transform car = Hud.Vehicle, camera = Hud.BackCamera.transform;
        car.position = new Vector3(0, 0, 50);
        // Yawing the car 90° makes it face +x, so the camera settles 10 behind it at x −10 and 5
        // above it, at the car's z of 50.
        car.rotation = Quaternion.Euler(0, 90, 0);
        Play("wait 5");
        Assert.InRange(camera.position.x, -10.1f, -9.9f);
        Assert.InRange(camera.position.y, 4.9f, 5.1f);
        Assert.InRange(camera.position.z, 49.9f, 50.1f);

        // The private target field is cleared by reflection, after which moving the car leaves the
        // camera where it was.
        typeof(SmoothFollow).GetField("target", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(camera.GetComponent<SmoothFollow>(), null);
        var position = camera.position;
        car.position = Vector3.up;
        Play("wait 1");
        Assert.Equal(position, camera.position);
    }

    [Fact]
    public void DetachedSkidTrailFadesThenIsDestroyed()
    {
        Play("click Play", "click Level1");
        var trail = Find<Renderer>("SkidTrail");
        // The trail's alpha is about 0.5 at 13.5 s, and the object is destroyed 3 s later.
        Play("wait 13.5");
        Assert.InRange(trail.material.color.a, 0.4f, 0.6f);
        Play("wait 3");
        Assert.False(trail.gameObject);
    }

    [Fact]
    public void SkidTrailWithNoCarOnTheGroundIsDestroyedWithoutFading()
    {
        Play("click Play", "click Level1");
        // With no car on the ground, the trail is destroyed within 1.1 s and its alpha is still 1,
        // so it never faded.
        CarController.anyOnGround = false;
        var trail = Find<Renderer>("SkidTrail");
        Play("wait 1.1");
        Assert.False(trail.gameObject);
        Assert.Equal(1f, trail.material.color.a);
    }
}
