/*
 * Forwards a click on this object to the main menu's help toggle.
 */
using UnityEngine;

public class HelpButtonScript : MonoBehaviour {

	public MainMenuScript mainMenuScript;
	
	void OnMouseDown() {

		mainMenuScript.PressedHelp();
		
	}
	
}
