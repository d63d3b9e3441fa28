/*
 * Controls the stage select panel with animations. Back returns to the main menu, and picking a
 * stage records the stage on the game manager, then hands over to the level select. Start finds
 * the game manager and level select by object name.
 */
using UnityEngine;

public class StageSelectScript : MonoBehaviour {

	public MainMenuScript mainMenuScript;
	private GameManagerScript gameManagerScript;
	private LevelSelectScript levelSelectScript;

	void Start () {
	
		gameManagerScript = GameObject.Find ("GameManager").GetComponent<GameManagerScript>();
		levelSelectScript = GameObject.Find ("GUI_LevelSelect").GetComponent<LevelSelectScript>();
		
		// When the game manager flags a return from a level, the panel opens straight away without
		// waiting for Play.
		if (gameManagerScript.bIsReturningToStageSelect){
			ShowStageSelect();
		}
		
	}

	public void PressedBack() {

		animation.Play ("FadeStageSelect");
		GameObject.Find ("GUI_MainMenu").GetComponent<MainMenuScript>().ShowMainMenu();
		
	}

	public void PressedStage(string stageNumber) {

		// The chosen stage is stored on the game manager before the level select is shown.
		gameManagerScript.SetStage(stageNumber);
		animation.Play ("PressedStage");	
		levelSelectScript.ShowSectionSelect();
		
	}

	public void ShowStageSelect() {

		animation.Play("ShowStageSelect");

	}

	public void SlideInStageSelect() {

		animation.Play ("SlideInStageSelect");
	}
		 
}
