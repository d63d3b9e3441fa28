/*
 * Shows the score in its GUIText: the game manager's current score on Awake, then any value passed
 * to UpdateScore, which also stores it in score.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {
    private int score;
    private int previousScore;
    public GameObject scoreCopy;
    
	void Awake()
    {
        guiText.text = GameObject.Find("GameManager").GetComponent<GameManagerScript>().GetCurrentScore().ToString();
    }
	
	void Update()
    {
        if (previousScore != score){
        }
        previousScore = score;
    }

    public void UpdateScore(int newScore)
    {
        guiText.text = newScore.ToString();
        score = newScore;
    }
}
