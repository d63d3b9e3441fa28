/*
 * Forwards a click on this object to the stage select's back handler.
 */
using UnityEngine;


public class StageBackButtonScript : MonoBehaviour {

	public StageSelectScript stageSelectScript;

	void OnMouseDown() {
		stageSelectScript.PressedBack ();
	}
}
