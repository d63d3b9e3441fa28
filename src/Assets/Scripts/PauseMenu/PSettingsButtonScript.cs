/*
 * Clickable object with a pause menu reference; its click handler's body is empty.
 */
using UnityEngine;

public class PSettingsButtonScript : MonoBehaviour {
    public PauseMenuScript pauseMenuScript;
	void OnMouseDown()
    {
    }
}
