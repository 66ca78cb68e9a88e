/*
 * Hides the loading screen on start. A left click on PlayButton loads LevelSelect, and one on
 * ResetStats clears all PlayerPrefs, which relocks levels 2 to 10.
 */
using UnityEngine;

public class StartScreenScript : MonoBehaviour {

 public GUITexture PlayButton;
 public GUITexture ResetStats;
	public GameObject LoadingScreen;
	// Use this for initialization
	void Start () {
	LoadingScreen.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonDown(0)) {
			if (PlayButton.HitTest(Input.mousePosition, Camera.main)) {
			
				Application.LoadLevel("LevelSelect"); 
			LoadingScreen.SetActive(true);
			
			}
			
			
			if (ResetStats.HitTest(Input.mousePosition, Camera.main)) {
			
				PlayerPrefs.DeleteAll();

				}

		}
	
	}
}
