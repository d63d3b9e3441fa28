/*
 * Forwards a click to the pause menu's music mute toggle.
 */
using UnityEngine;

public class PMusicButtonScript : MonoBehaviour {
    public PauseMenuScript pauseMenuScript;
	void OnMouseDown()
    {
        pauseMenuScript.PressedMusic();
    }
}
