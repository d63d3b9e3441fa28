/*
 * Shows the resume texture only when the game manager reports a saved game, and shows a blank
 * texture otherwise. A click asks the game manager to resume the save.
 */
using UnityEngine;

public class MM_ResumeButtonScript : MonoBehaviour {

	private GameManagerScript gameManagerScript;

	public Texture2D nullTexture;
	public Texture2D resumeTexture;

	void Start () {
	
		// The game manager is found by tag here, and the click handler relies on this reference.
		gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>();

		if(!gameManagerScript.SaveExists()) {
			gameObject.guiTexture.texture = nullTexture;

		}
		else {
			gameObject.guiTexture.texture = resumeTexture;
		}

	}

	void Update () {

	}

	void OnMouseDown() {

		gameManagerScript.ResumeSavedGame();

	}
}
