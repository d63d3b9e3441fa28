/*
 * Forwards a click on this object to the main menu's info page handler.
 */
using UnityEngine;

public class InfoButtonScript : MonoBehaviour {

	public MainMenuScript mainMenuScript;

	void OnMouseDown() {
		
		mainMenuScript.PressedInfo();
		
	}
}
