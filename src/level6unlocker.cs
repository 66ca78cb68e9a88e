/*
 * Once playerWon is true, marks level 6 unlocked every frame, saved and static.
 */
using UnityEngine;

public class level6unlocker : MonoBehaviour {

	void Update () {
	
		if (ScorePoint.playerWon ==true)
			{
			
				PlayerPrefs.SetInt("SavedLevel6", 1);
			
				LevelSelect.canopenlevel6 = true;
			
				LevelSelect.level6unlocked=1;
			}
	}
}
