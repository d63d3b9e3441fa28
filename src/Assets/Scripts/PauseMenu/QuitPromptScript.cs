/*
 * Handles the quit prompt's answers. Yes saves and then quits through the game manager; no
 * re-enables the pause menu's buttons and destroys the prompt object.
 */
using UnityEngine;

public class QuitPromptScript : MonoBehaviour {

    public void PressedYes()
    {
        GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().SaveGame();
        GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().QuitGame();
    }

    public void PressedNo()
    {
        GameObject.Find("GUI_PauseMenu").GetComponent<PauseMenuScript>().EnableButtons();
        GameObject go = GameObject.Find("QuitPrompt");
        Destroy(go);
    }
}
