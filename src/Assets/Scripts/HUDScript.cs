using UnityEngine;

public class HUDScript : MonoBehaviour {
    public GameManagerScript gameManagerScript;

	// Use this for initialization
	void Awake ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// Pauses via the game manager, which must be assigned in the Inspector.
    /// </summary>
    public void PressedPause()
    {
        gameManagerScript.PauseGame();
    }
}
