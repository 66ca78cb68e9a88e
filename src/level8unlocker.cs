/*
 * Once playerWon is true, marks level 8 unlocked every frame, saved and static.
 */
using UnityEngine;

public class level8unlocker : MonoBehaviour {

	void Update () {
	
		if (ScorePoint.playerWon ==true)
			{
			
				PlayerPrefs.SetInt("SavedLevel8", 1);
			
				LevelSelect.canopenlevel8 = true;
			
				LevelSelect.level8unlocked=1;
			}
	}
}
