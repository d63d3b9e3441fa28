/*
 * Forwards a click on this object to the main menu's settings toggle.
 */
using UnityEngine;

public class MMSettingsButtonScript : MonoBehaviour {


	public MainMenuScript mainMenuScript;


	void OnMouseDown() {

		mainMenuScript.PressedSettings();
			
	}

}
