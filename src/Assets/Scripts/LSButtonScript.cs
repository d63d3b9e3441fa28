/*
 * Forwards a click on its object to the pause menu's level-select handler.
 */
using UnityEngine;

public class LSButtonScript : MonoBehaviour {
    public PauseMenuScript pauseMenuScript;
	void OnMouseDown()
    {
        pauseMenuScript.PressedLevelSelect();
    }
}
