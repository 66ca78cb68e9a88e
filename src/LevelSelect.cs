/*
 * Runs the level-select screen. Start copies each level's saved unlock flag from PlayerPrefs into
 * static ints, and Update turns those ints into lock overlays and canopen flags every frame. A
 * left click on a level texture loads that level's scene, enables the loading texture and resets
 * Score.score to zero. Levels 2 to 10 respond only when their canopen flag is true, while Level 1
 * has no lock. The unlocker scripts write the same PlayerPrefs keys and statics, so an unlock
 * survives scene loads and restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {
	
	/// <summary>
	/// Clickable level textures; each click is tested against them with HitTest from the main
	/// camera's view.
	/// </summary>
	public GUITexture Level1;
	public GUITexture Level2;
	public GUITexture Level3; 
	public GUITexture Level4; 
	public GUITexture Level5;
	public GUITexture Level6; 
	public GUITexture Level7;
	public GUITexture Level8; 
	public GUITexture Level9;
	public GUITexture Level10; 
	
	/// <summary>
	/// Enabled right after a level load is requested.
	/// </summary>
	public GUITexture Loading;
	
	/// <summary>
	/// Lock overlays drawn over levels 2 to 10; Update hides one when its level's int is 1 and
	/// shows it when 0.
	/// </summary>
	public GUITexture level2locked;
	public GUITexture level3locked;
	public GUITexture level4locked;
	public GUITexture level5locked;
	public GUITexture level6locked;
	public GUITexture level7locked;
	public GUITexture level8locked;
	public GUITexture level9locked;
	public GUITexture level10locked;
	
	/// <summary>
	/// Unlock state per level, 1 meaning unlocked and 0 locked. They are static so the unlocker
	/// scripts can set them from a play scene. A value other than 0 or 1 matches neither branch in
	/// Update, so the overlay and canopen flag keep their last state.
	/// </summary>
	public static int level2unlocked = 0;
	public static int level3unlocked = 0;
	public static int level4unlocked = 0;
	public static int level5unlocked = 0;
	public static int level6unlocked = 0;
	public static int level7unlocked = 0;
	public static int level8unlocked = 0;
	public static int level9unlocked = 0;
	public static int level10unlocked = 0;
	
	/// <summary>
	/// Set in Update from the matching unlocked int and checked before a click may load that level;
	/// unlocker scripts also set them directly.
	/// </summary>
	public static bool canopenlevel2 = false;
	public static bool canopenlevel3 = false;
	public static bool canopenlevel4 = false;
	public static bool canopenlevel5 = false;
	public static bool canopenlevel6 = false;
	public static bool canopenlevel7 = false;
	public static bool canopenlevel8 = false;
	public static bool canopenlevel9 = false;
	public static bool canopenlevel10 = false;
	
void Start() {
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save, or one cleared by the
		// start screen, starts with levels 2 to 10 locked.
		level2unlocked = PlayerPrefs.GetInt ("SavedLevel2");
		level3unlocked= PlayerPrefs.GetInt("SavedLevel3");
		level4unlocked= PlayerPrefs.GetInt("SavedLevel4");
		level5unlocked= PlayerPrefs.GetInt("SavedLevel5");
		level6unlocked= PlayerPrefs.GetInt("SavedLevel6");
		level7unlocked= PlayerPrefs.GetInt("SavedLevel7");
		level8unlocked= PlayerPrefs.GetInt("SavedLevel8");
		level9unlocked= PlayerPrefs.GetInt("SavedLevel9");
		level10unlocked= PlayerPrefs.GetInt("SavedLevel10");
}
	
	void Update ()
	{
	// Each level is tested by its own if, not else-if, so every texture the click hits is checked.
	if (Input.GetMouseButtonDown(0)) {
			if (Level1.HitTest(Input.mousePosition, Camera.main)) {
			
				Application.LoadLevel("Level 1"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				// Cleared so the chosen level's count starts from zero.
				Score.score = 0;
			}
			
			// Needs both a hit and permission: on a fresh save SavedLevel2 is 0, canopenlevel2
			// stays false and the click does nothing.
			if ((Level2.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel2 == true)) {
			
				Application.LoadLevel("Level 2"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}
			
			if ((Level3.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel3 == true)) {
			
				Application.LoadLevel("Level 3"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}
				
			if ((Level4.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel4 == true)) {
			
				Application.LoadLevel("Level 4"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}
			
			if ((Level5.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel5 == true)) {
			
				Application.LoadLevel("Level 5"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}
			
			if ((Level6.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel6 == true)) {
			
				Application.LoadLevel("Level 6"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}
			
			if ((Level7.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel7 == true)) {
			
				Application.LoadLevel("Level 7"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}
			
			if ((Level8.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel8 == true)) {
			
				Application.LoadLevel("Level 8"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}
			
			if ((Level9.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel9 == true)) {
			
				Application.LoadLevel("Level 9"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}
			
			if ((Level10.HitTest(Input.mousePosition, Camera.main)) && (canopenlevel10 == true)) {
			
				Application.LoadLevel("Level 10"); 
				Loading.GetComponent<GUITexture>().enabled = true;
				Score.score = 0;
			}			
	
		}
		
		
		
	// Runs every frame after click handling, so a change made here affects clicks from the next
	// frame on. Example: SavedLevel3 = 1 gives level3unlocked 1, which hides level3locked and sets
	// canopenlevel3 true.
	if (level2unlocked == 1) {
		level2locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel2 = true;
		} else if (level2unlocked == 0)						
		{
		level2locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel2 = false;
		}
		
	if (level3unlocked == 1) {
		level3locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel3 = true;
		} else if (level3unlocked == 0)						
		{
		level3locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel3 = false;
		}
		
	if (level4unlocked == 1) {
		level4locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel4 = true;
		} else if (level4unlocked == 0)						
		{
		level4locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel4 = false;
		}
		
	if (level5unlocked == 1) {
		level5locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel5 = true;
		} else if (level5unlocked == 0)						
		{
		level5locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel5 = false;
		}
		
	if (level6unlocked == 1) {
		level6locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel6 = true;
		} else if (level6unlocked == 0)						
		{
		level6locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel6 = false;
		}
	
	if (level7unlocked == 1) {
		level7locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel7 = true;
		} else if (level7unlocked == 0)						
		{
		level7locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel7 = false;
		} 
		
	if (level8unlocked == 1) {
		level8locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel8 = true;
		} else if (level8unlocked == 0)						
		{
		level8locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel8 = false;
		} 
		
	if (level9unlocked == 1) {
		level9locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel9 = true;
		} else if (level9unlocked == 0)						
		{
		level9locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel9 = false;
		} 
		

	if (level9unlocked == 1) {
		level9locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel9 = true;
		} else if (level9unlocked == 0)						
		{
		level9locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel9 = false;
		} 
		
	if (level10unlocked == 1) {
		level10locked.GetComponent<GUITexture>().enabled = false;
		canopenlevel10 = true;
		} else if (level10unlocked == 0)						
		{
		level10locked.GetComponent<GUITexture>().enabled = true;
		canopenlevel10 = false;
		} 
}
}
