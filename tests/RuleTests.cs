/*
 * Pins down the single rules behind the player's jobs: brick hits, chains and spawners, power-up
 * drops and timers, teleporters, unlocks, medals and reloads, ball speed, pause guards, ad timing
 * and level-select locks. Where a rule needs an exact setup, the tests go past player input: they
 * set script fields, spawn power-ups at the paddle, clone bricks with Object.Instantiate, or call
 * Die, BlowUp and PressedPause directly. Each test starts from Play.Start, and its waits sit just
 * past the delay being checked.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	static Vector3 At (string name) { return Play.O (name).transform.position; }
	static Rigidbody2D Body (string name) { return Play.O (name).rigidbody2D; }
	/// <summary>
	/// The four HUD slot sprites, left to right.
	/// </summary>
	static string[] Slots () { return new[] { Play.Sprite ("Slot1"), Play.Sprite ("Slot2"), Play.Sprite ("Slot3"), Play.Sprite ("Slot4") }; }

	// a power-up of that type falls from the paddle's place
	static void Spawn (int type)
	{
		// Types use the same order as the list in Play.Catch, so 0 is Gun and 8 is LightningGun;
		// the frame lets the new power-up take part before it is touched.
		Play.GM.powerUpScript.Spawn (At ("paddle"), type);
		Engine.Frame ();
	}

	/// <summary>
	/// Breaks brick 1 and brick 2 and waits 1.1 s, just past the win screen's delay; the levels
	/// these tests win are cleared by those two bricks.
	/// </summary>
	static void Win ()
	{
		Play.Hit ("ball", "brick 1");
		Play.Hit ("ball", "brick 2");
		Engine.Wait (1.1f);
	}

	// Bricks

	[Fact]
	public void CountedBricksEndTheLevelWithMetalLeftAndSpawnedBricksCounted ()
	{
		Play.Start ();
		Play.Enter ("1-02");
		Play.Hit ("ball", "bombBrick");
		for (int i = 0; i < 3; i++) Play.Hit ("ball", "goldBrick");
		Play.Hit ("ball", "spawnerBrick1");
		// Mode 5 set on spawnerBrick2 before it is hit passes to the spawner clone it leaves,
		// together with moveDir -1 and type -1.
		Play.Get<SpawnerBrick2Script> ("spawnerBrick2").childPowerUpMode = 5;
		Play.Hit ("ball", "spawnerBrick2");
		SpawnerBrick1Script left = Play.Get<SpawnerBrick1Script> ("spawnerBrick1(Clone)");
		Assert.Equal (new[] { -1, 5, -1 }, new[] { left.moveDir, left.childPowerUpMode, left.childPowerUpType });
		Play.Hit ("ball", "spawnerBrick1(Clone)");
		// The clone's child brick carries mode 5 in turn; #2 picks the second child by Count's
		// naming.
		Assert.Equal (5, Play.Get<BrickScript> ("childBrick(Clone)#2").powerupMode);
		Play.Hit ("ball", "childBrick(Clone)");
		Engine.Wait (1.1f);
		// One child brick is still standing, so there is no win yet; once it goes the level is
		// won, though the metal brick remains.
		Assert.Null (Play.O ("GUI_WinScreen"));
		Play.Hit ("ball", "childBrick(Clone)");
		Engine.Wait (1.1f);
		Assert.NotNull (Play.O ("GUI_WinScreen"));
		Assert.NotNull (Play.O ("metalBrick"));
	}

	[Fact]
	public void ABrickTakesHitsOnlyWhileUnhitAndDiesOnce ()
	{
		Play.Start ();
		Play.Enter ("1-01");
		BrickScript brick = Play.Get<BrickScript> ("brick 1");
		// With unhit false, a hit is ignored and the brick stays.
		brick.unhit = false;
		Play.Hit ("ball", "brick 1");
		Assert.NotNull (Play.O ("brick 1"));
		// Calling Die twice scores once, and brick 2 still stands, so no win screen.
		brick.Die ();
		brick.Die ();
		Engine.Wait (1.1f);
		Assert.Equal ("1", Play.Text ("Score"));
		Assert.Null (Play.O ("GUI_WinScreen"));
	}

	[Fact]
	public void PowerUpsDropByTheBricksChanceAndType ()
	{
		Play.Start ();
		Play.Enter ("1-03");
		Play.Hit ("ball", "brick 3");
		Assert.NotNull (Play.O ("PowerUp_Grow"));
		GameObject plain = Play.O ("brick 1");
		// powerupMode 0 drops nothing.
		plain.GetComponent<BrickScript> ().powerupMode = 0;
		Play.Hit ("ball", "brick 1");
		Assert.Null (Play.O ("PowerUp_Gun"));
		for (int i = 0; i < 300; i++) {
			BrickScript brick = ((GameObject)UnityEngine.Object.Instantiate (Play.O ("brick 2"))).GetComponent<BrickScript> ();
			brick.powerupMode = 3;
			brick.powerupType = -1;
			// 300 clones in mode 3 with type -1 give a random number of drops; the -1 removes the
			// PowerUp_Grow line from brick 3, and at least 8 different types must appear.
			brick.BlowUp ();
		}
		string[] drops = Engine.Show ().Split ('\n').Where (l => l.StartsWith ("PowerUp_")).ToArray ();
		Assert.InRange (drops.Length - 1, 60, 140);
		Assert.True (drops.Select (l => l.Substring (0, l.IndexOf (' '))).Distinct ().Count () >= 8);
	}

	[Fact]
	public void ABombBlowsUpTheBricksBesideItAndSetsOffTheBombBesideIt ()
	{
		Play.Start ();
		Play.Enter ("1-02");
		// A second bomb at y = 5.5 and a brick at y = 5 sit beside the bricks the first bomb
		// reaches.
		UnityEngine.Object.Instantiate (Play.O ("bombBrick"), new Vector3 (0, 5.5f, 0), Quaternion.identity).name = "bombBrick";
		UnityEngine.Object.Instantiate (Play.O ("brick 1"), new Vector3 (0, 5, 0), Quaternion.identity).name = "brick 4";
		Play.Hit ("ball", "bombBrick");
		foreach (string brick in new[] { "brick 1", "brick 2", "brick 3" }) Assert.Null (Play.O (brick));
		// The chained bomb and its neighbour last past the first blast and are gone within 0.2 s.
		Assert.NotNull (Play.O ("bombBrick"));
		Assert.NotNull (Play.O ("brick 4"));
		Engine.Wait (0.2f);
		Assert.Null (Play.O ("bombBrick"));
		Assert.Null (Play.O ("brick 4"));
		// Score 6 is both bombs plus the four bricks.
		Assert.Equal ("6", Play.Text ("Score"));
	}

	[Fact]
	public void SpawnerBricksStepEachSecondLeaveChildrenAndTurnAtTheEdge ()
	{
		Play.Start ();
		Play.Enter ("1-02");
		Engine.Wait (1);
		// After one second each spawner has moved one unit and left a child where it was.
		Assert.Equal (7f, At ("spawnerBrick1").x);
		Assert.Equal (6f, At ("childBrick(Clone)").x);
		Assert.Equal (-7f, At ("spawnerBrick2").x);
		Assert.Equal (-6f, At ("spawnerBrick1(Clone)").x);
		Engine.Wait (4);
		// The right spawner reaches x = 10 at five seconds and heads left, and is at 9 a second
		// later; one child per second gives five children.
		Assert.Equal (10f, At ("spawnerBrick1").x);
		Assert.Equal (-1, Play.Get<BrickScript> ("spawnerBrick1").moveDir);
		Engine.Wait (1);
		Assert.Equal (9f, At ("spawnerBrick1").x);
		Assert.Equal (5, Play.Count ("childBrick(Clone)"));
	}

	[Fact]
	public void ATeleporterSendsWhatEntersToItsExitAndNotBack ()
	{
		Play.Start ();
		Play.Enter ("1-02");
		Engine.Press ("LaunchBall");
		Play.Touch ("ball", "teleporterIn");
		Assert.Equal (At ("teleporterOut"), At ("ball"));
		Play.Touch ("ball", "teleporterOut");
		// Touching the exit right after arriving does nothing; only after the ball leaves the exit
		// does touching it send the ball back to the entry.
		Assert.Equal (At ("teleporterOut"), At ("ball"));
		Engine.Leave (Play.O ("ball"), Play.O ("teleporterOut"));
		Play.Touch ("ball", "teleporterOut");
		Assert.Equal (At ("teleporterIn"), At ("ball"));
	}

	// Winning: unlocks, medals, reload

	[Fact]
	public void TheEndOfASectionUnlocksItsLevelsAndTheNextAndReturnsToLevelSelect ()
	{
		Play.Start ();
		Play.Enter ("1-05");
		Win ();
		Play.Click ("Next");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// Winning 1-05 unlocks the levels of its section and the first level of the next (1-06),
		// but not 1-07, and Next returns to level select.
		for (int n = 1; n <= 6; n++) Assert.Equal (1, PlayerPrefs.GetInt ("unlocked1-0" + n));
		Assert.Equal (0, PlayerPrefs.GetInt ("unlocked1-07"));
		Assert.Contains ("trigger ReturnToLevelSelect", Play.Shows ("GUI_LevelSelect"));
		Assert.Equal ("level2", Play.Sprite ("Level 2"));
	}

	[Fact]
	public void TheEndOfAStageUnlocksTheNextShowsThisOneClearedAndSavesNoMore ()
	{
		Play.Start ();
		Play.Enter ("1-15");
		Assert.Equal ("1-15", PlayerPrefs.GetString ("S_level"));
		Win ();
		Play.Click ("Next");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// The stage's last level unlocks 2-01 and the whole last section from 1-11, and marks the
		// stage button cleared.
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked2-01"));
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocked1-11"));
		Assert.Equal ("stage1_cleared", Play.Texture ("Stage1Button"));
		Assert.False (GameManagerScript.S_exists);
		// With the saved game cleared, entering 1-01 leaves S_level at 1-15, so nothing is saved
		// any more.
		Play.Enter ("1-01");
		Assert.Equal ("1-15", PlayerPrefs.GetString ("S_level"));
	}

	[Fact]
	public void TheMedalFollowsTheLivesLost ()
	{
		// Each round restarts with cleared settings: 0 lives lost gives gold and 2 lost gives
		// bronze; silver (1 lost) is covered in the job tests.
		foreach (int lost in new[] { 0, 2 }) {
			Play.Start ();
			Play.Enter ("1-01");
			for (int i = 0; i < lost; i++) Play.Touch ("ball", "KillZone");
			Win ();
			Assert.Equal (lost == 0 ? 1 : 0, PlayerPrefs.GetInt ("1-01GoldMedal"));
			Assert.Equal (lost == 2 ? 1 : 0, PlayerPrefs.GetInt ("1-01BronzeMedal"));
			Assert.Equal (0, PlayerPrefs.GetInt ("1-01SilverMedal"));
		}
	}

	[Fact]
	public void ReloadReplaysOrRestartsALockedSectionWithLivesResetAndMenuGoesToLevelSelect ()
	{
		Play.Start ();
		Play.Enter ("1-04");
		Play.Touch ("ball", "KillZone");
		Win ();
		// 1-05 is still locked, so Reload restarts the section at 1-01 with 3 lives; after 1-05 is
		// unlocked, Reload replays 1-04.
		Play.Click ("Reload");
		Engine.Wait (1.1f);
		Assert.Equal ("1-01", Application.loadedLevelName);
		Assert.Equal ("X  3", Play.Text ("Lives"));
		Win ();
		Play.Click ("Menu");
		Assert.Contains ("trigger ReturnToLevelSelect", Play.Shows ("GUI_LevelSelect"));
		PlayerPrefs.SetInt ("unlocked1-05", 1);
		Play.Enter ("1-04");
		Win ();
		Play.Click ("Reload");
		Engine.Wait (1.1f);
		Assert.Equal ("1-04", Application.loadedLevelName);
	}

	// Power-ups

	[Fact]
	public void TimedPowerUpsEndOneByOneAndLeaveTheHud ()
	{
		Play.Start ();
		Play.Enter ("1-03");
		// Gun, Grow, Bar and Magnet are caught; Gun ends by 5.2 s and the slots shift left.
		foreach (int k in new[] { 1, 3, 4, 7 }) Play.Catch (k);
		Engine.Wait (5.2f);
		Assert.Equal ("paddle_normal", Play.Sprite ("paddle"));
		Assert.Equal (new[] { "icon_grow", "icon_bar", "icon_magnet", "icon_empty" }, Slots ());
		Engine.Wait (5);
		// The bar starts its removal animation by about 10 s and is gone within 2.4 s more, while
		// Grow's end brings the paddle's scale back to about 1.55.
		Assert.EndsWith ("animation removeBar", Play.Shows ("protectionBar(Clone)"));
		Assert.Equal (new[] { "icon_grow", "icon_magnet", "icon_empty", "icon_empty" }, Slots ());
		Engine.Wait (2.4f);
		Assert.Null (Play.O ("protectionBar(Clone)"));
		Assert.InRange (Play.O ("paddle").transform.localScale.x, 1.45f, 1.65f);
		Assert.Equal (new[] { "icon_magnet", "icon_empty", "icon_empty", "icon_empty" }, Slots ());
		Engine.Wait (3);
		Assert.Equal (new[] { "icon_empty", "icon_empty", "icon_empty", "icon_empty" }, Slots ());
	}

	[Fact]
	public void LightningFiresOneBeamThatBreaksBricksUpToMetal ()
	{
		Play.Start ();
		Play.Enter ("1-02");
		// The lightning beam breaks brick 3 and the bomb but stops at the metal brick, so brick 1
		// beyond it stays; the beam's y scale is 21.5.
		Spawn (8);
		Play.Touch ("PowerUp_LightningGun", "paddle");
		Assert.Equal ("paddle_lightning", Play.Sprite ("paddle"));
		Assert.NotNull (Play.O ("paddleLightning"));
		Engine.Press ("LaunchBall");
		Assert.Null (Play.O ("brick 3"));
		Assert.Null (Play.O ("bombBrick"));
		Assert.NotNull (Play.O ("metalBrick"));
		Assert.NotNull (Play.O ("brick 1"));
		Assert.Equal (21.5f, Play.O ("Lightning_FX(Clone)").transform.localScale.y, 3);
		// The paddle is back to normal after one shot, and the beam is gone by 0.35 s, so a second
		// press fires nothing.
		Assert.Equal ("paddle_normal", Play.Sprite ("paddle"));
		Engine.Wait (0.35f);
		Assert.Null (Play.O ("Lightning_FX(Clone)"));
		Engine.Press ("LaunchBall");
		Assert.Null (Play.O ("Lightning_FX(Clone)"));
	}

	[Fact]
	public void TheGunFiresLasersThatBreakABrickAndStopAtMetalOrTheTopWallAndTeachesOnce ()
	{
		Play.Start ();
		Play.Enter ("1-02");
		Spawn (0);
		Play.Touch ("PowerUp_Gun", "paddle");
		// The tutorial shows on the first Gun only; after a restart that keeps the settings, it
		// does not show again.
		Assert.NotNull (Play.O ("Tutorial"));
		Engine.Press ("LaunchBall");
		Assert.True (At ("projectile").y > At ("paddle").y);
		Play.Touch ("projectile", "brick 3");
		Assert.Null (Play.O ("brick 3"));
		Assert.Null (Play.O ("projectile"));
		Engine.Press ("LaunchBall");
		Play.Touch ("projectile", "metalBrick");
		Assert.Null (Play.O ("projectile"));
		Assert.NotNull (Play.O ("metalBrick"));
		Engine.Press ("LaunchBall");
		// A laser passes a side wall but is destroyed at the top wall.
		Play.Touch ("projectile", "Wall_Left");
		Assert.NotNull (Play.O ("projectile"));
		Play.Touch ("projectile", "Wall_Top2");
		Assert.Null (Play.O ("projectile"));
		Play.Start (true);
		Play.Enter ("1-02");
		Spawn (0);
		Play.Touch ("PowerUp_Gun", "paddle");
		Assert.Null (Play.O ("Tutorial"));
	}

	[Fact]
	public void TheMagnetHoldsTheBallWhereItLandsUntilLaunched ()
	{
		Play.Start ();
		Play.Enter ("1-03");
		// Catch(7) takes the Magnet; the ball landing at x = 0.4 is held at that x on y = -12.25
		// with no speed, and then launches at about 45 degrees.
		Play.Catch (7);
		Engine.Press ("LaunchBall");
		Play.O ("ball").transform.position = new Vector3 (0.4f, -12, 0);
		Play.Touch ("ball", "paddle");
		Assert.Equal (0f, Body ("ball").velocity.magnitude);
		Assert.Equal (new Vector3 (0.4f, -12.25f, 0), At ("ball"));
		Engine.Press ("LaunchBall");
		Assert.InRange (Math.Atan2 (Body ("ball").velocity.y, Body ("ball").velocity.x) * 180 / Math.PI, 44.8, 45.2);
	}

	// Ball, pause, losing, ads, level select

	[Fact]
	public void TheBallKeepsItsSpeedLeavesThePaddleByWhereItHitAndSounds ()
	{
		Play.Start ();
		Play.Enter ("1-02");
		Engine.Press ("LaunchBall");
		// Speed is held between limits: (30, 30), about 42.4, comes back to 15, and (1, 1) goes up
		// to 12.
		Body ("ball").velocity = new Vector2 (30, 30);
		Engine.Frame ();
		Assert.Equal (15f, Body ("ball").velocity.magnitude, 3);
		Body ("ball").velocity = new Vector2 (1, 1);
		Engine.Frame ();
		Assert.Equal (12f, Body ("ball").velocity.magnitude, 3);
		// A nearly flat path gets more vertical speed.
		Body ("ball").velocity = new Vector2 (13, 0.5f);
		Engine.Frame ();
		Assert.True (Body ("ball").velocity.y > 0.5f);
		// Hitting 0.5 to the right of centre gives an x/y ratio of 0.5; after GrowPaddle(2.75) the
		// same spot gives 0.25.
		foreach (float size in new[] { 1f, 0.5f }) {
			Play.O ("ball").transform.position = new Vector3 (0.5f, -12.5f, 0);
			Body ("ball").velocity = new Vector2 (0, -12);
			Play.Touch ("ball", "paddle");
			Assert.Equal ("sfx_paddle", Play.O ("ball").audio.clip.name);
			Assert.Equal (0.5f * size, Body ("ball").velocity.x / Body ("ball").velocity.y, 3);
			Play.Get<PaddleScript> ("paddle").GrowPaddle (2.75f);
		}
		Play.Hit ("ball", "Wall_Left");
		Assert.Equal ("sfx_wall", Play.O ("ball").audio.clip.name);
		Play.Hit ("ball", "metalBrick");
		Assert.Equal ("sfx_metal", Play.O ("ball").audio.clip.name);
	}

	[Fact]
	public void PauseOpensOnceOnlyWhileTheLevelPlaysAndSaveQuitAsksFirst ()
	{
		Play.Start ();
		Play.Enter ("1-01");
		Play.Hit ("ball", "brick 1");
		Play.Click ("PauseButton");
		// A second pause request opens no second menu.
		Play.Get<HUDScript> ("HUD").PressedPause ();
		Engine.Frame ();
		Assert.Equal (1, Play.Count ("GUI_PauseMenu"));
		// While the quit prompt is open, Resume does nothing and time stays stopped; No closes it
		// so Resume works.
		Play.Click ("SaveQuit", "Resume");
		Assert.NotNull (Play.O ("QuitPrompt"));
		Assert.Equal (0f, Time.timeScale);
		Play.Click ("No", "Resume");
		Assert.Null (Play.O ("QuitPrompt"));
		Assert.Equal (1f, Time.timeScale);
		Play.Click ("PauseButton", "SaveQuit", "Yes");
		Assert.True (Engine.quit);
		// Yes saves the score from the one brick hit before quitting.
		Assert.Equal (1, PlayerPrefs.GetInt ("S_score"));
		Play.Start ();
		Play.Enter ("1-01");
		Win ();
		// After the level is won, the pause button opens nothing.
		Play.Click ("PauseButton");
		Assert.Null (Play.O ("GUI_PauseMenu"));
	}

	[Fact]
	public void ALostBallWithOthersLeftCostsNoLifeAndAPowerUpDiesInTheKillZone ()
	{
		Play.Start ();
		Play.Enter ("1-03");
		Play.Catch (5);
		Engine.Wait (0.5f);
		// With other balls left, losing one costs no life and leaves four.
		Play.Touch ("ball", "KillZone");
		Assert.Equal ("X  3", Play.Text ("Lives"));
		Assert.Equal (4, Play.Get<PaddleScript> ("paddle").numBalls);
		Play.Hit ("ball", "brick 2");
		Play.Touch ("PowerUp_Points", "KillZone");
		Assert.Null (Play.O ("PowerUp_Points"));
		// Score 2 is brick 5 from Catch plus brick 2; the Points power-up that falls into the kill
		// zone adds nothing.
		Assert.Equal ("2", Play.Text ("Score"));
	}

	[Fact]
	public void AnInterstitialIsAskedForAfterFiveMinutesWhateverTheCount ()
	{
		Play.Start ();
		// Once 300 s have passed, the next level entry asks for an interstitial whatever the
		// count.
		Engine.Wait (300);
		Assert.Contains ("show interstitial", Play.Log (() => Play.Enter ("1-01")));
	}

	[Fact]
	public void ALockedLevelShowsLockedAndBackStepsBackToTheStages ()
	{
		Play.Start ();
		// PlayButton on a locked level triggers ShowLocked and loads nothing.
		Play.Click ("Play", "Stage1Button", "Stage 1", "Level 2", "PlayButton");
		Assert.EndsWith ("trigger ShowLocked", Play.Shows ("GUI_LevelSelect"));
		Engine.Wait (1.1f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// Each Back steps back once: from level select to stage select, then to the main menu,
		// clearing the picture.
		Play.Click ("BackButton");
		Assert.EndsWith ("trigger PressedBack", Play.Shows ("GUI_LevelSelect"));
		Assert.EndsWith ("animation PressedStage", Play.Shows ("GUI_StageSelect"));
		Play.Click ("BackButton");
		Assert.EndsWith ("animation SlideInStageSelect", Play.Shows ("GUI_StageSelect"));
		Assert.EndsWith ("texture picture_none", Play.Shows ("WindowPicture"));
	}
}
