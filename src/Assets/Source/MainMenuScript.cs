/*
 * Central handler for the main menu, called by the separate button scripts. Start sets the sound
 * and music button textures from the muted flags held by the level and music managers, and the
 * sound and music toggles flip those flags and tell the managers to mute or unmute. One flag,
 * bButtonsEnabled, gates every handler except FadeInMenu and EnableButtons. Opening the About or
 * Info page clears it, and it stays cleared until EnableButtons is called, so no other menu action
 * runs while a page is open.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	private StageSelectScript stageSelectScript;
	public GameManagerScript gameManagerScript;
	public GameObject ResumeButton;
	private MusicManagerScript MM;
	private LevelManagerScript LM;
	/// <summary>
	/// Cleared by PressedAbout and PressedInfo and set again only by EnableButtons. While it is
	/// false, every press handler does nothing.
	/// </summary>
	private bool bButtonsEnabled = true;
	/// <summary>
	/// These two track whether the help and settings button groups are currently shown, so the next
	/// press knows whether to play the show or the hide animation.
	/// </summary>
	private bool bHelpHasBeenPressed;
	private bool bSettingsHasBeenPressed;

	public GameObject GUI_HelpPage;
	public GameObject GUI_AboutPage;

	public GameObject soundButton;
	public GameObject musicButton;

	public Texture2D soundEnabled;
	public Texture2D soundDisabled;
	public Texture2D musicEnabled;
	public Texture2D musicDisabled;
	
		
	void Start () {
	
		LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManagerScript>();
		
		// Only the disabled textures are set here, so the sound and music buttons are expected to
		// start out showing their enabled textures.
		if(LM.bSoundIsMuted) {
			LM.bSoundIsMuted = true;
			soundButton.guiTexture.texture = soundDisabled;
		}
		else {
			LM.bSoundIsMuted = false;
		}

		
		MM = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManagerScript>();
		
		if(MM.bMusicIsMuted) {
			MM.bMusicIsMuted = true;
			musicButton.guiTexture.texture = musicDisabled;
		}
		else {
			MM.bMusicIsMuted = false;
		}

	}

	/// <summary>
	/// Awake caches the stage select before any Start runs, so PressedPlay can use it straight
	/// away.
	/// </summary>
	void Awake() {

		stageSelectScript = GameObject.Find ("GUI_StageSelect").GetComponent<StageSelectScript>();
		
	}
	
	void Update () {
		
		
	}


	public void PressedPlay() {

		if(bButtonsEnabled) {
			animation.Play ("PressedPlay");
			stageSelectScript.ShowStageSelect();
		}


	}


	public void ShowMainMenu() {

		if(bButtonsEnabled) {
			animation.Play ("ShowMain");
		}
	}

	public void PressedAbout() {
		
		if(bButtonsEnabled) {
			bButtonsEnabled = false;
			// The page is created from a prefab and renamed to drop the "(Clone)" suffix that
			// Unity adds to copies.
			GameObject GUIAbout = (GameObject)Instantiate (GUI_AboutPage);
			GUIAbout.name = "GUI_AboutPage";
		}
	}	

	public void PressedInfo() {

		if(bButtonsEnabled) {
			bButtonsEnabled = false;
			GameObject GUIHelpPage = (GameObject)Instantiate(GUI_HelpPage);
			GUIHelpPage.name = "GUI_HelpPage";
		}

	}

	public void EnableButtons() {

		bButtonsEnabled = true;

	}

	public void PressedMusic() {

		if(bButtonsEnabled) {

			// The music manager is looked up again on every press, not taken from the reference
			// cached in Start.
			MM = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManagerScript>();
				
			// The flag, the button texture and the manager's mute state change together, so the
			// three stay in step.
			if(MM.bMusicIsMuted) {
				MM.bMusicIsMuted = false;
				musicButton.guiTexture.texture = musicEnabled;
				MM.UnMuteMusic();
			}
			else{
				MM.bMusicIsMuted = true;
				musicButton.guiTexture.texture = musicDisabled;
				MM.MuteMusic();
			}
		}
	}

	public void PressedSound() {

		if(bButtonsEnabled) {

			// The sound toggle follows the same pattern as the music toggle, using the level
			// manager's sound flag.
			LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManagerScript>();

			if(LM.bSoundIsMuted) {
				LM.bSoundIsMuted = false;
				soundButton.guiTexture.texture = soundEnabled;
				LM.UnMuteSound();
			}
			else{
				LM.bSoundIsMuted = true;
				soundButton.guiTexture.texture = soundDisabled;
				LM.MuteSound();
			}
		}


	}

	public void PressedSettings() {

		if(bButtonsEnabled) {

			if(bSettingsHasBeenPressed) {
				bSettingsHasBeenPressed = false;
				animation.Play("HideSettingsButtons");
			}
			else {
				bSettingsHasBeenPressed = true;
				animation.Play("ShowSettingsButtons");
			}
		}
	}

	public void FadeInMenu() {

		animation.Play ("FadeIn");

	}


	public void PressedHelp() {

		if(bButtonsEnabled) {
			
			if(bHelpHasBeenPressed) {
				bHelpHasBeenPressed = false;
				animation.Play("HideHelpButtons");
			}
			else {
				bHelpHasBeenPressed = true;
				animation.Play("ShowHelpButtons");
			}
		}
	}	


	public void PressedExit() {

		if(bButtonsEnabled) {
			// Quitting also goes through the button gate, so it is ignored while an About or Info
			// page is open.
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().QuitGame();
		}
	}

}
