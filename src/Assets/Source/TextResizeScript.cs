/*
 * Scales the font size of a GUIText with the screen height, taking textHeight as the size wanted
 * on a 693-pixel-high screen.
 */
using UnityEngine;

public class TextResizeScript : MonoBehaviour {


	//set text width or height using the editor
	private GUIText myGUIText;
	/// <summary>
	/// A value of -1 means unset, and Start reports it as an error.
	/// </summary>
	public float textHeight = -1;
	private float defaultScreenHeight = 693f;

	void Awake() {

		myGUIText = gameObject.GetComponent("GUIText") as GUIText;

	}

	void Start () {

		if (textHeight == -1) {
			Debug.LogError("forgot to set text width/height on " + gameObject.name);
		}

		float screenHeight = Screen.height;

		// The size works out to screenHeight * textHeight / 693. With textHeight 30 and a
		// 1386-pixel screen, the ratio is 23.1 and newHeight is 60, so fontSize becomes 61 after
		// truncation plus one.
		float ratio = defaultScreenHeight / textHeight;
		float newHeight = screenHeight / ratio;

		myGUIText.fontSize = (int)newHeight + 1;

	}

}
