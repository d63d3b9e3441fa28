/*
 * Forwards a click to the pause menu's sound mute toggle.
 */
using UnityEngine;

public class PSoundButtonScript : MonoBehaviour {
    public PauseMenuScript pauseMenuScript;
	void OnMouseDown()
    {
        pauseMenuScript.PressedSound();
    }
}
