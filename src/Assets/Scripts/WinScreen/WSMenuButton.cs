using UnityEngine;

public class WSMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    void OnMouseDown()
    {
        // Stage and navigation both come from the same GameManager instance, found by name.
        GameObject.Find("GameManager").GetComponent<GameManagerScript>().ReturnToLevelSelect(GameObject.Find("GameManager").GetComponent<GameManagerScript>().GetCurrentStage());
    }

	// Update is called once per frame
	void Update () {
	
	}
}
