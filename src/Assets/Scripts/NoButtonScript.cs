/*
 * Forwards a click to the quit prompt's PressedNo, which dismisses the prompt.
 */
using UnityEngine;

public class NoButtonScript : MonoBehaviour {
    public QuitPromptScript quitPromptScript;

	void OnMouseDown()
    {
        quitPromptScript.PressedNo();
    }
}
