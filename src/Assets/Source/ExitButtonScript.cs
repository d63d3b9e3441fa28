/*
 * Swaps the button between its normal and hover textures as the pointer enters and leaves, and
 * asks the main menu to quit on click.
 */
using UnityEngine;

public class ExitButtonScript : MonoBehaviour {

	public Texture2D exitNormal;
	public Texture2D exitHover;

	void OnMouseEnter() {

		guiTexture.texture = exitHover;

	}

	void OnMouseExit() {

		guiTexture.texture = exitNormal;

	}	

	void OnMouseDown() {

		// The main menu is looked up by object name on every click.
		GameObject.Find ("GUI_MainMenu").GetComponent<MainMenuScript>().PressedExit ();

	}
	
}
