/*
 * Acts as the persistent game controller: it survives scene loads, tracks score, lives, stage and
 * medal state, and moves the player between the main menu and numbered level scenes named like
 * "1-07". Unity's scene-load callback sends main-menu loads to menu restoration and game-level
 * loads to HUD setup and autosave. Progress is kept in PlayerPrefs: a single save slot mirrored
 * into the static S_ fields, per-level unlock flags, stage-cleared flags and medal flags. Pause,
 * resume and music state are shared through static booleans, so PauseMusic acts as a toggle whose
 * calls must stay paired.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class GameManagerScript : MonoBehaviour {

	private LevelManagerScript levelManagerScript;
	private MusicManagerScript musicManagerScript;

	public AudioClip[] soundEffects;
	public BrickScript brickScript;

	public bool hidden = true;

	private int score;
	/// <summary>
	/// Starts high, but ResetLives sets it to 3 and ResumeSavedGame overwrites it.
	/// </summary>
	private int lives = 99;
	private string stage = "1";

	/// <summary>
	/// Static mirror of the saved slot, filled by LoadSaveGame and emptied by ClearSaveGame.
	/// </summary>
	public static bool S_exists;
	public static int S_score;
	public static int S_lives;
	public static string S_level = string.Empty;
	public static string S_stage = string.Empty;
	/// <summary>
	/// Section index of five levels: levels 01-05 are section 1, 06-10 section 2, and so on.
	/// </summary>
	public static string curSection = "0";

	private GameObject pauseMenu;
	/// <summary>
	/// Counts down once per life lost in a level: 3 gives gold, 2 silver, 1 bronze, and 0 or less
	/// gives no medal.
	/// </summary>
	private int medalStatus = 3;

	public GameObject GUI_PauseMenu;
	public GameObject HUD;
	public PowerUpScript powerUpScript;
	public GameObject winScreenPrefab;
	public GameObject GUI_GameOver;
	public bool bIsReturningToStageSelect = false;
	public bool bIsReturningToLevelSelect = false;

	public bool bPaddleExists = false;

	public List<string> scenesList = new List<string>();

	/// <summary>
	/// Lets OnFirstGameLevelLoad run only on the first game level after the main menu; it is set
	/// back to true when the main menu loads.
	/// </summary>
	private static bool bHasNotLoadedLevel = true;
	private static bool bMusicIsPaused = false;
	private static bool bLevelIsActive = false;
	private static bool bGameIsPaused = false;
	private static bool bDebugIsEnabled = false;

	public float dSoundVolume = 0.25f;

	public GUISkin scoreboardSkin;

	public string[] scenes;


	void Update() {
		
	}

	void Awake() {
		
	}

	void Start() 
	{
		// Keeps this object alive across Application.LoadLevel, so instance fields such as the
		// return-to-select flags carry over into the next scene.
		DontDestroyOnLoad (gameObject);
		audio.volume = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerScript> ().dSoundVolume;

		LoadSaveGame ();
		// On first run, levels 1-01 and 1-06 are unlocked, so the first two sections can be
		// chosen.
		if(PlayerPrefs.GetInt("unlocked1-01",0) == 0){
			PlayerPrefs.SetInt("unlocked1-01",1);
			PlayerPrefs.SetInt("unlocked1-06",1);
		}

		levelManagerScript = GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManagerScript> ();

		if (PlayerPrefs.GetInt ("pSoundIsMuted", 0) == 1) {
			levelManagerScript.bSoundIsMuted = true;
		} else {
			levelManagerScript.bSoundIsMuted = false;
		}

		musicManagerScript = GameObject.FindGameObjectWithTag ("MusicManager").GetComponent<MusicManagerScript> ();
		
		if (PlayerPrefs.GetInt ("pMusicIsMuted",0) == 1) {
			musicManagerScript.bMusicIsMuted = true;
		} else {
			musicManagerScript.bMusicIsMuted = false;
		}

		// scenesList holds the scene names, and a name's position in it is used as the build index
		// in C_LoadLevel.
		for(int i = 0; i < scenes.Length; i++) {
			scenesList.Add(scenes[i]);
		}
	}

	void PlaySoundEffect(int index) {
		// Reads the mute setting from PlayerPrefs, not from the level manager, so it follows the
		// saved preference.
		if (PlayerPrefs.GetInt("pSoundIsMuted",0)!= 1) {
						audio.clip = soundEffects [index];
						audio.Play ();
				}
	}

	public bool SaveExists() 
	{
		if (GameManagerScript.S_exists) {
			return true;
		} else {
			return false;
		}
	}

	public void PauseGame() {
		// Only works during a live, unpaused level, so a second call cannot stack pause menus or
		// freeze the game twice.
		if (bLevelIsActive && !bGameIsPaused) {
			bGameIsPaused = true;
			Time.timeScale = 0.0f;
			PauseMusic();
			GameObject.FindGameObjectWithTag ("TouchPad").GetComponent<TouchPadScript>().DisableInput();
			pauseMenu = (GameObject)Instantiate (GUI_PauseMenu);
			// The fixed name lets ResumeGame find and destroy this menu with GameObject.Find.
			pauseMenu.name = "GUI_PauseMenu";
		}
	}

	public void QuitGame() {
		musicManagerScript = GameObject.FindGameObjectWithTag ("MusicManager").GetComponent<MusicManagerScript> ();
		levelManagerScript = GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManagerScript> ();
		PlayerPrefs.SetInt ("pMusicIsMuted", (musicManagerScript.bMusicIsMuted) ? 1 : 0);
		PlayerPrefs.SetInt ("pSoundIsMuted", (levelManagerScript.bSoundIsMuted) ? 1 : 0);
		Application.Quit ();
	}

	public void ResumeGame() {
		musicManagerScript = GameObject.Find ("MusicManager").GetComponent<MusicManagerScript> ();
		bGameIsPaused = false;
		GameObject.FindGameObjectWithTag ("TouchPad").GetComponent<TouchPadScript>().EnableInput();
		Destroy (GameObject.Find ("GUI_PauseMenu"));
		// PauseMusic toggles, so this call resumes the music that PauseGame paused. When muted,
		// the toggle is skipped and bMusicIsPaused stays true.
		if (!musicManagerScript.bMusicIsMuted) {
			PauseMusic();
		}
		Time.timeScale = 1.0f;
	}

	public void PauseMusic() {
		musicManagerScript = GameObject.Find ("MusicManager").GetComponent<MusicManagerScript> ();
		// bMusicIsPaused is static and flips on each call. A resume happens only when music is not
		// muted, so while muted the paused state is kept.
		if (!bMusicIsPaused) {
			bMusicIsPaused = true;
			musicManagerScript.PauseAudio();
		} else {
			if (!musicManagerScript.bMusicIsMuted) {
				musicManagerScript.ResumeAudio();
				bMusicIsPaused = false;
			}
		}
	}

	public void SetCurrentSection(string section){
		curSection = section;
	}

	public string GetCurrentSection(){
		return curSection;
	}

	public void OnLevelWasLoaded() {
		// Application.loadedLevelName is already the new scene here, so this branch chooses
		// between menu restoration and game-level setup.
		if (GetCurrentLevel() == "MainMenu") {
			GameObject.Find("AdsManager").GetComponent<AdsManager>().ShowAds();
			bLevelIsActive = false;
			// Leaving a level from the pause menu leaves timeScale at 0 and the pause flags set,
			// so they are cleared here.
			if (bGameIsPaused){
				bGameIsPaused = false;
				bMusicIsPaused = false;
				Time.timeScale = 1.0f;
			}
			bHasNotLoadedLevel = true;
			LoadMainMenuScene();
		} else {
			// For example, going from the menu into 1-01 and then on to 1-02 runs
			// OnFirstGameLevelLoad only for 1-01. OnGameLevelWasLoaded runs for both.
			if(bHasNotLoadedLevel) {
				OnFirstGameLevelLoad();
				bHasNotLoadedLevel = false;
			}
			OnGameLevelWasLoaded();
		}
	}

	void OnFirstGameLevelLoad() {
		levelManagerScript = GameObject.Find ("LevelManager").GetComponent<LevelManagerScript> ();
		levelManagerScript.Init ();

		musicManagerScript = GameObject.FindGameObjectWithTag ("MusicManager").GetComponent<MusicManagerScript> ();
		musicManagerScript.StopBackgroundMusic ();
		musicManagerScript.PlayBackgroundMusic (1);
	}

	void OnGameLevelWasLoaded() {
		GameObject.Find ("AdsManager").GetComponent<AdsManager>().ShowInt();
		bLevelIsActive = true;
		// Every level starts at gold. LoseLife lowers this value.
		medalStatus = 3;
		
		// The HUD is created only if none exists in the scene, and it is named so that the "HUD"
		// lookup matches.
		if (!GameObject.Find ("HUD")) {
			GameObject go = (GameObject)Instantiate (HUD);
			go.name = "HUD";
		}
		
		ResetNumBricks ();
		
		bPaddleExists = true;

		// Autosaves on each level start, unless the current stage is already marked cleared.
		SaveGame ();
	}

	void OnGUI() 
	{
		if (bDebugIsEnabled) {
				GUI.skin = scoreboardSkin;
				GUI.Label (new Rect (0, 10, 300, 30), "Score: " + score);
				GUI.Label (new Rect (0, 30, 300, 30), "Lives: " + lives);
				GUI.Label (new Rect (0, 50, 300, 30), "TimeScale: " + Time.timeScale);
				GUI.Label (new Rect (0, 70, 300, 30), "Level: " + GetCurrentLevel ());
		}
	}

	public void OnLevelEnded() {
		if (GetCurrentLevel() == "MainMenu") {

		} else {
			OnGameLevelEnded();
		}
	}

	void OnGameLevelEnded() {
			
		// The flag lets the paddle reset and the win screen happen only once per level, even if
		// the end is reported again.
		if (bLevelIsActive) {
			bLevelIsActive = false;
			levelManagerScript.ResetPaddle ();
			StartCoroutine (C_NextLevelUI ());
		}

		// Medal flags are stored per level name, for example "1-03SilverMedal" after one lost
		// life.
		if (medalStatus == 3) {
			Debug.Log ("unlock Gold for " + GetCurrentLevel ());
			PlayerPrefs.SetInt (GetCurrentLevel () + "GoldMedal", 1);
		} else if (medalStatus == 2) {
			Debug.Log ("unlock Silver for " + GetCurrentLevel ());
			PlayerPrefs.SetInt (GetCurrentLevel () + "SilverMedal", 1);
		} else if (medalStatus == 1) {
			Debug.Log ("unlock Bronze for " + GetCurrentLevel ());
			PlayerPrefs.SetInt (GetCurrentLevel () + "BronzeMedal", 1);
		}
	}

	public void SaveGame()
	{
		// Once a stage has been cleared, replaying its levels no longer overwrites the save slot.
		if (PlayerPrefs.GetInt("clearedStage" + GetCurrentStage()) != 1) {
			PlayerPrefs.SetInt ("S_exists", 1);

			PlayerPrefs.SetInt ("S_score", GetCurrentScore ());
			PlayerPrefs.SetInt ("S_lives", GetCurrentLives ());
			PlayerPrefs.SetString ("S_level", GetCurrentLevel ());
			PlayerPrefs.SetString ("S_stage", GetCurrentStage ());

			// Reloads the statics from PlayerPrefs, so S_exists and the other S_ fields match what
			// was just written.
			LoadSaveGame ();
		} else {
			// Stage is already completed
		}
	}

	public void LoadSaveGame()
	{
		// When no save exists, the statics are left as they are.
		if (PlayerPrefs.GetInt ("S_exists", 0) == 1) {
			S_exists = (PlayerPrefs.GetInt ("S_exists", 0) == 1) ? true : false;
			S_score = PlayerPrefs.GetInt ("S_score", 0);
			S_level = PlayerPrefs.GetString ("S_level");
			S_stage = PlayerPrefs.GetString ("S_stage");
			S_lives = PlayerPrefs.GetInt ("S_lives");
		}
	}

	public void ClearSaveGame()
	{
		S_exists = false;
		PlayerPrefs.SetInt ("S_exists", 0);
		S_level = S_stage = string.Empty;
		S_lives = S_score = 0;
	}

	public void ResumeSavedGame() 
	{
		if (S_exists) {
			string level = S_level;
			lives = S_lives;
			score = S_score;

			SetStage (S_stage);
			// Characters 2 and 3 of a name like "1-07" give the level number. (7 + 4) / 5 = 2, so
			// the section is 2.
			SetCurrentSection (((int.Parse(""+level[2]+level[3]) + 4) / 5).ToString ());
			// The slot is cleared before loading, so the autosave in OnGameLevelWasLoaded writes a
			// new slot for the resumed level.
			ClearSaveGame ();
			LoadLevel (level);
		}
	}

	public void ResetNumBricks() {
		brickScript.SetNumBricks (0);
	}

	void LoadMainMenuScene() {
		// These flags are set by ReturnToStageSelect or ReturnToLevelSelect before the MainMenu
		// scene loads. Each flag is cleared once it is used.
		if (bIsReturningToStageSelect) {
			bIsReturningToStageSelect = false;
			GameObject.Find ("GUI_StageSelect").GetComponent<StageSelectScript> ().ShowStageSelect ();
		} else if (bIsReturningToLevelSelect) {
			bIsReturningToLevelSelect = false;
			GameObject.Find("GUI_LevelSelect").GetComponent<LevelSelectScript>().ReturnToLevelSelect();
			GameObject.Find("GUI_LevelSelect").GetComponent<Animator>().SetTrigger("ReturnToLevelSelect");
		} else {
			GameObject.Find ("GUI_MainMenu").GetComponent<MainMenuScript> ().ShowMainMenu ();
		}
	}

	public void SetStage(string stageNumber) {
		stage = stageNumber;
	}

	public void LoadLevel(string level) {
		StartCoroutine (C_LoadLevel (level));
	}

	public void ReloadLevel(){
		int tempSection;
		int tempLevel;
		// For section 2: tempSection = 6, the first level, and tempLevel = 10, the last level of
		// that section.
		tempSection =1 + ( 5 * (int.Parse( GetCurrentSection()) -1));
		tempLevel = 5 + ( 5 * (int.Parse( GetCurrentSection()) -1));

			GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManagerScript>().Init ();
			// If the section's last level is unlocked, the current level restarts. Otherwise play
			// restarts at the section's first level, for example "1-06".
			if(PlayerPrefs.GetInt("unlocked" + GetCurrentStage() + "-" + 
			             		tempLevel.ToString().PadLeft(2,'0'),0)== 1){

				LoadLevel(GetCurrentLevel ());
			}else{
				LoadLevel(GetCurrentStage() + "-" + tempSection.ToString().PadLeft(2,'0'));
			}
		ResetLives ();
	}

	public bool LoadNextLevel() {
		string curLevel = GetCurrentLevel ();
		string curStage = GetCurrentStage ();
		int curLevelNum;
		GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManagerScript> ().Init ();

		string nextLevel;
		StringBuilder temp = new StringBuilder ();
		temp.Append (curLevel [2]);
		temp.Append (curLevel [3]);
		// For "1-05", curLevelNum is 6 and nextLevel is "1-06".
		curLevelNum = int.Parse (temp.ToString ()) + 1;
		StringBuilder temp2 = new StringBuilder ();
		temp2.Append (curStage + "-" + curLevelNum.ToString().PadLeft(2,'0'));
		nextLevel = temp2.ToString ();
		
		if (scenesList.Contains (nextLevel)) {
			int levelTemp = int.Parse(""+nextLevel[2]+nextLevel[3]);
			// Levels 01, 06 and 11 begin a new section, so finishing the level before one returns
			// to level select instead of going straight on.
			if(levelTemp == 1 || levelTemp == 6 || levelTemp == 11){
				string level = GetCurrentLevel();
				// i goes from -1 to 4, so finishing 1-05 unlocks 1-06 down to 1-01.
				for(int i = -1; i < 5; i++) {	
					int t = int.Parse(""+level[2]+level[3])-i;
					PlayerPrefs.SetInt("unlocked" + GetCurrentStage() + "-" + 
					 		t.ToString().PadLeft(2,'0'),1);
					Debug.Log("unlocked level " + GetCurrentStage() + "-" + t.ToString().PadLeft(2,'0'));
				}
				GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerScript> ().ReturnToLevelSelect (GetCurrentStage ());
			}else{
				LoadLevel (nextLevel);
			}
		} else {
			ClearSaveGame ();
			int tempStage =  int.Parse (GetCurrentStage ()) + 1;
			string level = GetCurrentLevel();
			for(int i = 0; i < 5; i++) {
					int t = int.Parse(""+level[2]+level[3])-i;
					PlayerPrefs.SetInt("unlocked" + GetCurrentStage() + "-" + 
					 		t.ToString().PadLeft(2,'0'),1);
					Debug.Log("unlocked level " + GetCurrentStage() + "-" + t.ToString().PadLeft(2,'0'));
			}
				PlayerPrefs.SetInt("unlocked" + tempStage + "-01",1);
			PlayerPrefs.SetInt("clearedStage" + GetCurrentStage(),1);
			ReturnToLevelSelect (GetCurrentStage ());
		}
		return true;
	}

	public void ReturnToMainMenu() {
		musicManagerScript = GameObject.Find("MusicManager").GetComponent<MusicManagerScript> ();
		musicManagerScript.StopBackgroundMusic ();
		musicManagerScript.PlayBackgroundMusic (2);
		GameObject paddleObj = GameObject.Find ("paddle");
		Destroy (paddleObj);
		bPaddleExists = false;

		GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManagerScript> ().Init ();
		// The MainMenu load triggers OnLevelWasLoaded, which then resets the pause and level
		// flags.
		Application.LoadLevel ("MainMenu");
	}

	public void ReturnToStageSelect() {
		// LoadMainMenuScene reads this flag after the MainMenu scene loads, and opens stage select
		// instead of the main menu.
		bIsReturningToStageSelect = true;

		musicManagerScript = GameObject.Find("MusicManager").GetComponent<MusicManagerScript> ();
		musicManagerScript.StopBackgroundMusic ();
		musicManagerScript.PlayBackgroundMusic (2);
		GameObject paddleObj = GameObject.Find ("paddle");
		Destroy (paddleObj);
		bPaddleExists = false;

		GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManagerScript> ().Init ();

		Application.LoadLevel ("MainMenu");
	}

	public void ReturnToLevelSelect(string currentStage) {
		bIsReturningToLevelSelect = true;
		
		musicManagerScript = GameObject.Find("MusicManager").GetComponent<MusicManagerScript> ();
		musicManagerScript.StopBackgroundMusic ();
		musicManagerScript.PlayBackgroundMusic (2);
		GameObject paddleObj = GameObject.Find ("paddle");
		Destroy (paddleObj);
		bPaddleExists = false;

		GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManagerScript> ().Init ();

		Application.LoadLevel ("MainMenu");
	}

	IEnumerator C_LoadLevel(string level) {
			yield return StartCoroutine (Delay (1.0f));
			// The level is loaded by its position in scenesList, used as a build index, after a
			// one-second WaitForSeconds.
			Application.LoadLevel (scenesList.IndexOf (level));
	}

	IEnumerator C_NextLevelUI() {
		yield return StartCoroutine (Delay (1.0f));
		GameObject winScreen = (GameObject)Instantiate (winScreenPrefab);
		winScreen.name = "GUI_WinScreen";
		PlaySoundEffect (1);
	}

	IEnumerator C_GameOverUI() {
		ClearSaveGame ();
		GameObject.FindGameObjectWithTag ("TouchPad").GetComponent<TouchPadScript>().DisableInput();
		bLevelIsActive = false;
		yield return StartCoroutine (Delay (1f));
		GameObject gameOver = (GameObject)Instantiate (GUI_GameOver);
		gameOver.name = "GUI_GameOver";
		PlaySoundEffect (0);
	}

	IEnumerator Delay(float waitTime) {
		yield return new WaitForSeconds (waitTime);
	}

	public List<string> GetLevelsForStage(string stageNumber) {
		List<string> levels = new List<string>();
		int i = 0;
		// If this runs before Start has filled scenesList, the list is empty and an empty result
		// is returned.
		if (scenesList.Count == 0) {
			Debug.LogError("TIMEING ERROR");
			return levels;
		} else {
			for(i = 1; i < scenesList.Count; i++) {
				// The format pads to two digits, so stage "2" with i = 3 gives "2-03". Only names
				// found in scenesList are returned.
				string level = string.Format("{0}-{1,2:D2}", stageNumber, i);
				if(scenesList.Contains(level)) {
					levels.Add(level);
				}
			}
		}
		return levels;
	}

	public bool GetBLevelIsActive() {
		return bLevelIsActive;
	}

	public string GetCurrentStage() {
		return stage;
	}

	public string GetCurrentLevel() {
		return Application.loadedLevelName;
	}

	public int GetCurrentLives() {
		return lives;
	}

	public int GetCurrentScore() {
		return score;
	}

	public void ResetLives() {
		lives = 3;
	}

	public void ResetScore() {
		score = 0;
	}

	public void AddPoint(int v){
		// Points and lives are ignored outside an active level, so nothing changes during the win
		// or game-over screens.
		if (bLevelIsActive) {
						score = score + v;
						ScoreScript scoreScript = GameObject.Find ("Score").GetComponent<ScoreScript> ();
						scoreScript.UpdateScore (score);
				}
	}

	public void AddLife(int x) {
		if (bLevelIsActive) {
			lives = lives + x;
			LivesScript livesScript = GameObject.Find ("Lives").GetComponent<LivesScript> ();
			livesScript.UpdateLives (lives);
		}
	}

	public void LoseLife() {
		if (bPaddleExists) {

			PaddleScript paddleScript = GameObject.Find ("paddle").GetComponent<PaddleScript> ();
			// A life is lost only when the last ball in play is gone. Losing one of several balls
			// changes nothing else.
			paddleScript.numBalls--;
			if (paddleScript.numBalls <= 0) {
				
				lives--;
				LivesScript livesScript = GameObject.Find ("Lives").GetComponent<LivesScript> ();
				livesScript.UpdateLives (lives);
				medalStatus--;

				// With lives left, a new ball is served. At zero lives, the music stops and the
				// game-over screen follows after a one-second delay.
				if (lives > 0) {
						paddleScript.SpawnBall ();
				} else {
					MusicManagerScript musicManagerScript = GameObject.Find ("MusicManager").GetComponent<MusicManagerScript>();
					musicManagerScript.StopBackgroundMusic ();
					bLevelIsActive = false;
						StartCoroutine (C_GameOverUI ());
				}
			}
		}
	}
}
