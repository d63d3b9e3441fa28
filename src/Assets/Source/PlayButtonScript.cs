/*
 * Play button that swaps between its normal and hover textures as the pointer enters and leaves,
 * and tells the main menu that Play was pressed on click.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour {

	public Texture2D playNormal;
	public Texture2D playHover;
	public MainMenuScript mainMenuScript;

	private GUITexture myGUITexture;


	void OnMouseEnter() {
		
		guiTexture.texture = playHover;
		
	}
	
	void OnMouseExit() {
		
		guiTexture.texture = playNormal;
	}
	
	void OnMouseDown() {

		mainMenuScript.PressedPlay ();
		
	}
		
}
