/*
 * Once playerWon is true, marks level 9 unlocked every frame, saved and static.
 */
using UnityEngine;

public class level9unlocker : MonoBehaviour {

	void Update () {
	
		if (ScorePoint.playerWon ==true)
			{
			
				PlayerPrefs.SetInt("SavedLevel9", 1);
			
				LevelSelect.canopenlevel9 = true;
			
				LevelSelect.level9unlocked=1;
			}
	}
}
