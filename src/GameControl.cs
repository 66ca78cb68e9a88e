/*
 * Runs a start menu. On a left mouse press, a hit on Play shows the loading image and loads
 * LevelSelect, and a hit on Quit closes the application.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
    public GUITexture Quit;
    public GUITexture Play;
    public GUITexture Loading;

    // Use this for initialization
    void Start()
    {
        Play.GetComponent<GUITexture>().enabled = true;
        Quit.GetComponent<GUITexture>().enabled = true;
        Loading.GetComponent<GUITexture>().enabled = false;
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // HitTest checks the screen-space mouse position against the texture as drawn by the
            // main camera.
            if (Play.HitTest(Input.mousePosition, Camera.main))
            {
                Loading.GetComponent<GUITexture>().enabled = true;
                Application.LoadLevel("LevelSelect");
            }
            else if (Quit.HitTest(Input.mousePosition, Camera.main))
            {
                Application.Quit();
            }
        }
    }
}
