/*
 * Forwards a click on its object to the pause menu's main-menu handler.
 */
using UnityEngine;

public class MMButtonScript : MonoBehaviour {
    public PauseMenuScript pauseMenuScript;
	void OnMouseDown()
    {
        pauseMenuScript.PressedMainMenu();
    }
}
