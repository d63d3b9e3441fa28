/*
 * Forwards a click to the quit prompt, which saves and then quits.
 */
using UnityEngine;

public class YesButtonScript : MonoBehaviour {
    public QuitPromptScript quitPromptScript;
	void OnMouseDown()
    {
        quitPromptScript.PressedYes();
    }
}
