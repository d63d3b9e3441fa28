/*
 * Button for stage 3. If PlayerPrefs marks the stage as cleared, it keeps the cleared texture and
 * ignores hover. Otherwise it swaps between normal and hover textures. A click passes "3" to the
 * stage select.
 */
using UnityEngine;

public class Stage3ButtonScript : MonoBehaviour {

	public Texture2D Normal;
	public Texture2D Hover;
	public StageSelectScript stageSelectScript;
	public Texture2D cleared;
	private bool bCleared;
	
	void Awake () {
		if(PlayerPrefs.GetInt("clearedStage3",0) == 1){
			guiTexture.texture = cleared;
			bCleared = true;
		}
		
		
	}

	void OnMouseEnter() {
		
		// Skipped once cleared so that hovering does not overwrite the cleared texture.
		if(!bCleared){
			guiTexture.texture = Hover;
		}
	}
	
	void OnMouseExit() {
		
		if(!bCleared){
			guiTexture.texture = Normal;
		}
	}

	void OnMouseDown() {

		stageSelectScript.PressedStage("3");
		
	}
}
