using UnityEngine;

public class ResetBallsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnMouseDown()
    {
        // The pause menu object must keep the exact name "GUI_PauseMenu".
        GameObject.Find("GUI_PauseMenu").GetComponent<PauseMenuScript>().PressedReset();
    }
}
