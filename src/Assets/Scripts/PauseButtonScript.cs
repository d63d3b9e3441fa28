/*
 * Forwards a click on its object to the HUD's pause handler.
 */
using UnityEngine;

public class PauseButtonScript : MonoBehaviour {
    public HUDScript hudScript;

	void OnMouseDown()
    {
        hudScript.PressedPause();
    }
}
