/*
 * Forwards a click on this object to the main menu's About handler.
 */
using UnityEngine;

public class AboutButtonScript : MonoBehaviour {

	public MainMenuScript mainMenuScript;

	void OnMouseDown() {

		mainMenuScript.PressedAbout();

	}
}
