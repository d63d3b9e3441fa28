/*
 * Help overlay that, when clicked, plays its slide-out animation and re-enables the main menu's
 * buttons, or the pause menu's when no main menu exists. It then destroys itself once the
 * animation stops playing.
 */
using UnityEngine;

public class HelpPageScript : MonoBehaviour {
    bool bWillDestruct;

	// Use this for initialization
	void Start () {
        
	}
    void OnMouseDown()
    {
        SlideOut();
        if (GameObject.Find("GUI_MainMenu") != null)
            GameObject.Find("GUI_MainMenu").GetComponent<MainMenuScript>().EnableButtons();
        else
            GameObject.Find("GUI_PauseMenu").GetComponent<PauseMenuScript>().EnableButtons();
    }

    public void SlideIn()
    {
    }
    void SlideOut()
    {
        animation.Play("HelpPageOut");
        bWillDestruct = true;
    }
	// Update is called once per frame
	void Update () {
        if(bWillDestruct && !animation.isPlaying)
        {
            Destroy(gameObject);
        }

	}
}
