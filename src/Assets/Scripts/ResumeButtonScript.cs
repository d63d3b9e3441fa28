/*
 * Forwards a click to the pause menu, which resumes the game while its buttons are enabled.
 */
using UnityEngine;

public class ResumeButtonScript : MonoBehaviour {
    public PauseMenuScript pauseMenuScript;
	void OnMouseDown()
    {
        pauseMenuScript.PressedResume();
    }
}
