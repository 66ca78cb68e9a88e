/*
 * Once playerWon is true, marks level 7 unlocked every frame, saved and static.
 */
using UnityEngine;

public class level7unlocker : MonoBehaviour {

	void Update () {
	
		if (ScorePoint.playerWon ==true)
			{
			
				PlayerPrefs.SetInt("SavedLevel7", 1);
			
				LevelSelect.canopenlevel7 = true;
			
				LevelSelect.level7unlocked=1;
			}
	}
}
