using UnityEngine;

public class ReloadButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The key is "unlocked" followed by the current level, for example "unlocked3". The button
        // is enabled only when that stored value is 1.
        if (PlayerPrefs.GetInt("unlocked" + GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().GetCurrentLevel()) == 1){
            GetComponent<GUITexture>().enabled = true;
        }
	
	}
	
    void OnMouseDown() {
        //reload current level
        GameObject.Find("GameManager").GetComponent<GameManagerScript>().ReloadLevel();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
