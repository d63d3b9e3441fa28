using UnityEngine;

public class LivesScript : MonoBehaviour {
    public GameObject livesCopy;
    public Texture2D ballTexture;
    //############---things in play---#############
    int lives = 6; //amount of lives currently in play

	// Use this for initialization
	void Start () {
        // The default of 6 is replaced in Start by the GameManager's current count, looked up by
        // tag.
        lives = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().GetCurrentLives();
        guiText.text = "X  " + lives;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void UpdateLives(int newLives)
    {
        // Shown as "X  " followed by the count. For example, 4 shows "X  4".
        guiText.text = "X  " + newLives;
        lives = newLives;
    }
}
