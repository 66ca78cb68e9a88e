// Plays the Unity player's part: holds the build's scene list, builds each scene in code as its scene file would
// hold it (wiring the scripts' serialized fields), and feeds the scripts mouse, touch and trigger input, one command
// a line from standard input. After each command it prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Object = UnityEngine.Object;

public static class Example
{
    /// <summary>The build's scene list, in build order.</summary>
    public static readonly (string name, Action build)[] Scenes =
        new (string, Action)[] { ("StartScreen", StartScreen), ("LevelSelect", LevelSelectScreen) }
            .Concat(Enumerable.Range(1, 10).Select(n => ("Level " + n, (Action)(() => Level(n))))).ToArray();

    static readonly Type[] Unlockers =
    {
        typeof(level2unlocker), typeof(level3unlocker), typeof(Level4unlocker), typeof(level5unlocker), typeof(level6unlocker),
        typeof(level7unlocker), typeof(level8unlocker), typeof(level9unlocker), typeof(level10unlocker),
    };

    public static void Main()
    {
        UnityPlayer.Start(Scenes);
        UnityPlayer.Frame();
        Console.WriteLine(Screen());
        for (string line; !UnityPlayer.quitRequested && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    /// <summary>Plays one command: click NAME, tap NAME, wait SECONDS or enter TAG; returns the screen after it.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault(), argument = words.Length == 2 ? words[1] : null;
        GUITexture element = Object.FindObjectsOfType<GUITexture>().FirstOrDefault(g => g.gameObject.name == argument);
        Vector2 spot = element ? new Vector2(element.pixelInset.x + element.pixelInset.width / 2, element.pixelInset.y + element.pixelInset.height / 2) : default;
        if (command == "click" && element) UnityPlayer.Frame(click: spot);
        else if (command == "tap" && element) UnityPlayer.Frame(touch: spot);
        else if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0)
            for (int frame = 0; frame < Math.Round(seconds / UnityPlayer.FrameTime); frame++) UnityPlayer.Frame();
        else if (command == "enter" && argument != null && GameObject.FindGameObjectWithTag(argument)?.GetComponent<Collider>() is Collider trigger)
        {
            GameObject.FindGameObjectWithTag("Player").SendMessage("OnTriggerEnter", trigger);
            UnityPlayer.Frame();
        }
        else return $"'{line}': unknown command, or nothing of that name or tag on screen";
        if (UnityPlayer.quitRequested) return "the program quits";
        UnityPlayer.Frame();
        return Screen();
    }

    /// <summary>The scene, the visible GUI elements, the texts, the cameras that are on, and what is frozen.</summary>
    public static string Screen()
    {
        var shown = Object.FindObjectsOfType<GUITexture>().Where(g => g.enabled).Select(g => g.gameObject.name);
        var texts = Object.FindObjectsOfType<Behaviour>().Where(b => b.enabled)
            .Select(b => b is GUIText g ? g.text : b is Text t ? t.text : null).Where(text => text != null);
        var cameras = Object.FindObjectsOfType<Camera>().Where(c => c.enabled)
            .Select(c => c.gameObject.name + (c.GetComponent<MonoBehaviour>() is { enabled: false } ? " (not following)" : ""));
        return $"[{Application.loadedLevelName}] shown: {string.Join(", ", shown)}\n  texts: {string.Join(", ", texts.DefaultIfEmpty("none"))}" +
               $"\n  camera: {string.Join(", ", cameras.DefaultIfEmpty("none"))}; time {(Time.timeScale == 0 ? "frozen" : "running")}; audio {(AudioListener.pause ? "paused" : "on")}";
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>A GUI image or button in slot n of a grid of 100-pixel cells.</summary>
    static GUITexture Texture(string name, GameObject parent, int slot)
    {
        var texture = Make(name, parent).AddComponent<GUITexture>();
        texture.pixelInset = new Rect(slot % 8 * 100, slot / 8 * 100, 90, 90);
        return texture;
    }

    /// <summary>Sets a serialized field, private or public, as Unity's scene loading does.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    static void StartScreen()
    {
        var menu = Make("Menu");
        var startScreen = menu.AddComponent<StartScreenScript>();
        var gameControl = menu.AddComponent<GameControl>();
        gameControl.Play = startScreen.PlayButton = Texture("Play", null, 0);
        startScreen.ResetStats = Texture("ResetStats", null, 1);
        gameControl.Quit = Texture("Quit", null, 2);
        gameControl.Loading = Texture("Loading", null, 8);
        startScreen.LoadingScreen = gameControl.Loading.gameObject;
    }

    static void LevelSelectScreen()
    {
        var levelSelect = Make("LevelSelect").AddComponent<LevelSelect>();
        for (int n = 1; n <= 10; n++)
        {
            Set(levelSelect, "Level" + n, Texture("Level" + n, null, n - 1));
            if (n > 1) Set(levelSelect, $"level{n}locked", Texture($"level{n}locked", null, n - 1));
        }
        levelSelect.Loading = Texture("Loading", null, 16);
        levelSelect.Loading.enabled = false;
    }

    static void Level(int n)
    {
        var car = Make("Vehicle", tag: "Player");
        car.AddComponent<CarControllerV2>();
        car.AddComponent<ScorePoint>();
        Make("FinishCheckpoint", tag: "FinishCheckpoint").AddComponent<Collider>();
        Make("StuntBox", tag: "StuntBox").AddComponent<Collider>();
        var score = Make("Score");
        score.AddComponent<Score>().scoreText = score.AddComponent<GUIText>();
        if (n < 10) Make("Unlocker").AddComponent(Unlockers[n - 1]);

        var canvas = Make("Canvas");
        var timeGui = Make("TimeGUI", canvas);
        var timer = Make("Timer", timeGui);
        timer.AddComponent<Text>();
        var speedometer = Texture("SpeedOMeter", canvas, 7).gameObject;
        var controlsGui = Make("ControlsGUI");
        var pauseGui = Make("PauseGUI");
        var countdown = Make("CountdownTimer").AddComponent<CountdownTimer>();
        countdown.ControlsGUI = controlsGui;
        countdown.PauseGUI = pauseGui;
        countdown.TimeGUI = timeGui;
        countdown.SpeedOMeter = speedometer;
        countdown.CountdownTimerGO = timer;

        var hud = Make("GUIControls").AddComponent<GUIControls>();
        hud.PauseGameObject = pauseGui;
        hud.PauseButton = Texture("Pause", pauseGui, 0);
        hud.ResumeGO = Make("ResumeGO", active: false);
        hud.ResumeButton = Texture("Resume", hud.ResumeGO, 0);
        hud.ResetPos = Texture("ResetPos", controlsGui, 1);
        hud.ChangeCam = Texture("ChangeCam", controlsGui, 2);
        hud.OptionsButton = Texture("Options", controlsGui, 3);
        hud.Options = Make("OptionsMenu");
        hud.OptionsWheel = Texture("OptionsWheel", hud.Options, 8);
        hud.OptionsTouch = Texture("OptionsTouch", hud.Options, 9);
        hud.OptionsBack = Texture("OptionsBack", hud.Options, 10);
        hud.YouWonMenu = Make("YouWonMenu", active: false);
        hud.WonContinue = Texture("WonContinue", hud.YouWonMenu, 16);
        hud.WonRestart = Texture("WonRestart", hud.YouWonMenu, 17);
        hud.WonQuit = Texture("WonQuit", hud.YouWonMenu, 18);
        hud.GameOverMenu = Make("GameOverMenu", active: false);
        hud.LostRestart = Texture("LostRestart", hud.GameOverMenu, 19);
        hud.LostQuit = Texture("LostQuit", hud.GameOverMenu, 20);
        hud.Canvas = canvas;
        hud.SpeedOMeter = speedometer;
        hud.CountdownTimerGO = timer;
        hud.Vehicle = car.transform;

        // The chase camera is CarCamera (SmoothFollow) on odd levels and SmoothCamera on even ones.
        hud.usingCameraOne = n % 2 == 1;
        hud.usingCameraTwo = !hud.usingCameraOne;
        hud.BackCamera = Make("BackCamera", tag: "MainCamera");
        hud.BackCamera.AddComponent<Camera>();
        hud.BackCamera.transform.position = new Vector3(0, 5, -10);
        if (hud.usingCameraOne)
        {
            var follow = hud.BackCamera.AddComponent<SmoothFollow>();
            Set(follow, "target", car.transform);
            Set(follow, "rotationDamping", 3f);
            Set(follow, "heightDamping", 2f);
        }
        else hud.BackCamera.AddComponent<SmoothCamera>().target = car.transform;
        hud.FrontCamera = FrontCamera("FrontCamera", car, 3f);
        hud.FarFrontCamera = FrontCamera("FarFrontCamera", car, 10f);

        // A skid mark left behind while drifting, already detached from the car, which stands on the ground.
        var skidTrail = Make("SkidTrail");
        skidTrail.AddComponent<Renderer>();
        var trail = skidTrail.AddComponent<SkidTrail>();
        Set(trail, "persistTime", 10f);
        Set(trail, "fadeDuration", 5f);
        CarController.anyOnGround = true;
    }

    static GameObject FrontCamera(string name, GameObject car, float distance)
    {
        var camera = Make(name);
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 3, distance);
        var follow = camera.AddComponent<SmoothCamera>();
        follow.target = car.transform;
        follow.followBehind = false;
        follow.distance = distance;
        return camera;
    }
}
