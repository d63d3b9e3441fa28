/*
 * Forwards a click on this object to the main menu's sound toggle.
 */
using UnityEngine;

public class SoundButtonScript : MonoBehaviour {

	public MainMenuScript mainMenuScript;



	void OnMouseDown() {
		
		mainMenuScript.PressedSound();
		
	}
}
