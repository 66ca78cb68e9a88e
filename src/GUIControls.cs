/*
 * Runs the in-level touch HUD. Each frame it copies the static camera flags onto the three camera
 * objects, then checks every touch that began this frame against each button texture to pause,
 * resume, reload, cycle cameras, open or close options, choose steering mode, or act on the win
 * and game-over menus. Pause and options freeze play through Time.timeScale and
 * AudioListener.pause. Most state sits in statics shared with CountdownTimer (gameOver,
 * showgomenu) and ScorePoint (playerWon). After the touch loop, a win or a time-out shows the
 * matching menu, sets showgomenu so CountdownTimer hides the HUD, and turns off a follow script on
 * BackCamera.
 */
using UnityEngine;
using CarCamera = UnityStandardAssets.Utility.SmoothFollow;

public class GUIControls : MonoBehaviour
{
    /// <summary>
    /// Set on pause and cleared on resume; it gates Resume and keeps Options from opening while
    /// paused.
    /// </summary>
    public static bool GamePaused;
    public static bool PausePositionMoved;
    public GUITexture PauseButton;
    public GUITexture ResumeButton;
    public GameObject ResumeGO;
    public GUITexture ResetPos;
    public GUITexture ChangeCam;
    public GUITexture OptionsButton;
    public GUITexture OptionsWheel;
    public GUITexture OptionsTouch;
    public GUITexture OptionsBack;
    /// <summary>
    /// The Change Camera button moves the single true flag back to front, front to far, and far to
    /// back, and Update copies these flags to the camera objects. Because they are static, the
    /// choice carries over a scene reload.
    /// </summary>
    public static bool usingFrontCam;
    public static bool usingBackCam = true;
    public static bool usingFarCamera;
    public GameObject BackCamera;
    public GameObject FrontCamera;
    public GameObject FarFrontCamera;
    public GameObject PauseGameObject;
    public GameObject Options;
    public GameObject SpeedOMeter;
    /// <summary>
    /// Inspector choice of which follow script on BackCamera is turned off when the level ends: one
    /// selects SmoothFollow, two selects SmoothCamera.
    /// </summary>
    public bool usingCameraOne;
    public bool usingCameraTwo;
    public Transform Vehicle;
    public GameObject YouWonMenu;
    public GameObject GameOverMenu;
    public GameObject CountdownTimerGO;
    /// <summary>
    /// True while the options panel is up; it blocks Pause and enables the Wheel, Touch and Back
    /// buttons.
    /// </summary>
    public static bool OptionsOpen;
    public static bool GameRestarted;
    public static bool UsingWheelControls;
    public static bool UsingTouchControls;
    /// <summary>
    /// Remembers that pausing switched off wheel steering, so Resume can switch it back on.
    /// </summary>
    public static bool ResumeWheelControls;
    public GameObject Canvas;
    public GUITexture WonContinue;
    public GUITexture WonRestart;
    public GUITexture WonQuit;
    public GUITexture LostRestart;
    public GUITexture LostQuit;

    // Use this for initialization
    void Start()
    {
        // Time.timeScale and these statics persist across scene loads, so each level start
        // restores running time and clears the win and game-over flags.
        Time.timeScale = 1f;
        // Start shows only the back camera, but Update reapplies the static camera flags on the
        // first frame, so a camera picked before a reload is kept.
        FrontCamera.SetActive(false);
        BackCamera.SetActive(true);
        Options.SetActive(false);
        Canvas.SetActive(true);
        UsingTouchControls = true;
        SpeedOMeter.SetActive(true);
        CountdownTimer.gameOver = false;
        ScorePoint.playerWon = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (usingFrontCam == true)
        {
            FrontCamera.SetActive(true);

        }
        if (usingFrontCam == false)
        {
            FrontCamera.SetActive(false);
        }
        if (usingBackCam == true)
        {
            BackCamera.SetActive(true);
        }
        if (usingBackCam == false)
        {
            BackCamera.SetActive(false);
        }
        if (usingFarCamera == true)
        {
            FarFrontCamera.SetActive(true);
        }
        if (usingFarCamera == false)
        {
            FarFrontCamera.SetActive(false);
        }

        // Each touch is checked against every button. Only touches in their Began phase act, so a
        // finger held down triggers a button once.
        int i = 0;
        int j = Input.touchCount;
        while (i < j)
        {
            // Set when this touch pauses the game, so the same touch is not then taken as a Resume
            // press in this pass now that GamePaused is true.
            bool pauseHandled = false;
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (PauseButton.HitTest(Input.GetTouch(i).position))
                {
                    // Pause is refused while options are open or once the level is won or lost.
                    if (OptionsOpen == false)
                    {
                        if (CountdownTimer.gameOver == false)
                        {
                            if (ScorePoint.playerWon == false)
                            {

                                ResumeGO.SetActive(true);
                                Canvas.SetActive(false);
                                // Wheel steering is switched off for the pause and flagged in
                                // ResumeWheelControls so Resume restores it; touch steering is
                                // left as it is.
                                if (Vehicle.GetComponent<CarControllerV2>().steeringWheelControl == true)
                                {
                                    Vehicle.GetComponent<CarControllerV2>().steeringWheelControl = false;
                                    ResumeWheelControls = true;

                                }

                                else if (GUIControls.UsingTouchControls == true)
                                {
                                    GUIControls.UsingTouchControls = true;

                                }
                                PauseButton.enabled = false;
                                OptionsButton.enabled = false;
                                ChangeCam.enabled = false;
                                ResetPos.enabled = false;
                                // A timeScale of 0 zeroes Time.deltaTime, which stops the
                                // CountdownTimer count, and it halts FixedUpdate, so
                                // CountdownTimer cannot put timeScale back to 1 until Resume.
                                Time.timeScale = 0f;
                                GamePaused = true;
                                AudioListener.pause = true;
                                GamePaused = true;
                                pauseHandled = true;
                            }
                        }
                    }
                }
            }
            if (!pauseHandled && Input.GetTouch(i).phase == TouchPhase.Began)
            {
                // Resume acts only while paused and before the level ends; it reverses each step
                // of the pause above.
                if (ResumeButton.HitTest(Input.GetTouch(i).position))
                {
                    if (GUIControls.GamePaused == true)
                    {
                        if (CountdownTimer.gameOver == false)
                        {
                            if (ScorePoint.playerWon == false)
                            {

                                ResumeGO.SetActive(false);
                                Canvas.SetActive(true);
                                if (ResumeWheelControls == true)
                                {
                                    Vehicle.GetComponent<CarControllerV2>().steeringWheelControl = true;
                                    ResumeWheelControls = false;

                                }
                                else if (GUIControls.UsingTouchControls == true)
                                {
                                    GUIControls.UsingTouchControls = true;

                                }
                                PauseButton.enabled = true;
                                OptionsButton.enabled = true;
                                ChangeCam.enabled = true;
                                ResetPos.enabled = true;
                                AudioListener.pause = false;
                                Time.timeScale = 1f;
                                GamePaused = false;
                            }
                        }
                    }
                }
            }
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (ResetPos.HitTest(Input.GetTouch(i).position))
                {
                    // timeScale is 1 only when neither pause nor options is active, so reset works
                    // only during live play; it reloads the current scene from its start.
                    if (Time.timeScale == 1f)
                    {
                        if (CountdownTimer.gameOver == false)
                        {
                            if (ScorePoint.playerWon == false)
                            {


                                Application.LoadLevel(Application.loadedLevel);
                            }
                        }
                    }
                }
            }
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (ChangeCam.HitTest(Input.GetTouch(i).position))
                {
                    if (CountdownTimer.gameOver == false)
                    {
                        if (ScorePoint.playerWon == false)
                        {

                            // The first true flag decides the next camera, so only one branch runs
                            // per tap.
                            if (usingBackCam == true)
                            {
                                usingFrontCam = true;
                                usingBackCam = false;
                                usingFarCamera = false;
                            }
                            else if (usingFrontCam == true)
                            {
                                usingBackCam = false;
                                usingFrontCam = false;
                                usingFarCamera = true;
                            }
                            else if (usingFarCamera == true)
                            {


                                usingFarCamera = false;
                                usingFrontCam = false;
                                usingBackCam = true;
                            }
                        }
                    }

                }
            }

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (OptionsButton.HitTest(Input.GetTouch(i).position))
                {
                    if (CountdownTimer.gameOver == false)
                    {
                        if (ScorePoint.playerWon == false)
                        {

                            // Options cannot open while paused; like pause, opening them freezes
                            // time and audio, and it also hides the speedometer.
                            if (GamePaused == false)
                            {
                                Options.SetActive(true);
                                OptionsOpen = true;
                                AudioListener.pause = true;
                                Time.timeScale = 0f;
                                OptionsOpen = true;
                                SpeedOMeter.SetActive(false);
                            }
                        }
                    }
                }
            }
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {

                if (OptionsWheel.HitTest(Input.GetTouch(i).position))
                {
                    if (OptionsOpen == true)
                    {
                        if (CountdownTimer.gameOver == false)
                        {
                            if (ScorePoint.playerWon == false)
                            {

                                // Wheel and touch steering exclude each other: choosing one clears
                                // the other's flags and sets steeringWheelControl to match. Time
                                // and audio stay frozen because the panel is still open.
                                Vehicle.GetComponent<CarControllerV2>().steeringWheelControl = true;
                                UsingTouchControls = false;
                                UsingWheelControls = true;
                                Time.timeScale = 0f;
                                AudioListener.pause = true;
                            }
                        }
                    }
                }

            }
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {

                if (OptionsTouch.HitTest(Input.GetTouch(i).position))
                {
                    if (OptionsOpen == true)
                    {
                        if (CountdownTimer.gameOver == false)
                        {
                            if (ScorePoint.playerWon == false)
                            {

                                Vehicle.GetComponent<CarControllerV2>().steeringWheelControl = false;
                                UsingTouchControls = true;
                                UsingWheelControls = false;
                                Time.timeScale = 0f;
                                AudioListener.pause = true;
                            }
                        }
                    }
                }
            }

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (OptionsBack.HitTest(Input.GetTouch(i).position))
                {
                    if (OptionsOpen == true)
                    {
                        if (CountdownTimer.gameOver == false)
                        {
                            if (ScorePoint.playerWon == false)
                            {
                                // Back closes options and restores time, audio and the
                                // speedometer.
                                AudioListener.pause = false;
                                Options.SetActive(false);
                                OptionsOpen = false;
								Time.timeScale = 1f;

                                SpeedOMeter.SetActive(true);
                            }
                        }
                    }
                }
            }
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {

                if (WonContinue.HitTest(Input.GetTouch(i).position))
                {
                   
				
                        // Continue acts only after a win and loads the next numbered scene, e.g.
                        // Level 3 loads Level 4. Level 10 has no entry here, so tapping Continue
                        // there loads nothing and only disables the button.
                        if (ScorePoint.playerWon == true)
                        {




                            if (Application.loadedLevelName == "Level 1")
                            {
                                Application.LoadLevel("Level 2");
                            }

                            if (Application.loadedLevelName == "Level 2")
                            {
                                Application.LoadLevel("Level 3");
                            }

                            if (Application.loadedLevelName == "Level 3")
                            {
                                Application.LoadLevel("Level 4");
                            }

                            if (Application.loadedLevelName == "Level 4")
                            {
                                Application.LoadLevel("Level 5");
                            }

                            if (Application.loadedLevelName == "Level 5")
                            {
                                Application.LoadLevel("Level 6");
                            }

                            if (Application.loadedLevelName == "Level 6")
                            {
                                Application.LoadLevel("Level 7");
                            }

                            if (Application.loadedLevelName == "Level 7")
                            {
                                Application.LoadLevel("Level 8");
                            }

                            if (Application.loadedLevelName == "Level 8")
                            {
                                Application.LoadLevel("Level 9");
                            }

                            if (Application.loadedLevelName == "Level 9")
                            {
                                Application.LoadLevel("Level 10");
                            }







                            WonContinue.gameObject.GetComponent<GUITexture>().enabled = false;
                        }
                    
				}
                

            }

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {

                if (WonRestart.HitTest(Input.GetTouch(i).position))
                {
                    if (ScorePoint.playerWon == true)
                    {


                        // Restarting after a win reloads the scene and zeroes Score.score, which
                        // as a static would otherwise carry into the new run.
                        Application.LoadLevel(Application.loadedLevel);
                        Score.score = 0;

                        WonRestart.gameObject.GetComponent<GUITexture>().enabled = false;


                    }
                }

            }

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {

                if (WonQuit.HitTest(Input.GetTouch(i).position))
                {
                    if (ScorePoint.playerWon == true)
                    {


                        Application.LoadLevel("StartScreen");
                        WonQuit.gameObject.GetComponent<GUITexture>().enabled = false;


                    }
                }

            }

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {

                if (LostQuit.HitTest(Input.GetTouch(i).position))
                {
                    if (CountdownTimer.gameOver == true)
                    {


                        // Quitting after a loss returns to StartScreen, lifts the audio pause the
                        // game-over block set, and shows an interstitial ad through
                        // AdmobVNTIS_Interstitial.
                        Application.LoadLevel("StartScreen");
                        // Cleared so the game-over block below stops pausing audio this frame.
                        CountdownTimer.gameOver = false;
                        AudioListener.pause = false;
                        LostQuit.gameObject.GetComponent<GUITexture>().enabled = false;
                        AdmobVNTIS_Interstitial._showInterstitialImmediately();
                    }
                }

            }

            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {

                if (LostRestart.HitTest(Input.GetTouch(i).position))
                {
                    if (CountdownTimer.gameOver == true)
                    {

                        // Restarting after a loss reloads the scene, zeroes the static score and
                        // lifts the audio pause; gameOver itself is cleared by the Start methods
                        // of both scripts in the reloaded scene.
                        Application.LoadLevel(Application.loadedLevel);
                        Score.score = 0;
                        AudioListener.pause = false;
                        LostRestart.gameObject.GetComponent<GUITexture>().enabled = false;


                    }
                }

            }



            i++;
        }
        // These checks run every frame after touch handling. The menu is shown, showgomenu makes
        // CountdownTimer hide the HUD on its next FixedUpdate, and the chosen follow script on
        // BackCamera is disabled.
        if (ScorePoint.playerWon == true)
        {
            YouWonMenu.SetActive(true);
            CountdownTimer.showgomenu = true;
            if (usingCameraOne == true)
            {
                BackCamera.GetComponent<CarCamera>().enabled = false;
            }
            if (usingCameraTwo == true)
            {
                BackCamera.GetComponent<SmoothCamera>().enabled = false;
            }

        }
        if (CountdownTimer.gameOver == true)
        {
            GameOverMenu.SetActive(true);
            // Unlike a win, a loss keeps audio paused, reasserting it every frame while gameOver
            // holds.
            AudioListener.pause = true;
            CountdownTimer.showgomenu = true;
            if (usingCameraOne == true)
            {
                BackCamera.GetComponent<CarCamera>().enabled = false;
            }
            if (usingCameraTwo == true)
            {
                BackCamera.GetComponent<SmoothCamera>().enabled = false;
            }


        }
    }
}
