/*
 * Forwards a click on this object to the main menu's music toggle.
 */
using UnityEngine;

public class MusicButtonScript : MonoBehaviour {

	public MainMenuScript mainMenuScript;
	
	void OnMouseDown() {
		
		mainMenuScript.PressedMusic();
		
	}
}
