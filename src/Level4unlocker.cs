/*
 * Once the level is won, marks level 4 unlocked, both in PlayerPrefs and in LevelSelect's statics.
 */
using UnityEngine;

public class Level4unlocker : MonoBehaviour
{
	void Update () {
	
		if (ScorePoint.playerWon == true){
			PlayerPrefs.SetInt("SavedLevel4",1);
			LevelSelect.canopenlevel4 = true;
			LevelSelect.level4unlocked =1;
			
		}
	}
}
