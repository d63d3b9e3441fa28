using UnityEngine;

public class NextButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    /// <summary>
    /// An object named "GameManager" must exist when clicked.
    /// </summary>
    void OnMouseDown() {
        //advance to next level
        GameObject.Find("GameManager").GetComponent<GameManagerScript>().LoadNextLevel();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
