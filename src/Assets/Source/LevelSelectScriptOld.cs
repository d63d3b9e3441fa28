/*
 * Drives a grid of 20 level slots for the chosen stage, each made of a background texture and a
 * number texture. ShowLevelSelect fills the slots from the game manager's level list and the saved
 * unlock flags, and the animation callbacks FadeIn and FadeOut switch all slots on or off.
 * PressedLevel builds a level key from the current stage and the pressed button and loads it only
 * if it is unlocked. PressedBack fades the grid out and slides the stage select back in.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectScriptOld : MonoBehaviour {

	private GameManagerScript gameManagerScript;
	private StageSelectScript stageSelectScript;

	public Texture2D[] repre;
	public GUITexture[] buttons;
	public GUITexture[] buttonNumbers;
	public Texture2D locked;
	public Texture2D[] levelStars = new Texture2D[3];
	public Texture2D nullTexture;

	void Start() {
	
		stageSelectScript = GameObject.Find ("GUI_StageSelect").GetComponent<StageSelectScript>();
		gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerScript>();
		
	}

	void OnMouseDown() {

	}

	/// <summary>
	/// The key joins the current stage and the button name with a dash, so stage "2" and button "7"
	/// give "2-7", read from PlayerPrefs as "unlocked2-7". Lives are reset before the level loads.
	/// </summary>
	public void PressedLevel(string buttonName) {

		gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerScript>();
		
		string level = string.Format ("{0}-{1}",gameManagerScript.GetCurrentStage(),buttonName);

		if (PlayerPrefs.GetInt("unlocked" + level, 0) == 1) {
			
			gameManagerScript.ResetLives();
			gameManagerScript.LoadLevel(level);
			
		}
		else {
			
			Debug.Log ("level " + level + " is locked");
		}


	}

	public void PressedBack() {

		animation.Play ("FadeOutLevelSelect");
		stageSelectScript.SlideInStageSelect();

	}


	public void ShowLevelSelect(string curStage) {

		animation.Play ("FadeInLevelSelect");
		
		List <string> levels = new List<string>();

		// "-1" and "0" are not real stages, so both fall back to the stage the game manager holds.
		if (curStage.Equals ("-1") || curStage.Equals ("0")) {
			levels = gameManagerScript.GetLevelsForStage(gameManagerScript.GetCurrentStage());
		}
		else {
			levels = gameManagerScript.GetLevelsForStage(curStage);	
		}
		

		int levelCount = levels.Count;

		int count = 0;



		// Unlocked levels get the first star texture and the number image at the same index, and
		// locked ones get the lock with a blank number. The loop expects no more than 20 levels
		// and at least 20 entries in both slot arrays.
		foreach(string s in levels) {
			
			if(PlayerPrefs.GetInt("unlocked"+s, 0) == 1) {			
				buttons[count].texture = levelStars[0];
				buttonNumbers[count].texture = repre[count];			
			}
			else {
				buttons[count].texture = locked;
				buttonNumbers[count].texture = nullTexture;
			}
			count++;
		}
		// Blanks every slot past the level list: with 5 levels, slots 0 to 4 are filled above and
		// slots 5 to 19 are cleared here.
		count = levelCount;
		for(;count < 20; count++) {
			buttons[count].texture = nullTexture;
			buttonNumbers[count].texture = nullTexture;
		}
	
	}

	private void FadeIn() { //called from the animation

		// Turns on both textures of all 20 slots together, so a slot never shows only half of
		// itself.
		for (int i = 0; i < 20; i++) {
			buttons[i].enabled = true;
			buttonNumbers[i].enabled = true;
		}

	}

	private void FadeOut() { //called from the animation
		
		for (int i = 0; i < 20; i++) {
			buttons[i].enabled = false;
			buttonNumbers[i].enabled = false;
		}
		
	}

	private void GetImage(int i) {


	}



	
}
