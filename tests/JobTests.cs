/*
 * Plays the game end to end through the Play helpers and the stub engine, and asserts on scene
 * names, positions, sprite and texture names, HUD texts, console output and saved settings. Each
 * test starts from Play.Start or Play.Reset, which put the game's static fields back to their
 * load-time values, so no test depends on the one before. Tests run one at a time because the
 * engine and PlayerPrefs are static. Clicks, hits, touches and waits run in the order written, so
 * the order is the player's order of actions, and each wait must cover the delay the game needs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job of the game, played from the main menu as the player plays it.
public class JobTests
{
	/// <summary>
	/// Lookups by object name through Engine.Find; each reads the object as it is at the moment of
	/// the call.
	/// </summary>
	static Vector3 At (string name) { return Play.O (name).transform.position; }
	static Vector2 Velocity (string name) { return Play.O (name).rigidbody2D.velocity; }
	/// <summary>
	/// The MusicManager's AudioSource, which the tests check for clip name, volume and isPlaying.
	/// </summary>
	static AudioSource Music { get { return Play.O ("MusicManager").audio; } }

	[Fact]
	public void TheReadmeSessionPlaysLevelOneToItsWinScreen ()
	{
		// GetTempFileName creates the file, so it is deleted at once: Program.Main then starts
		// with no saved settings and writes them back to this path when it ends.
		string prefs = Path.GetTempFileName ();
		File.Delete (prefs);
		Play.Reset ();
		// The same session a player would type, one command per line; names with spaces are
		// quoted, and each wait of 1.5 s covers a scene load or the win screen's delay.
		Console.SetIn (new StringReader ("click Play\nclick Stage1Button\nclick \"Stage 1\"\nclick \"Level 1\"\nclick PlayButton\n" +
			"wait 1.5\nhit ball \"brick 1\"\nhit ball \"brick 2\"\nwait 1.5\nshow\n"));
		string output = Play.Log (() => Program.Main (new[] { prefs }));
		Assert.Contains ("scene 1-01,", output);
		// Two bricks at one point each give the score "2"; the size 31 matches the HUD font size
		// checked in the screen-sizing test.
		Assert.Contains ("  Score (0.8, 0.97, 0), text \"2\" size 31\n", output);
		Assert.Contains ("GUI_WinScreen (0.5, 0.5, 0)", output);
		// A gold medal follows from losing no lives in the level.
		Assert.Contains ("1-01GoldMedal = 1", File.ReadAllText (prefs));
	}

	[Fact]
	public void StartOpensTheMainMenuWithItsManagersOnceMenuMusicUnlocksAndTheBanner ()
	{
		// The console is captured during Start so the ad message can be checked below.
		string log = Play.Log (() => Play.Start ());
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.True (Music.isPlaying);
		Assert.Equal ("song_menu", Music.clip.name);
		// Sections hold five levels each, so levels 1-01 and 1-06 open the first two sections and
		// are unlocked from the first start.
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked1-01"));
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked1-06"));
		Assert.Contains ("HandleFailedToReceiveAd event received with message: no ad network can be reached", log);
		GameObject gameManager = Play.O ("GameManager");
		// Entering a level must not add a second copy of any manager, and the GameManager object
		// must be the same instance that the menu created.
		Play.Enter ("1-01");
		foreach (string tag in new[] { "GameManager", "MusicManager", "LevelManager" })
			Assert.Single (GameObject.FindGameObjectsWithTag (tag));
		Assert.Same (gameManager, Play.O ("GameManager"));
	}

	[Fact]
	public void MainMenuButtonsShowTheirPartsAndAnOpenPageStopsTheMenu ()
	{
		Play.Start ();
		Play.Click ("Play");
		Assert.EndsWith ("animation ShowStageSelect", Play.Shows ("GUI_StageSelect"));
		Play.Click ("Settings");
		Assert.EndsWith ("animation ShowSettingsButtons", Play.Shows ("GUI_MainMenu"));
		// A second click on Help hides the help buttons again.
		Play.Click ("Help", "Help");
		Assert.EndsWith ("animation HideHelpButtons", Play.Shows ("GUI_MainMenu"));
		Play.Click ("Info", "Settings");
		Assert.NotNull (Play.O ("GUI_HelpPage"));
		Assert.EndsWith ("animation HideHelpButtons", Play.Shows ("GUI_MainMenu"));
		// Clicking the help page closes it within half a second.
		Play.Click ("GUI_HelpPage");
		Engine.Wait (0.5f);
		Assert.Null (Play.O ("GUI_HelpPage"));
		Play.Click ("Settings", "About");
		Assert.EndsWith ("animation HideSettingsButtons", Play.Shows ("GUI_MainMenu"));
		Assert.NotNull (Play.O ("GUI_AboutPage"));
		// The hover texture follows the pointer: Play shows play_hover, then goes back to play
		// once Exit is hovered.
		Engine.Hover (Play.O ("Play"));
		Assert.Equal ("play_hover", Play.Texture ("Play"));
		Engine.Hover (Play.O ("Exit"));
		Assert.Equal ("play", Play.Texture ("Play"));
		Assert.Equal ("exit_hover", Play.Texture ("Exit"));
	}

	[Fact]
	public void SoundAndMusicButtonsMuteAndAreRestoredAtTheNextStart ()
	{
		Play.Start ();
		Play.Click ("Sound", "Music");
		Assert.Equal (new[] { 1, 1 }, new[] { PlayerPrefs.GetInt ("pSoundIsMuted"), PlayerPrefs.GetInt ("pMusicIsMuted") });
		// Start(true) keeps the saved settings, so the mute state from the last run is restored
		// and the music volume is 0.
		Play.Start (true);
		Assert.Equal ("sound_off", Play.Texture ("Sound"));
		Assert.Equal ("music_off", Play.Texture ("Music"));
		Assert.Equal (0f, Music.volume);
		Play.Enter ("1-01");
		// With sound muted, hitting a wall plays no sound on the ball.
		Play.Hit ("ball", "Wall_Left");
		Assert.False (Play.O ("ball").audio.isPlaying);
		Play.Click ("PauseButton", "Sound", "Music");
		Assert.Equal ("sound_on", Play.Texture ("Sound"));
		Assert.Equal ("music_on", Play.Texture ("Music"));
		// Unmuting brings the music back to volume 0.2.
		Assert.Equal (0.2f, Music.volume);
		Play.Click ("Resume");
		// The pause menu's toggles are saved to the settings by the time Resume is clicked.
		Assert.Equal (new[] { 0, 0 }, new[] { PlayerPrefs.GetInt ("pSoundIsMuted"), PlayerPrefs.GetInt ("pMusicIsMuted") });
		Play.Hit ("ball", "Wall_Left");
		Assert.True (Play.O ("ball").audio.isPlaying);
	}

	[Fact]
	public void ExitKeepsTheMuteSettingsAndQuits ()
	{
		Play.Start ();
		Play.Click ("Music", "Exit");
		Assert.True (Engine.quit);
		// The default of -1 separates an unset key from a stored 0, so both mute keys are written,
		// though only Music was clicked.
		Assert.Equal (1, PlayerPrefs.GetInt ("pMusicIsMuted", -1));
		Assert.Equal (0, PlayerPrefs.GetInt ("pSoundIsMuted", -1));
	}

	[Fact]
	public void StageButtonsSetTheStageShowItsSectionsAndBackReturnsToTheMenu ()
	{
		Play.Start ();
		Play.Click ("Play", "Stage1Button");
		// Section sprites follow the unlock keys: sections 1 and 2 hold the unlocked levels 1-01
		// and 1-06, and section 3 (from 1-11) has none yet.
		Assert.Equal ("1", Play.GM.GetCurrentStage ());
		Assert.Equal ("section1", Play.Sprite ("Stage 1"));
		Assert.Equal ("section2", Play.Sprite ("Stage 2"));
		Assert.Equal ("section3_locked", Play.Sprite ("Stage 3"));
		Play.Click ("Stage2Button");
		Assert.Equal ("banner_stage2", Play.Sprite ("StageBanner"));
		// Stage 2 has no unlocked level, so its first section shows locked.
		Assert.Equal ("section1_locked", Play.Sprite ("Stage 1"));
		Play.Click ("StageBackButton");
		Assert.EndsWith ("animation ShowMain", Play.Shows ("GUI_MainMenu"));
	}

	[Fact]
	public void LevelSelectShowsLocksMedalsAndPicturesAndPlaysAnUnlockedLevel ()
	{
		Play.Start ();
		// A medal saved before opening level select shows in the medal slot.
		PlayerPrefs.SetInt ("1-01SilverMedal", 1);
		Play.Click ("Play", "Stage1Button", "Stage 1", "Level 1");
		Assert.Equal ("level1", Play.Sprite ("Level 1"));
		Assert.Equal ("level2_locked", Play.Sprite ("Level 2"));
		Assert.Equal ("medal_silver", Play.Sprite ("Medal 1"));
		Assert.Equal ("medal_none", Play.Sprite ("Medal 2"));
		Assert.EndsWith ("texture picture_1-01", Play.Shows ("WindowPicture"));
		Assert.Equal (3, Play.GM.GetCurrentLives ());
		Play.Click ("PlayButton");
		// The level loads after 0.9 s and before 1.1 s; Play.Enter's wait of 1.2 s covers this.
		Engine.Wait (0.9f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Engine.Wait (0.2f);
		Assert.Equal ("1-01", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartBringsThePaddleWithItsBallTheHudGameMusicAndASave ()
	{
		Play.Start ();
		string log = Play.Log (() => Play.Enter ("1-01"));
		// The ball starts on the paddle at y = -12.25, attached to it.
		Assert.Equal (new Vector3 (0, -12.25f, 0), At ("ball"));
		Assert.Single (Play.Get<PaddleScript> ("paddle").attachedBalls);
		Assert.NotNull (Play.O ("TouchPad"));
		Assert.Equal (new[] { "0", "X  3", "1-01" }, new[] { Play.Text ("Score"), Play.Text ("Lives"), Play.Text ("Level") });
		Assert.NotNull (Play.O ("PauseButton"));
		Assert.Equal ("song_game", Music.clip.name);
		// Entering a level saves the level and lives right away.
		Assert.Equal ("1-01", PlayerPrefs.GetString ("S_level"));
		Assert.Equal (3, PlayerPrefs.GetInt ("S_lives"));
		// On the first entry, no interstitial ad is shown.
		Assert.Contains ("dont show int", log);
	}

	[Fact]
	public void PaddleMovesWithinTheLevelAndLaunchesItsBallByItsPlace ()
	{
		Play.Start ();
		Play.Enter ("1-01");
		Engine.Axis ("Horizontal", 1);
		// One step at axis 1 moves the paddle 0.25; a second of holding it stops the paddle at x =
		// 10.5, with the attached ball following.
		Assert.Equal (0.25f, At ("paddle").x, 3);
		Engine.Wait (1);
		Assert.Equal (10.5f, At ("paddle").x);
		Assert.Equal (10.5f, At ("ball").x);
		Engine.Axis ("Horizontal", -1);
		Assert.Equal (10.25f, At ("ball").x, 3);
		Engine.Axis ("Horizontal", 0);
		// With the ball placed 0.4 to the right on the paddle, launching sends it at speed 12 and
		// about 45 degrees; Atan2 is turned to degrees and allowed ±0.2.
		Play.Get<PaddleScript> ("paddle").attachedBalls[0].SetPosition (0.4f);
		Engine.Press ("LaunchBall");
		Assert.Equal (12f, Velocity ("ball").magnitude, 3);
		Assert.InRange (Math.Atan2 (Velocity ("ball").y, Velocity ("ball").x) * 180 / Math.PI, 44.8, 45.2);
		Assert.Empty (Play.Get<PaddleScript> ("paddle").attachedBalls);
	}

	[Fact]
	public void BricksTakeHitsAsTheirKindDoesAndScore ()
	{
		Play.Start ();
		Play.Enter ("1-02");
		// A gold brick takes three hits, and its sprite steps through brick_gold2 and brick_gold3
		// before it is destroyed; a metal brick survives three hits.
		Play.Hit ("ball", "goldBrick");
		Assert.Equal ("brick_gold2", Play.Sprite ("goldBrick"));
		Play.Hit ("ball", "goldBrick");
		Assert.Equal ("brick_gold3", Play.Sprite ("goldBrick"));
		Play.Hit ("ball", "goldBrick");
		Assert.Null (Play.O ("goldBrick"));
		for (int i = 0; i < 3; i++) Play.Hit ("ball", "metalBrick");
		Assert.NotNull (Play.O ("metalBrick"));
		Play.Hit ("ball", "bombBrick");
		foreach (string brick in new[] { "bombBrick", "brick 1", "brick 2", "brick 3" }) Assert.Null (Play.O (brick));
		// Score 5 is one point each for the gold brick, the bomb and the three bricks the bomb
		// destroys.
		Assert.Equal ("5", Play.Text ("Score"));
		Play.Hit ("ball", "timerBrick");
		Assert.False (Play.O ("timerBrick").collider2D.enabled);
		// A hit timer brick turns its collider off and has it back on by 25.2 s.
		Engine.Wait (25.2f);
		Assert.True (Play.O ("timerBrick").collider2D.enabled);
	}

	[Fact]
	public void ClearingALevelShowsTheWinScreenKeepsAMedalAndNextLoadsTheNextLevel ()
	{
		Play.Start ();
		Play.Enter ("1-01");
		GameObject paddle = Play.O ("paddle");
		// One lost life before clearing means silver instead of gold.
		Play.Touch ("ball", "KillZone");
		Play.Hit ("ball", "brick 1");
		Play.Hit ("ball", "brick 2");
		// The win screen appears after 0.9 s and before 1.1 s.
		Engine.Wait (0.9f);
		Assert.Null (Play.O ("GUI_WinScreen"));
		Engine.Wait (0.2f);
		Assert.NotNull (Play.O ("GUI_WinScreen"));
		Assert.Equal (new[] { 0, 1 }, new[] { PlayerPrefs.GetInt ("1-01GoldMedal"), PlayerPrefs.GetInt ("1-01SilverMedal") });
		Play.Click ("Next");
		Engine.Wait (1.1f);
		Assert.Equal ("1-02", Application.loadedLevelName);
		// Next loads 1-02 with the same paddle object and a fresh ball attached to it.
		Assert.Same (paddle, Play.O ("paddle"));
		Assert.Single (Play.Get<PaddleScript> ("paddle").attachedBalls);
	}

	[Fact]
	public void EachPowerUpCaughtByThePaddleTakesEffect ()
	{
		Play.Start ();
		Play.Enter ("1-03");
		// Catch(k) takes power-up k-1, so k = 1..8 catches Gun through MegaBalls; after Balls (k =
		// 5), half a second later there are five balls.
		for (int k = 1; k <= 8; k++) {
			Play.Catch (k);
			if (k == 1) Assert.Equal ("paddle_laser", Play.Sprite ("paddle"));
			if (k == 5) Engine.Wait (0.5f);
			if (k == 5) Assert.Equal (5, Play.Count ("ball"));
		}
		// The four timed power-ups fill the HUD slots in the order they were caught.
		Assert.Equal (new[] { "icon_gun", "icon_grow", "icon_bar", "icon_magnet" }, new[] { Play.Sprite ("Slot1"), Play.Sprite ("Slot2"), Play.Sprite ("Slot3"), Play.Sprite ("Slot4") });
		Assert.True (Play.O ("paddle").transform.localScale.x >= 2.75f);
		Assert.NotNull (Play.O ("protectionBar(Clone)"));
		// Eight bricks give 8 points, and the Points power-up adds an amount the test allows from
		// 3 to 14.
		Assert.InRange (int.Parse (Play.Text ("Score")), 8 + 3, 8 + 14);
		// The Lives power-up raises the lives from 3 to 4.
		Assert.Equal ("X  4", Play.Text ("Lives"));
		Engine.Wait (6);
		// Count reads ball#1, ball#2 and so on until one is missing, so this counts the numbered
		// balls six seconds after MegaBalls.
		Assert.InRange (Play.Count ("ball"), 104, 106);
	}

	[Fact]
	public void LosingEveryBallCostsALifeAndTheLastLifeEndsTheGame ()
	{
		Play.Start ();
		Play.Enter ("1-01");
		// Losing the only ball costs a life and brings a new ball; losing the last life stops the
		// music, clears the saved game and turns off the touch pad.
		Play.Touch ("ball", "KillZone");
		Assert.Equal ("X  2", Play.Text ("Lives"));
		Assert.Equal (1, Play.Count ("ball"));
		Play.Touch ("ball", "KillZone");
		Play.Touch ("ball", "KillZone");
		Assert.False (Music.isPlaying);
		Assert.False (GameManagerScript.S_exists);
		Assert.False (Play.Get<TouchPadScript> ("TouchPad").enabled);
		Engine.Wait (1.1f);
		Assert.NotNull (Play.O ("GUI_GameOver"));
		Play.Start (true);
		// With the saved game cleared, a new start shows Resume as blank.
		Assert.Equal ("resume_blank", Play.Texture ("Resume"));
	}

	[Fact]
	public void PauseStopsTimeAndMusicAndItsMenuWorks ()
	{
		Play.Start ();
		Play.Enter ("1-01");
		Play.Click ("PauseButton");
		// Pausing sets timeScale to 0, stops the music and turns off the touch pad; Resume undoes
		// all three and closes the menu.
		Assert.Equal (0f, Time.timeScale);
		Assert.False (Music.isPlaying);
		Assert.False (Play.Get<TouchPadScript> ("TouchPad").enabled);
		Play.Click ("Resume");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Music.isPlaying);
		Assert.True (Play.Get<TouchPadScript> ("TouchPad").enabled);
		Assert.Null (Play.O ("GUI_PauseMenu"));
		GameObject ball = Play.O ("ball");
		Play.Click ("PauseButton", "ResetBalls", "Help");
		// The variable still holds the old reference, so the check uses the object type's ==
		// operator rather than Assert.Null to see that the ball was destroyed.
		Assert.True (ball == null);
		Assert.Equal (1, Play.Count ("ball"));
		Assert.NotNull (Play.O ("GUI_HelpPage"));
		Play.Start ();
		Play.Enter ("1-01");
		Play.Click ("PauseButton", "LevelSelect");
		// LevelSelect goes back to the main menu with stage select showing and timeScale reset to
		// 1, so the pause does not carry over.
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.EndsWith ("animation ShowStageSelect", Play.Shows ("GUI_StageSelect"));
		Assert.Equal (1f, Time.timeScale);
		Play.Click ("Stage1Button", "Stage 1", "Level 1", "PlayButton");
		Engine.Wait (1.2f);
		// A level reached through the menu after a pause still pauses and resumes the music.
		Play.Click ("PauseButton");
		Assert.False (Music.isPlaying);
		Play.Click ("Resume");
		Assert.True (Music.isPlaying);
	}

	[Fact]
	public void ClosingThePauseMenusHelpPageHandsBackToThePauseMenu ()
	{
		Play.Start ();
		Play.Enter ("1-01");
		Play.Click ("PauseButton", "Help");
		// Closing the pause menu's help page and then resuming writes nothing to the console and
		// leaves time running.
		Assert.Equal ("", Play.Log (() => Play.Click ("GUI_HelpPage", "Resume")));
		Assert.Equal (1f, Time.timeScale);
		Assert.Null (Play.O ("GUI_PauseMenu"));
		Engine.Wait (1f);
		Assert.Null (Play.O ("GUI_HelpPage"));
	}

	[Fact]
	public void ResumeLoadsTheSavedGameAndDoesNothingWithoutOne ()
	{
		Play.Start ();
		Assert.Equal ("resume_blank", Play.Texture ("Resume"));
		// With no saved game, Resume does nothing, so the menu is still loaded after 1.1 s.
		Play.Click ("Resume");
		Engine.Wait (1.1f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		PlayerPrefs.SetInt ("S_exists", 1);
		PlayerPrefs.SetInt ("S_score", 7);
		PlayerPrefs.SetInt ("S_lives", 2);
		PlayerPrefs.SetString ("S_level", "1-02");
		PlayerPrefs.SetString ("S_stage", "1");
		// The S_ keys act as a saved game: after a restart that keeps them, Resume loads 1-02 with
		// score 7 and 2 lives.
		Play.Start (true);
		Assert.Equal ("resume", Play.Texture ("Resume"));
		Play.Click ("Resume");
		Engine.Wait (1.1f);
		Assert.Equal ("1-02", Application.loadedLevelName);
		Assert.Equal (new[] { "7", "X  2" }, new[] { Play.Text ("Score"), Play.Text ("Lives") });
	}

	[Fact]
	public void ReloadAfterAResumedGameIsLostRestartsTheSavedLevelsSection ()
	{
		Play.Start ();
		PlayerPrefs.SetInt ("S_exists", 1);
		PlayerPrefs.SetInt ("S_score", 40);
		PlayerPrefs.SetInt ("S_lives", 1);
		// 1-07 is in the second section (1-06 to 1-10), so losing its one saved life and reloading
		// restarts that section at 1-06 with 3 lives; the 2 s wait covers the game-over screen.
		PlayerPrefs.SetString ("S_level", "1-07");
		PlayerPrefs.SetString ("S_stage", "1");
		PlayerPrefs.SetInt ("unlocked1-07", 1);
		Play.Start (true);
		Play.Click ("Resume");
		Engine.Wait (1.1f);
		Play.Touch ("ball", "KillZone");
		Engine.Wait (2f);
		Play.Click ("Reload");
		Engine.Wait (1.1f);
		Assert.Equal ("1-06", Application.loadedLevelName);
		Assert.Equal ("X  3", Play.Text ("Lives"));
	}

	[Fact]
	public void TheBannerShowsBackAtTheMainMenuAndInterstitialsWaitForTheirTurn ()
	{
		Play.Start ();
		// The banner is hidden at first and shows again after returning to the main menu.
		Assert.Contains ("banner hidden", Engine.Show ());
		string log = Play.Log (delegate {
			for (int i = 0; i < 16; i++) {
				Play.Enter ("1-01");
				Play.Click ("PauseButton", "MainMenu");
			}
		});
		Assert.Contains ("banner shown", Engine.Show ());
		// Backing up five characters before the first "show int" lands on "dont ", so the first
		// decision is not to show.
		Assert.StartsWith ("dont show int", log.Substring (log.IndexOf ("show int") - 5));
		Assert.Contains ("show interstitial", log);
		// Past the first four decisions, a later one still declines, so interstitials come only on
		// some turns.
		Assert.Contains ("dont show int", string.Join (",", log.Split ('\n').Where (l => l.Contains ("show int")).Skip (4)));
	}

	[Fact]
	public void DemoPaddleLaunchesAfterThreeSecondsAtFortyFiveDegreesAndFollowsTheBall ()
	{
		Play.Start ();
		// The menu's demo ball is still at rest after 2.9 s and launched at speed 12 and about 45
		// degrees by 3.1 s.
		Engine.Wait (2.9f);
		Assert.Equal (0f, Velocity ("ball").magnitude);
		Engine.Wait (0.2f);
		Assert.Equal (12f, Velocity ("ball").magnitude, 3);
		Assert.InRange (Math.Atan2 (Velocity ("ball").y, Velocity ("ball").x) * 180 / Math.PI, 44.8, 45.2);
		Play.O ("ball").transform.position = new Vector3 (3, 0, 0);
		// One frame later the demo paddle's x matches the ball's x.
		Engine.Frame ();
		Assert.Equal (3f, At ("paddle").x);
	}

	[Fact]
	public void ButtonsAndTextsAreSizedFromTheScreenAndEffectsCleanUp ()
	{
		Play.Start ();
		// The Play button's inset is 120 by 50, centred on its position.
		Assert.Equal (new Rect (-60, -25, 120, 50), Play.O ("Play").guiTexture.pixelInset);
		Assert.Equal (0.5625f, Camera.main.aspect);
		Play.Enter ("1-03");
		Assert.Equal (31, Play.O ("Score").guiText.fontSize);
		// Lives (power-up 5) gives a fly-away text that is gone within 2.9 s; Gun (power-up 0)
		// shows the tutorial, which goes between 2.9 and 3.1 s.
		Play.Catch (6);
		Play.Catch (1);
		Assert.NotNull (Play.O ("FlyTextLife(Clone)"));
		Engine.Wait (2.9f);
		Assert.Null (Play.O ("FlyTextLife(Clone)"));
		Assert.NotNull (Play.O ("Tutorial"));
		Engine.Wait (0.2f);
		Assert.Null (Play.O ("Tutorial"));
	}

	[Fact]
	public void PlayGamesClientIsTheAndroidClientOutsideTheEditor ()
	{
		// Application.isEditor is always false here, so the factory gives the Android client.
		Assert.IsType<GooglePlayGames.Android.AndroidClient> (GooglePlayGames.PlayGamesClientFactory.GetPlatformPlayGamesClient ());
	}
}
