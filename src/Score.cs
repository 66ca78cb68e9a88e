/*
 * Keeps a static point count, shown each frame in the attached GUIText as score over 12; AddPoint
 * adds one, and LevelSelect resets it to zero.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    static Score instance;
	
    public GUIText scoreText;
	
	public static int score = 0;
	
	public static void AddPoint()
	{
		score ++;
	}
	
	void Start()
	{
		instance = this;
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if(player == null)
		{
			Debug.LogError ("Could not find an object with tag 'Player'.");
		}
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	void Update () {
		guiText.text = score + "/12";	
	
  }
}
