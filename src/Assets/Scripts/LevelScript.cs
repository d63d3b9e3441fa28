using UnityEngine;

public class LevelScript : MonoBehaviour {
    public GameObject levelCopy;
    private GameManagerScript gameManagerScript;

	// Use this for initialization
	void Awake () {
        // An object named "GameManager" carrying GameManagerScript must exist by Awake.
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        guiText.text = gameManagerScript.GetCurrentLevel();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
