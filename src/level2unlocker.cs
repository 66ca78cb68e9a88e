/*
 * Once playerWon is true, marks level 2 unlocked every frame, saved and static.
 */
using UnityEngine;

public class level2unlocker : MonoBehaviour {

	void Update () {
	
		if (ScorePoint.playerWon ==true)
			{
			
				PlayerPrefs.SetInt("SavedLevel2", 1);
			
				LevelSelect.canopenlevel2 = true;
			
				LevelSelect.level2unlocked=1;
			}
	}
}
