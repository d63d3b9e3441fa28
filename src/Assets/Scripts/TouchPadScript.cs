/*
 * Two calls that switch this component's enabled flag off and on.
 */
using UnityEngine;

public class TouchPadScript : MonoBehaviour {

	public void DisableInput() {
		enabled = false;
	}

	public void EnableInput() {
		enabled = true;
	}
}
