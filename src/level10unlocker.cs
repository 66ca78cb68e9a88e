/*
 * Each frame after a win, saves level 10 as unlocked in PlayerPrefs and LevelSelect.
 */
using UnityEngine;

public class level10unlocker : MonoBehaviour {

	void Update () {
	
		if (ScorePoint.playerWon ==true)
			{
			
				PlayerPrefs.SetInt("SavedLevel10", 1);
			
				LevelSelect.canopenlevel10 = true;
			
				LevelSelect.level10unlocked=1;
			}
	}
}
