/*
 * Builds the game's content in code. Add makes the shared toggle textures, then MakePrefabs
 * creates every prefab once and keeps them in static fields. It then hands MainMenu and one
 * delegate per level to Engine.AddScene. Each scene builder starts with Common, which wires a
 * LevelSetupManager to those prefabs and adds the kill zone and walls; the scene's own bricks,
 * paddle or menus follow. Order matters throughout, because later objects copy references to
 * earlier ones. Make, Button, Brick and the other helpers wrap the repeated AddComponent and field
 * wiring.
 */
using UnityEngine;

// The part of the game that Unity's editor holds: its scenes and prefabs, built here in code, with the
// inspector fields wired as in the game. Art and sound are blank placeholders named after their use.
public static class Scenes
{
	/// <summary>
	/// Filled by MakePrefabs and read by every scene builder and by later prefabs, so they must be
	/// set before any scene is built.
	/// </summary>
	static GameObject paddlePrefab, levelManagerPrefab, musicManagerPrefab, touchPadPrefab, gameManagerPrefab;
	static GameObject ballPrefab, reticlePrefab, paddleLightningPrefab, dynamicAudioPrefab, helpPagePrefab;
	static GameObject bombExplosionPrefab, wormHolePrefab, childBrickPrefab, spawnerBrick1Prefab;
	/// <summary>
	/// Shared by the pause menu and the main menu, each of which gets both the on and the off image
	/// for sound and music.
	/// </summary>
	static Texture2D soundOn, soundOff, musicOn, musicOff;

	// Every scene in build order: MainMenu, then 1-01 … 3-15.
	public static void Add ()
	{
		// These come before MakePrefabs because MakeGameManager gives them to the pause menu.
		soundOn = Tex ("sound_on"); soundOff = Tex ("sound_off");
		musicOn = Tex ("music_on"); musicOff = Tex ("music_off");
		MakePrefabs ();
		Engine.AddScene ("MainMenu", MainMenu);
		foreach (string level in Levels ()) {
			// A fresh local on each pass, captured by its delegate, so each registered scene
			// builds its own level.
			string name = level;
			Engine.AddScene (name, delegate { Level (name); });
		}
	}

	static string[] Levels ()
	{
		string[] levels = new string[45];
		// Stage is i / 15 + 1, and the level within the stage is i % 15 + 1, padded to two digits.
		// So i = 0 gives 1-01, i = 14 gives 1-15, i = 15 gives 2-01 and i = 44 gives 3-15.
		for (int i = 0; i < 45; i++) levels[i] = (i / 15 + 1) + "-" + (i % 15 + 1).ToString ().PadLeft (2, '0');
		return levels;
	}

	/// <summary>
	/// Serves world objects and GUI elements alike. GUITexture and GUIText objects pass screen
	/// fractions here, such as 0.5, 0.5 for the centre.
	/// </summary>
	static GameObject Make (string name, float x, float y, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3 (x, y, 0);
		if (tag != null) go.tag = tag;
		return go;
	}

	static GameObject Prefab (GameObject go)
	{
		// The same object is returned, so callers can wrap Make inline and keep the reference.
		Engine.Prefab (go);
		return go;
	}

	static Texture2D Tex (string name) { return new Texture2D { name = name }; }
	static Sprite Spr (string name) { return new Sprite { name = name }; }
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static AudioClip[] Clips (params string[] names)
	{
		AudioClip[] clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++) clips[i] = Clip (names[i]);
		return clips;
	}

	static Sprite[] Sprites (string format, int count)
	{
		Sprite[] sprites = new Sprite[count];
		// Numbering starts at 1, so Sprites("level{0}", 5) gives level1 through level5.
		for (int i = 0; i < count; i++) sprites[i] = Spr (string.Format (format, i + 1));
		return sprites;
	}

	static void Picture (GameObject go, string sprite) { go.AddComponent<SpriteRenderer> ().sprite = Spr (sprite); }

	static void Box (GameObject go, float width, float height) { go.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height); }

	// a GUITexture button, sized from the screen
	static GameObject Button (string name, GameObject parent, float x, float y, string texture)
	{
		GameObject go = Make (name, x, y, parent);
		go.AddComponent<GUITexture> ().texture = Tex (texture);
		DynamicResizeScript resize = go.AddComponent<DynamicResizeScript> ();
		resize.buttonWidth = 120;
		resize.buttonHeight = 50;
		return go;
	}

	static GameObject Text (string name, GameObject parent, float x, float y)
	{
		GameObject go = Make (name, x, y, parent);
		go.AddComponent<GUIText> ();
		go.AddComponent<TextResizeScript> ().textHeight = 30;
		return go;
	}

	/// <summary>
	/// The prefab sits at the origin with component T and one sprite; callers add any Animator,
	/// AudioSource or collider to the returned object.
	/// </summary>
	static GameObject Effect<T> (string name, string sprite) where T : Component, new ()
	{
		GameObject go = Prefab (Make (name, 0, 0));
		go.AddComponent<T> ();
		Picture (go, sprite);
		return go;
	}

	/// <summary>
	/// Used for the paddle prefab (PaddleScript) and for the main menu's scene paddle
	/// (AIPaddleScript). It reads ballPrefab, reticlePrefab, paddleLightningPrefab and
	/// levelManagerPrefab, so it can run only after MakePrefabs has built them.
	/// </summary>
	static T Paddle<T> (string name) where T : PaddleScript, new ()
	{
		GameObject go = Make (name, 0, -12.75f, null, "paddle");
		// The box below is in local units, so with this x scale of 1.6 the collider spans 1.6 by
		// 0.5 in the world.
		go.transform.localScale = new Vector3 (1.6f, 1, 1);
		Picture (go, "paddle_normal");
		go.AddComponent<AudioSource> ();
		Box (go, 1, 0.5f);
		T paddle = go.AddComponent<T> ();
		paddle.ballPrefab = ballPrefab;
		paddle.reticle = reticlePrefab;
		paddle.paddleLightning = paddleLightningPrefab;
		// LM points at the LevelManagerScript on the prefab itself, not at a copy in any scene.
		paddle.LM = levelManagerPrefab.GetComponent<LevelManagerScript> ();
		paddle.normal = Spr ("paddle_normal");
		paddle.laser = Spr ("paddle_laser");
		paddle.lightning = Spr ("paddle_lightning");
		paddle.soundEffects = Clips ("sfx_paddle");
		return paddle;
	}

	static void MakePrefabs ()
	{
		// Built first because Brick hands it to every BrickScript and the level manager takes it
		// too; its clip is set near the end of this method.
		dynamicAudioPrefab = Prefab (Make ("DynamicAudio", 0, 0));
		dynamicAudioPrefab.AddComponent<AudioSource> ();
		dynamicAudioPrefab.AddComponent<DynamicAudioScript> ();

		ballPrefab = Prefab (Make ("ball", 0, 0, null, "ball"));
		Picture (ballPrefab, "ball");
		// Kinematic, so gravity and collisions do not push the ball around.
		ballPrefab.AddComponent<Rigidbody2D> ().isKinematic = true;
		Box (ballPrefab, 0.5f, 0.5f);
		ballPrefab.AddComponent<AudioSource> ();
		ballPrefab.AddComponent<BallScript> ().soundEffects = Clips ("sfx_wall", "sfx_metal", "sfx_paddle");

		reticlePrefab = Prefab (Make ("reticle", 0, 0));
		Picture (reticlePrefab, "reticle");
		paddleLightningPrefab = Prefab (Make ("paddleLightning", 0, 0));
		Picture (paddleLightningPrefab, "paddle_lightning_glow");
		paddleLightningPrefab.AddComponent<AudioSource> ();

		// The walls are centred at ±11.5 and are 1 wide, so their inner faces are at ±11; a
		// 22-wide bar exactly fills the gap. At y −13.5 it lies between the paddle at −12.75 and
		// the kill zone at −14.5.
		GameObject bar = Prefab (Make ("protectionBar", 0, -13.5f, null, "protectionBar"));
		Picture (bar, "protection_bar");
		bar.AddComponent<Animation> ();
		Box (bar, 22, 0.3f);
		// Position (0.5, 0.3) is a screen fraction, because this is a GUITexture.
		GameObject tutorial = Prefab (Make ("tut_ActionButton", 0.5f, 0.3f));
		tutorial.AddComponent<GUITexture> ().texture = Tex ("tutorial_action_button");
		tutorial.AddComponent<TutorialScript> ();
		GameObject flyTextLife = Effect<FlyTextScript> ("FlyTextLife", "flytext_life");
		flyTextLife.AddComponent<Animator> ();
		GameObject flyTextPoint = Effect<FlyTextScript> ("FlyTextPoint", "flytext_point");
		flyTextPoint.AddComponent<Animator> ();
		GameObject laser = Effect<FX_Laser> ("Laser_FX", "laser");
		laser.AddComponent<AudioSource> ().clip = Clip ("sfx_laser");
		Box (laser, 0.2f, 0.5f);

		// Built after everything it references (bar, tutorial, DynamicAudio, fly texts, laser). It
		// comes before the paddle, which reads its LevelManagerScript.
		levelManagerPrefab = Prefab (Make ("LevelManager", 0, 0, null, "LevelManager"));
		levelManagerPrefab.AddComponent<AudioSource> ();
		LevelManagerScript levelManager = levelManagerPrefab.AddComponent<LevelManagerScript> ();
		levelManager.protectionBarPrefab = bar;
		levelManager.tut_ActionButton = tutorial;
		levelManager.DynamicAudio = dynamicAudioPrefab;
		levelManager.FlyTextLife = flyTextLife;
		levelManager.FlyTextPoint = flyTextPoint;
		levelManager.Lightning_FX = Effect<FX_LightningScript> ("Lightning_FX", "lightning_beam");
		levelManager.Laser_FX = laser;
		// Twelve clips in a fixed order. The sfx_none entries at indexes 2, 4, 7 and 8 fill their
		// slots so that the later clips keep their indexes.
		levelManager.soundEffects = Clips ("sfx_gun", "sfx_life", "sfx_none", "sfx_bar", "sfx_none", "sfx_lightning",
			"sfx_shrink", "sfx_none", "sfx_none", "sfx_grow", "sfx_balls", "sfx_bar_end");

		paddlePrefab = Prefab (Paddle<PaddleScript> ("paddle").gameObject);

		musicManagerPrefab = Prefab (Make ("MusicManager", 0, 0, null, "MusicManager"));
		musicManagerPrefab.AddComponent<AudioSource> ().volume = 0.2f;
		musicManagerPrefab.AddComponent<MusicManagerScript> ().songs = Clips ("song_unused", "song_game", "song_menu");

		touchPadPrefab = Prefab (Make ("TouchPad", 0, 0, null, "TouchPad"));
		touchPadPrefab.AddComponent<TouchPadScript> ();

		// Needed by both the pause menu in MakeGameManager and the main menu, so it is built
		// before either.
		helpPagePrefab = Page ("GUI_HelpPage", "help_page");
		// The clip is set after the level manager and the bricks already hold this prefab. They
		// refer to the same object, so they see the clip too.
		dynamicAudioPrefab.GetComponent<AudioSource> ().clip = Clip ("sfx_effect");
		bombExplosionPrefab = Prefab (Make ("bombExplosion", 0, 0));
		Picture (bombExplosionPrefab, "explosion");
		wormHolePrefab = Prefab (Make ("wormHole", 0, 0));
		Picture (wormHolePrefab, "wormhole");
		// The child brick must exist before the spawner that copies it and before MakeGameManager
		// reads its BrickScript.
		childBrickPrefab = Prefab (Brick<BrickScript> ("childBrick", 0, 0, "brick_child").gameObject);
		SpawnerBrick1Script spawner1 = Brick<SpawnerBrick1Script> ("spawnerBrick1", 0, 0, "brick_spawner1");
		spawner1.childBrick = childBrickPrefab;
		// Level 1-02's second spawner takes this prefab as its spawnerBrick1.
		spawnerBrick1Prefab = Prefab (spawner1.gameObject);

		// Runs last because it reads childBrickPrefab, helpPagePrefab and the toggle textures.
		MakeGameManager ();
	}

	/// <summary>
	/// The help page is made once, in MakePrefabs. MainMenu calls this again for the about page, so
	/// each build of that scene makes a new about-page prefab.
	/// </summary>
	static GameObject Page (string name, string texture)
	{
		GameObject page = Prefab (Make (name, 0.5f, 0.5f));
		page.AddComponent<GUITexture> ().texture = Tex (texture);
		page.AddComponent<Animation> ();
		page.AddComponent<HelpPageScript> ();
		return page;
	}

	static void MakeGameManager ()
	{
		gameManagerPrefab = Prefab (Make ("GameManager", 0, 0, null, "GameManager"));
		gameManagerPrefab.AddComponent<AudioSource> ();
		GameManagerScript gameManager = gameManagerPrefab.AddComponent<GameManagerScript> ();
		gameManager.soundEffects = Clips ("sfx_game_over", "sfx_win");
		gameManager.brickScript = childBrickPrefab.GetComponent<BrickScript> ();
		// Holds 46 names: index 0 is MainMenu and indexes 1 to 45 are the levels in build order.
		// So 1-01 is scenes[1], 2-01 is scenes[16] and 3-15 is scenes[45].
		gameManager.scenes = new string[46];
		gameManager.scenes[0] = "MainMenu";
		Levels ().CopyTo (gameManager.scenes, 1);

		// HUD
		GameObject hud = Prefab (Make ("HUD", 0, 0, null, "hud"));
		PowerListScript powerList = hud.AddComponent<PowerListScript> ();
		// Five icons with icon_empty last, at index 4.
		powerList.icons = new Sprite[] { Spr ("icon_gun"), Spr ("icon_grow"), Spr ("icon_bar"), Spr ("icon_magnet"), Spr ("icon_empty") };
		for (int i = 0; i < 4; i++) {
			// slots is written by index, not allocated here, so PowerListScript must already
			// provide an array of at least four. Every slot starts on the empty icon.
			powerList.slots[i] = Make ("Slot" + (i + 1), 0, 0, hud);
			powerList.slots[i].AddComponent<SpriteRenderer> ().sprite = powerList.icons[4];
		}
		HUDScript hudScript = hud.AddComponent<HUDScript> ();
		hudScript.gameManagerScript = gameManager;
		// The HUD's top row at y 0.97 runs left to right: lives at 0.1, level at 0.5, score at 0.8
		// and the pause button at 0.95.
		Text ("Score", hud, 0.8f, 0.97f).AddComponent<ScoreScript> ();
		Text ("Lives", hud, 0.1f, 0.97f).AddComponent<LivesScript> ();
		Text ("Level", hud, 0.5f, 0.97f).AddComponent<LevelScript> ();
		Button ("PauseButton", hud, 0.95f, 0.97f, "pause").AddComponent<PauseButtonScript> ().hudScript = hudScript;
		gameManager.HUD = hud;

		// pause menu and its quit prompt
		GameObject quitPrompt = Prefab (Make ("QuitPrompt", 0.5f, 0.5f));
		QuitPromptScript prompt = quitPrompt.AddComponent<QuitPromptScript> ();
		Button ("Yes", quitPrompt, 0.4f, 0.45f, "yes").AddComponent<YesButtonScript> ().quitPromptScript = prompt;
		Button ("No", quitPrompt, 0.6f, 0.45f, "no").AddComponent<NoButtonScript> ().quitPromptScript = prompt;

		GameObject pause = Prefab (Make ("GUI_PauseMenu", 0.5f, 0.5f));
		PauseMenuScript pauseMenu = pause.AddComponent<PauseMenuScript> ();
		pauseMenu.GUI_HelpPage = helpPagePrefab;
		pauseMenu.QuitPrompt = quitPrompt;
		pauseMenu.soundEnabled = soundOn; pauseMenu.soundDisabled = soundOff;
		pauseMenu.musicEnabled = musicOn; pauseMenu.musicDisabled = musicOff;
		Button ("Resume", pause, 0.5f, 0.7f, "resume").AddComponent<ResumeButtonScript> ().pauseMenuScript = pauseMenu;
		Button ("MainMenu", pause, 0.5f, 0.6f, "main_menu").AddComponent<MMButtonScript> ().pauseMenuScript = pauseMenu;
		Button ("ResetBalls", pause, 0.5f, 0.5f, "reset_balls").AddComponent<ResetBallsScript> ();
		Button ("LevelSelect", pause, 0.5f, 0.4f, "level_select").AddComponent<LSButtonScript> ().pauseMenuScript = pauseMenu;
		Button ("Help", pause, 0.2f, 0.2f, "help").AddComponent<PHelpButtonScript> ().pauseMenuScript = pauseMenu;
		pauseMenu.soundButton = Button ("Sound", pause, 0.4f, 0.2f, "sound_on");
		pauseMenu.soundButton.AddComponent<PSoundButtonScript> ().pauseMenuScript = pauseMenu;
		pauseMenu.musicButton = Button ("Music", pause, 0.6f, 0.2f, "music_on");
		pauseMenu.musicButton.AddComponent<PMusicButtonScript> ().pauseMenuScript = pauseMenu;
		Button ("SaveQuit", pause, 0.5f, 0.3f, "save_quit").AddComponent<SaveQuitButtonScript> ().pauseMenuScript = pauseMenu;
		Button ("Settings", pause, 0.8f, 0.2f, "settings").AddComponent<PSettingsButtonScript> ().pauseMenuScript = pauseMenu;
		gameManager.GUI_PauseMenu = pause;

		// win and game over screens
		GameObject win = Prefab (Make ("GUI_WinScreen", 0.5f, 0.5f));
		win.AddComponent<GUITexture> ().texture = Tex ("level_complete");
		Button ("Next", win, 0.7f, 0.4f, "next").AddComponent<NextButtonScript> ();
		// The Reload button starts with its texture switched off, here and on the game-over
		// screen.
		Button ("Reload", win, 0.5f, 0.4f, "reload").AddComponent<ReloadButtonScript> ().guiTexture.enabled = false;
		Button ("Menu", win, 0.3f, 0.4f, "menu").AddComponent<WSMenuButton> ();
		gameManager.winScreenPrefab = win;
		GameObject gameOver = Prefab (Make ("GUI_GameOver", 0.5f, 0.5f));
		gameOver.AddComponent<GUITexture> ().texture = Tex ("game_over");
		Button ("Reload", gameOver, 0.6f, 0.4f, "reload").AddComponent<ReloadButtonScript> ().guiTexture.enabled = false;
		Button ("Menu", gameOver, 0.4f, 0.4f, "menu").AddComponent<WSMenuButton> ();
		gameManager.GUI_GameOver = gameOver;

		// the power-up spawner and its nine power-ups
		GameObject spawner = Prefab (Make ("PowerUps", 0, 0));
		PowerUpScript powerUps = spawner.AddComponent<PowerUpScript> ();
		powerUps.PowerUp_Gun = PowerUp ("PowerUp_Gun");
		powerUps.PowerUp_Points = PowerUp ("PowerUp_Points");
		powerUps.PowerUp_Grow = PowerUp ("PowerUp_Grow");
		powerUps.PowerUp_Bar = PowerUp ("PowerUp_Bar");
		powerUps.PowerUp_Balls = PowerUp ("PowerUp_Balls");
		powerUps.PowerUp_Lives = PowerUp ("PowerUp_Lives");
		powerUps.PowerUp_Magnet = PowerUp ("PowerUp_Magnet");
		powerUps.PowerUp_MegaBalls = PowerUp ("PowerUp_MegaBalls");
		powerUps.PowerUp_LightningGun = PowerUp ("PowerUp_LightningGun");
		gameManager.powerUpScript = powerUps;
	}

	static GameObject PowerUp (string name)
	{
		GameObject go = Prefab (Make (name, 0, 0));
		// The sprite name is the object name in lower case, so PowerUp_Gun uses powerup_gun.
		Picture (go, name.ToLower ());
		// Unlike the ball's, this Rigidbody2D is not made kinematic.
		go.AddComponent<Rigidbody2D> ();
		Box (go, 0.6f, 0.6f);
		go.AddComponent<PowerUpScript> ();
		return go;
	}

	/// <summary>
	/// The tag defaults to brick. Only the metalBrick tag goes on the metalBrick layer; every other
	/// tag, timerBrick included, goes on the brick layer. The `is` test means DynamicAudio is wired
	/// only when T is or derives from BrickScript.
	/// </summary>
	static T Brick<T> (string name, float x, float y, string sprite, string tag = "brick") where T : Component, new ()
	{
		GameObject go = Make (name, x, y, null, tag);
		go.layer = LayerMask.NameToLayer (tag == "metalBrick" ? "metalBrick" : "brick");
		Picture (go, sprite);
		Box (go, 1, 0.5f);
		T brick = go.AddComponent<T> ();
		if (brick is BrickScript) (brick as BrickScript).DynamicAudio = dynamicAudioPrefab;
		return brick;
	}

	static void Wall (string name, float x, float y, float width, float height)
	{
		GameObject wall = Make (name, x, y, null, "wall");
		wall.layer = LayerMask.NameToLayer ("Walls");
		Box (wall, width, height);
	}

	// what every scene holds: the LevelSetupManager first, the KillZone and the walls
	static void Common ()
	{
		// The setup manager gets the five shared prefabs; it is made first in every scene.
		LevelSetupManagerScript setup = Make ("LevelSetupManager", 0, 0).AddComponent<LevelSetupManagerScript> ();
		setup.paddlePrefab = paddlePrefab;
		setup.levelManagerPrefab = levelManagerPrefab;
		setup.MusicManagerPrefab = musicManagerPrefab;
		setup.TouchPadPrefab = touchPadPrefab;
		setup.GameManagerPrefab = gameManagerPrefab;
		// Spans x −12 to 12 at y −14.5, wider than the 22-unit gap between the walls and below the
		// paddle and protection bar.
		GameObject killZone = Make ("KillZone", 0, -14.5f, null, "KillZone");
		Box (killZone, 24, 1);
		killZone.AddComponent<AudioSource> ().clip = Clip ("sfx_ball_lost");
		killZone.AddComponent<KillZoneScript> ();
		// The side walls are 32 tall around y 2, covering y −14 to 18. The top wall, 24 wide at y
		// 16.5, reaches x ±12 and so overlaps both side walls.
		Wall ("Wall_Left", -11.5f, 2, 1, 32);
		Wall ("Wall_Right", 11.5f, 2, 1, 32);
		Wall ("Wall_Top2", 0, 16.5f, 24, 1);
	}

	static void Level (string level)
	{
		Common ();
		// Only 1-02 and 1-03 have their own layouts; the other 43 levels get the same two bricks.
		if (level == "1-02") {
			// Bricks are 1 by 0.5. The bomb at x 0 spans −0.5 to 0.5, touching the bricks at x −1
			// and 1; the brick at y 6.5 sits directly on top of it.
			Brick<BrickScript> ("brick 1", -1, 6, "brick");
			BombBrickScript2D bomb = Brick<BombBrickScript2D> ("bombBrick", 0, 6, "brick_bomb");
			Brick<BrickScript> ("brick 2", 1, 6, "brick");
			Brick<BrickScript> ("brick 3", 0, 6.5f, "brick");
			bomb.bombExplosion = bombExplosionPrefab;
			bomb.explosionSound = Clip ("sfx_explosion");
			GoldBrickScript gold = Brick<GoldBrickScript> ("goldBrick", -4, 9, "brick_gold1");
			gold.gameObject.AddComponent<AudioSource> ();
			// Three hit points go with three sprites, gold1 to gold3.
			gold.hitPoints = 3;
			gold.gold1 = Spr ("brick_gold1"); gold.gold2 = Spr ("brick_gold2"); gold.gold3 = Spr ("brick_gold3");
			gold.goldChip = Clip ("sfx_gold_chip"); gold.goldBreak = Clip ("sfx_gold_break");
			Brick<MetalBrickScript> ("metalBrick", 0, 9, "brick_metal", "metalBrick");
			Brick<TimerBrickScript> ("timerBrick", 4, 9, "brick_timer", "timerBrick").gameObject.AddComponent<Animator> ();
			// The two spawners sit at x 6 and −6 with opposite moveDir, +1 and −1.
			SpawnerBrick1Script spawner1 = Brick<SpawnerBrick1Script> ("spawnerBrick1", 6, 11, "brick_spawner1");
			spawner1.childBrick = childBrickPrefab;
			spawner1.moveDir = 1;
			SpawnerBrick2Script spawner2 = Brick<SpawnerBrick2Script> ("spawnerBrick2", -6, 11, "brick_spawner2");
			spawner2.spawnerBrick1 = spawnerBrick1Prefab;
			spawner2.moveDir = -1;
			TeleporterScript teleporterIn = Teleporter ("teleporterIn", -8);
			TeleporterScript teleporterOut = Teleporter ("teleporterOut", 8);
			// Each teleporter's exit is the other one, so travel works both ways between x −8 and
			// 8.
			teleporterIn.exit = teleporterOut.transform;
			teleporterOut.exit = teleporterIn.transform;
		}
		else if (level == "1-03") {
			for (int k = 1; k <= 9; k++) {
				// For k = 1 to 9, x = 2k − 10 gives −8, −6, … 8. powerupType k − 1 gives types 0
				// to 8, one for each of the nine power-up prefabs.
				BrickScript brick = Brick<BrickScript> ("brick " + k, 2 * k - 10, 6, "brick");
				brick.powerupMode = 1;
				brick.powerupType = k - 1;
			}
		}
		else {
			Brick<BrickScript> ("brick 1", -2, 6, "brick");
			Brick<BrickScript> ("brick 2", 2, 6, "brick");
		}
	}

	static TeleporterScript Teleporter (string name, float x)
	{
		GameObject go = Make (name, x, 0);
		Picture (go, "teleporter");
		Box (go, 1, 1);
		go.AddComponent<AudioSource> ().clip = Clip ("sfx_teleport");
		TeleporterScript teleporter = go.AddComponent<TeleporterScript> ();
		teleporter.wormHole = wormHolePrefab;
		return teleporter;
	}

	static void MainMenu ()
	{
		Common ();
		// Only the main menu adds a camera here; level scenes add none in this file.
		GameObject camera = Make ("Main Camera", 0, 0, null, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<DefaultCameraScript> ();
		Make ("AdsManager", 0, 0).AddComponent<AdsManager> ();
		// This paddle is a scene object, not a prefab, and uses AIPaddleScript in place of
		// PaddleScript.
		Paddle<AIPaddleScript> ("paddle");
		Brick<BrickScript> ("brick 1", -2, 6, "brick");
		Brick<BrickScript> ("brick 2", 2, 6, "brick");

		// main menu
		GameObject menu = Make ("GUI_MainMenu", 0.5f, 0.5f);
		menu.AddComponent<Animation> ();
		MainMenuScript mainMenu = menu.AddComponent<MainMenuScript> ();
		mainMenu.GUI_HelpPage = helpPagePrefab;
		mainMenu.GUI_AboutPage = Page ("GUI_AboutPage", "about_page");
		mainMenu.soundEnabled = soundOn; mainMenu.soundDisabled = soundOff;
		mainMenu.musicEnabled = musicOn; mainMenu.musicDisabled = musicOff;
		PlayButtonScript play = Button ("Play", menu, 0.5f, 0.6f, "play").AddComponent<PlayButtonScript> ();
		// Reuses the texture Button just set, so only the hover image is new. The cast holds
		// because Tex always returns a Texture2D; the resume and exit buttons rely on the same.
		play.playNormal = (Texture2D)play.guiTexture.texture;
		play.playHover = Tex ("play_hover");
		play.mainMenuScript = mainMenu;
		// Starts on the resume_blank texture, which becomes nullTexture; resume is the second
		// image.
		mainMenu.ResumeButton = Button ("Resume", menu, 0.5f, 0.5f, "resume_blank");
		MM_ResumeButtonScript resume = mainMenu.ResumeButton.AddComponent<MM_ResumeButtonScript> ();
		resume.nullTexture = (Texture2D)resume.guiTexture.texture;
		resume.resumeTexture = Tex ("resume");
		Button ("Settings", menu, 0.1f, 0.1f, "settings").AddComponent<MMSettingsButtonScript> ().mainMenuScript = mainMenu;
		mainMenu.soundButton = Button ("Sound", menu, 0.1f, 0.2f, "sound_on");
		mainMenu.soundButton.AddComponent<SoundButtonScript> ().mainMenuScript = mainMenu;
		mainMenu.musicButton = Button ("Music", menu, 0.1f, 0.3f, "music_on");
		mainMenu.musicButton.AddComponent<MusicButtonScript> ().mainMenuScript = mainMenu;
		Button ("Help", menu, 0.9f, 0.1f, "help").AddComponent<HelpButtonScript> ().mainMenuScript = mainMenu;
		Button ("Info", menu, 0.9f, 0.2f, "info").AddComponent<InfoButtonScript> ().mainMenuScript = mainMenu;
		Button ("About", menu, 0.9f, 0.3f, "about").AddComponent<AboutButtonScript> ().mainMenuScript = mainMenu;
		ExitButtonScript exit = Button ("Exit", menu, 0.5f, 0.4f, "exit").AddComponent<ExitButtonScript> ();
		exit.exitNormal = (Texture2D)exit.guiTexture.texture;
		exit.exitHover = Tex ("exit_hover");

		// stage select
		GameObject stages = Make ("GUI_StageSelect", 0.5f, 0.5f);
		stages.AddComponent<Animation> ();
		StageSelectScript stageSelect = stages.AddComponent<StageSelectScript> ();
		stageSelect.mainMenuScript = mainMenu;
		// The three stage buttons stack down the centre at y 0.7, 0.55 and 0.4.
		Stage1ButtonScript stage1 = Button ("Stage1Button", stages, 0.5f, 0.7f, "stage1").AddComponent<Stage1ButtonScript> ();
		stage1.Normal = Tex ("stage1"); stage1.Hover = Tex ("stage1_hover"); stage1.cleared = Tex ("stage1_cleared");
		stage1.stageSelectScript = stageSelect;
		Stage2ButtonScript stage2 = Button ("Stage2Button", stages, 0.5f, 0.55f, "stage2").AddComponent<Stage2ButtonScript> ();
		stage2.Normal = Tex ("stage2"); stage2.Hover = Tex ("stage2_hover"); stage2.cleared = Tex ("stage2_cleared");
		stage2.stageSelectScript = stageSelect;
		Stage3ButtonScript stage3 = Button ("Stage3Button", stages, 0.5f, 0.4f, "stage3").AddComponent<Stage3ButtonScript> ();
		stage3.Normal = Tex ("stage3"); stage3.Hover = Tex ("stage3_hover"); stage3.cleared = Tex ("stage3_cleared");
		stage3.stageSelectScript = stageSelect;
		Button ("StageBackButton", stages, 0.1f, 0.05f, "back").AddComponent<StageBackButtonScript> ().stageSelectScript = stageSelect;

		// The level select is built inside the main menu scene, not as a scene of its own.
		LevelSelect ();
	}

	// section and level select: sprites with box colliders on the GUI layer, found by a ray from the mouse
	static void LevelSelect ()
	{
		GameObject select = Make ("GUI_LevelSelect", 0, 0);
		// Maps the animation event PressedPlay to the method name LoadSelectedLevel.
		select.AddComponent<Animator> ().events["PressedPlay"] = "LoadSelectedLevel";
		LevelSelectScript levelSelect = select.AddComponent<LevelSelectScript> ();
		levelSelect.levelButtons = new GameObject[5];
		levelSelect.levelMedals = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Level buttons sit at x = 3i − 6, giving −6, −3, 0, 3 and 6 on y 2. Each medal is one
			// unit below its button at the same x.
			levelSelect.levelButtons[i] = SelectButton ("Level " + (i + 1), select, 3 * i - 6, 2);
			levelSelect.levelMedals[i] = Make ("Medal " + (i + 1), 3 * i - 6, 1, select);
			Picture (levelSelect.levelMedals[i], "medal_none");
		}
		levelSelect.s_levelButtons = Sprites ("level{0}", 5);
		levelSelect.s_lockedLevelButtons = Sprites ("level{0}_locked", 5);
		levelSelect.stageButtons = new GameObject[3];
		// Stage buttons sit at x = 4i − 4, giving −4, 0 and 4 on y 5. The play and back buttons
		// take the lower corners.
		for (int i = 0; i < 3; i++) levelSelect.stageButtons[i] = SelectButton ("Stage " + (i + 1), select, 4 * i - 4, 5);
		levelSelect.s_stageButtons = Sprites ("section{0}", 3);
		levelSelect.s_lockedStageButtons = Sprites ("section{0}_locked", 3);
		SelectButton ("PlayButton", select, 5, -4);
		SelectButton ("BackButton", select, -5, -4);
		levelSelect.levelPictures = new Texture2D[45];
		string[] levels = Levels ();
		// Same order as Levels(), so levelPictures[0] is picture_1-01 and levelPictures[44] is
		// picture_3-15.
		for (int i = 0; i < 45; i++) levelSelect.levelPictures[i] = Tex ("picture_" + levels[i]);
		levelSelect.noSelectionTexture = Tex ("picture_none");
		levelSelect.windowPicture = Make ("WindowPicture", 0, -1, select);
		levelSelect.windowPicture.AddComponent<Renderer> ();
		levelSelect.L_Banner = Make ("StageBanner", 0, 8, select);
		Picture (levelSelect.L_Banner, "banner_stage1");
		levelSelect.stages = Sprites ("banner_stage{0}", 3);
		levelSelect.s_Medals = new Sprite[] { Spr ("medal_none"), Spr ("medal_bronze"), Spr ("medal_silver"), Spr ("medal_gold") };
		levelSelect.s_nullSprite = Spr ("none");
	}

	static GameObject SelectButton (string name, GameObject parent, float x, float y)
	{
		GameObject go = Make (name, x, y, parent);
		go.layer = LayerMask.NameToLayer ("GUI");
		// The sprite name is the button name in lower case without spaces: "Level 1" gives level1
		// and "PlayButton" gives playbutton.
		Picture (go, name.ToLower ().Replace (" ", ""));
		Box (go, 2, 1.5f);
		return go;
	}
}
