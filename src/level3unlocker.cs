/*
 * Once playerWon is true, marks level 3 unlocked every frame, saved and static.
 */
using UnityEngine;

public class level3unlocker : MonoBehaviour {

	void Update () {
	
		if (ScorePoint.playerWon ==true)
			{
			
				PlayerPrefs.SetInt("SavedLevel3", 1);
			
				LevelSelect.canopenlevel3 = true;
			
				LevelSelect.level3unlocked=1;
			}
	}
}
