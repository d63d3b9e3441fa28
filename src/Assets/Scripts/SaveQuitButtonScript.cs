/*
 * Forwards a click to the pause menu, which opens the quit prompt.
 */
using UnityEngine;

public class SaveQuitButtonScript : MonoBehaviour {
    public PauseMenuScript pauseMenuScript;

	void OnMouseDown()
    {
        pauseMenuScript.PressedSaveQuit();
    }
}
