/*
 * Once playerWon is true, marks level 5 unlocked every frame, saved and static.
 */
using UnityEngine;

public class level5unlocker : MonoBehaviour {

	void Update () {
	
		if (ScorePoint.playerWon ==true)
			{
			
				PlayerPrefs.SetInt("SavedLevel5", 1);
			
				LevelSelect.canopenlevel5 = true;
			
				LevelSelect.level5unlocked=1;
			}
	}
}
