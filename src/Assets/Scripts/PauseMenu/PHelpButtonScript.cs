/*
 * Forwards a click to the pause menu, which opens the help page.
 */
using UnityEngine;

public class PHelpButtonScript : MonoBehaviour {
    public PauseMenuScript pauseMenuScript;
	void OnMouseDown()
    {
        pauseMenuScript.PressedHelp();
    }
}
