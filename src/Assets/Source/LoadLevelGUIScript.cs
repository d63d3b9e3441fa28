/*
 * Draws a centred 200 by 200 column of buttons, one for each level from 1 to 98 whose
 * "unlockedlevel" flag is set in PlayerPrefs. A click loads the matching scene.
 */
using UnityEngine;

public class LoadLevelGUIScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI() {
		GUILayout.BeginArea(new Rect(Screen.width/2-100, Screen.height/2-100, 200, 200));
		GUILayout.FlexibleSpace ();
		for (int i = 1; i < 99; i++) {
			if(PlayerPrefs.GetInt("unlockedlevel"+i, 0)==1) {
				if(GUILayout.Button ("Level " + i)) LoadLevel(i);
			}
		}
		GUILayout.FlexibleSpace ();
		GUILayout.EndArea();
	}
	
	void LoadLevel(int levelNumber) {
		// Scene names take a stage-1 prefix and a two-digit number, so level 3 loads "1-03" and
		// level 12 loads "1-12".
		Application.LoadLevel("1-" + levelNumber.ToString().PadLeft(2,'0'));
		
	}
}
