/*
 * Counts the level's time limit down by frame time and shows it with one decimal, e.g. 12.34
 * prints "12.3s". At zero it raises the static gameOver and showgomenu flags, and FixedUpdate
 * shows or hides the HUD objects from showgomenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountdownTimer : MonoBehaviour
{
    public static bool showgomenu;

	public GameObject ControlsGUI;
	public GameObject PauseGUI;
	public GameObject TimeGUI;
	public GameObject SpeedOMeter;
	public GameObject CountdownTimerGO;
	public float timeLeft = 180f;
	public static bool gameOver;

	private void Start()
	{
		gameOver = false;
		showgomenu = false;
		AudioListener.pause = false;
	}

	private void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			gameOver = true;
			showgomenu = true;
		}
		this.CountdownTimerGO.GetComponent<Text>().text = this.timeLeft.ToString("f1") + "s";
	}

	private void FixedUpdate()
	{
		if (showgomenu)
		{
			ControlsGUI.SetActive(false);
			PauseGUI.SetActive(false);
			TimeGUI.SetActive(false);
            		SpeedOMeter.SetActive (false);
		}
		else
		{
			ControlsGUI.SetActive(true);
			PauseGUI.SetActive(true);
			TimeGUI.SetActive(true);
			SpeedOMeter.SetActive(true);
			// FixedUpdate is not called while timeScale is 0, so this does not undo a pause.
			Time.timeScale = 1f;
		}
	}
}
