using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// What Scenes.Core hands back: the player and the objects around it that the run and the tests use.
public class Rig {
	public GameObject player, anim, pencil, camera, hud, touch, powerup, projectile, levels, bgm, coinPrefab, itemDrop;
}

// The game's scenes, built in code as Unity would load them from the scene files. A builder makes its
// objects in the world at once: call it inside Host.Build (a scene load does) so that Awake comes after
// the whole build. Positions: the ground's top is at GroundY, objects stand on it with their pivot at
// their feet, the camera looks at y 17.4 and 16 units either side.
public static class Scenes {
	public const float GroundY = 9.5f;

	/// <summary>
	/// Filled only by Place. Each scene builder clears it first, so entries left by the previous
	/// scene's objects do not linger.
	/// </summary>
	static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	static GameObject prefabs;

	public static void Register() {
		SceneManager.AddScene("title", Title);
		// Game and FirstBoss return a Rig; the lambdas discard it.
		SceneManager.AddScene("game", () => Game());
		SceneManager.AddScene("firstBoss", () => FirstBoss());
	}

	// The last active object of that name that a builder made (null once destroyed).
	public static GameObject Named(string name) {
		GameObject found;
		// An unknown name leaves found null.
		named.TryGetValue(name, out found);
		return found;
	}

	// The scene's inactive holder of prefabs: what lies under it never runs, its clones do.
	public static GameObject Prefabs {
		get {
			// Unity's == treats a destroyed object as null, so a holder destroyed along with its
			// scene is made again here.
			if (prefabs == null) {
				prefabs = new GameObject("Prefabs");
				// Deactivated before any child is added. What lies under it never gets Awake or
				// Update, and Place never registers it.
				prefabs.SetActive(false);
			}
			return prefabs;
		}
	}

	// Scene 0: the Start button, the web link and the Application object with its reload button.
	public static void Title() {
		named.Clear();
		Add<Camera>(Obj("Main Camera", null, 0, 0, "MainCamera"));
		GameObject canvas = Ui("titleCanvas", null);
		Add<StartMenu_script>(Btn(canvas, "Start", 0, 0, "Start").gameObject);
		Add<Weblink_script>(Btn(canvas, "weblink", 0, -100, "Our website").gameObject).url = "https://example.com/zombie-runner";
		applicationScript app = Add<applicationScript>(Obj("Application", null, 0, 0, "Application"));
		// Bound to the Application instance made just above.
		Btn(canvas, "reloadButton", 300, -200, "Reload").onClick.AddListener(app.reloadLevel);
	}

	// Scene 1: the run, with its mode button, store, scoreboard, enemies of every kind, items, scenery and both level generators.
	public static Rig Game() {
		named.Clear();
		Rig r = Core(0);
		// Core has just made the Application object, so this lookup finds it. Run before Core,
		// Named would return null here.
		applicationScript app = Named("Application").GetComponent<applicationScript>();
		// The lambda captures this scene's Application; each press calls setGameMode(1).
		Btn(Ui("modeCanvas", null), "modeButton", -300, -200, "Ready").onClick.AddListener(() => app.setGameMode(1));
		Splash();
		Pause();
		Store(r.powerup);
		Scoreboard();
		Tutorial();
		Scenery(0);
		// behind the start: the enemies that cannot be run through, walking after the player
		ZombieWalker(-10);
		ZombieStaff(-16);
		Book(-26);
		// the first stretch, ending with the trigger that builds the next section
		SilverFish(8);
		ZombieUpright(14);
		ZombieUpright(22);
		ZombieUpright(23.5f);
		ZombieGround(31);
		Item("Coin", 36, GroundY + 1);
		Item("Coin", 37, GroundY + 1);
		Item("Coin", 38, GroundY + 1);
		Item("pencil", 43, GroundY + 4);
		ZombieGround(50);
		ZombieGround(51);
		ZombieGround(52);
		Item("Heart", 58, GroundY + 1);
		Item("pencil", 62, GroundY + 4);
		ZombieGround(66);
		ZombieUpright(74);
		ZombieUpright(75.5f);
		Item("Coin", 80, GroundY + 1);
		Item("Coin", 81, GroundY + 1);
		ZombieUpright(86);
		ZombieGround(94);
		Item("pencil", 98, GroundY + 4);
		ZombieUpright(104);
		ZombieUpright(105.5f);
		// The trigger at y GroundY + 5 = 14.5, 20 high, spans y 4.5 to 24.5.
		LevelTrigger(120, GroundY);
		// The floors at -400 and the transport at -200 lie far behind the start.
		Floors(-400);
		LevelTransport(-200);
		return r;
	}

	// Scene 2: the boss with its zombies, and the legacy console HUD.
	public static Rig FirstBoss() {
		named.Clear();
		// The player starts at x 10, with ground from -30 to 150.
		Rig r = Core(10);
		LegacyConsole(r.touch);
		Boss();
		return r;
	}

	// The player and everything it leans on: ground from x - 40 to x + 140, the camera with the touch
	// buttons, the touch controller, its test button (UI at screen pixels 80, 60), the HUD (tag Console),
	// the powerup button, the projectile, the Application, BGM and AudioListener objects, the player's
	// audio objects, the disco lights and ball, the horizontal level generator with its two sections,
	// and the prefabs they use.
	public static Rig Core(float x) {
		Rig r = new Rig();
		// The prefabs come first because the powerup button, the player and the HUD are all handed
		// them.
		r.coinPrefab = CoinPrefab();
		r.itemDrop = DropPrefab();
		// Under Prefabs, the crate is an inactive template for ContainerMove rather than an
		// obstacle in the world.
		GameObject crate = Obj("crate", Prefabs, 0, 0, "Obstacle");
		Body(crate, true);
		Box(crate, 1.2f, 1.2f, 0, .6f);
		Sr(crate, "crate", 3);

		Add<applicationScript>(Obj("Application", null, x, 0, "Application"));
		r.bgm = Obj("BGM", null, x, 0, "BGM");
		Audio(r.bgm, "bgm", 180, true).Play();
		backgroundMusic_script music = Add<backgroundMusic_script>(r.bgm);
		music.disco = Art.Clip("bgm_disco", 180);
		GameObject listener = Obj("AudioListener", null, x, 0, "AudioListener");
		Add<AudioListener>(listener);
		Add<AudioListenerScript>(listener);
		Add<FollowPlayer>(listener);

		r.camera = Obj("Main Camera", null, x, 17.36559f, "MainCamera");
		// Obj leaves z at 0. Moving the camera to z -10 puts it in front of the sprites, which
		// stand at z 0.
		r.camera.transform.position = new Vector3(x, 17.36559f, -10);
		// Half-height 9: centred on y 17.37, the view spans y 8.37 to 26.37, so the ground's top
		// at 9.5 sits near the bottom edge.
		Add<Camera>(r.camera).orthographicSize = 9;
		cameraMovement follow = Add<cameraMovement>(r.camera);
		follow.bgm = r.bgm;
		follow.ipadBlackBar = Obj("ipadBlackBar", r.camera, 0, -8);
		Sr(follow.ipadBlackBar, "black_bar", 40);
		skycolour_script sky = Add<skycolour_script>(r.camera);
		sky.sunmoonGroup = Obj("sunMoon", null, x, 0);
		Sr(Obj("sun", sky.sunmoonGroup, 0, 24), "sun", -40);
		Sr(Obj("moon", sky.sunmoonGroup, 0, -24), "moon", -40);
		sky.spinSpeed = .2f;
		sky.spinDiv = 100;
		touchButtonLoc pads = Add<touchButtonLoc>(r.camera);
		pads.left = Pad(r.camera, "left");
		pads.right = Pad(r.camera, "right");
		pads.one = Pad(r.camera, "one");
		pads.two = Pad(r.camera, "two");
		pads.arcButton = Pad(r.camera, "arcButton");
		music.discoCam = Obj("discoCam", r.camera, 0, 0);
		Sr(music.discoCam, "disco_tint", 45);
		music.discoCam.SetActive(false);
		r.powerup = Pad(r.camera, "powerupButton");
		// Local z 10 under a camera at world z -10 puts the button at world z 0, level with the
		// sprites.
		r.powerup.transform.localPosition = new Vector3(13, 5, 10);
		Add<powerupButton>(r.powerup).coinPrefab = r.coinPrefab;

		r.touch = Obj("touchController", null, x, 0);
		TouchScript touch = Add<TouchScript>(r.touch);
		touch.left = pads.left;
		touch.right = pads.right;
		touch.one = pads.one;
		touch.two = pads.two;
		touch.three = pads.arcButton;
		GameObject touchButton = Ui("touchButton", null, 80, 60);
		Add<TouchButton>(touchButton).testGameObject = Picture(touchButton, "touchMark", "touch_mark", 0, 0);

		// The HUD must exist before Player runs, because Player looks up health_red and health_bg
		// by name and Hud is what makes them.
		r.hud = Hud(r.itemDrop, r.touch);

		GameObject mouth = Obj("playerMouth_audio", null, x, 0, "PlayerMouth_Audio");
		Audio(mouth, null);
		Art.Fill(Add<playerMouth_audio>(mouth), "voice_");
		GameObject effect = Obj("playerEffect_audio", null, x, 0);
		Audio(effect, null);
		playerEffect_audio_script effects = Add<playerEffect_audio_script>(effect);
		effects.coins = Art.Clips("coin_hit", 3, .5f);
		effects.musicNotes = Art.Clips("note", 3, .5f);
		effects.hit1 = Art.Clip("hit1", .5f);
		GameObject coinAudio = Obj("coinAudio", null, x, 0);
		Audio(coinAudio, null);
		Art.Fill(Add<coin_audio_2_script>(coinAudio), "coin_");

		GameObject disco = Obj("discoLights", r.camera, 0, 0);
		discoScript lights = Add<discoScript>(disco);
		lights.discoLight = Obj("discoLight", Prefabs, 0, 0);
		Sr(lights.discoLight, "disco_light", 44);
		Sr(Obj("beam", lights.discoLight, 0, -4), "disco_beam", 43);
		lights.sprites = Art.Sprites("disco_light", 8);
		GameObject ball = Obj("discoBall", null, x, 24);
		discoBall_script spin = Add<discoBall_script>(ball);
		spin.spinIncrement = 3;
		spin.yHeight = 24;
		Sr(Obj("ball", ball, 0, 0), "disco_ball", 42);
		Sr(Obj("sparkle", ball, 1, 1), "sparkle", 43);
		Sr(Obj("sparkle", ball, -1, -1), "sparkle", 43);

		// Player needs r.touch, r.coinPrefab, the crate, the disco lights and both audio objects,
		// all of which are made above.
		r.player = Player(r, x, crate, disco, mouth, effect);
		follow.player = r.player;
		GameObject shadow = Obj("playerShadow", null, x, GroundY);
		Sr(shadow, "shadow", 1);
		Add<FollowPlayer>(shadow).offset = new Vector3(0, .05f, 0);

		r.projectile = Obj("projectile", null, x, GroundY, "Projectile");
		Body(r.projectile, true);
		Box(r.projectile, .6f, .6f, 0, .8f).enabled = false;
		Sr(r.projectile, "projectile", 12);
		Add<ProjectileScript>(r.projectile);

		// Example: with x 0 the ground runs from -40 to 140, a box 180 wide centred at 50.
		Ground(x - 40, x + 140);
		r.levels = Obj("HorizontalLevelGenerator", null, 0, GroundY, "HorizontalLevelGenerator");
		HorizontalLevelGenerator levels = Add<HorizontalLevelGenerator>(r.levels);
		// Both sections sit under Prefabs, so they stay inactive until cloned.
		levels.levelSections = new GameObject[] { SectionA(), SectionB() };
		return r;
	}

	// The player: a dynamic body 1 x 3 with its pivot at its feet; the animator child (tag PlayerAnimator)
	// holds the body parts and the pencil (tag Melee), which reaches 0.9 ahead of the body.
	static GameObject Player(Rig r, float x, GameObject crate, GameObject disco, GameObject mouth, GameObject effect) {
		// The pivot starts half a unit above the ground. The box has height 3 and offset 1.5, so
		// its bottom is at the pivot, and the player drops 0.5 onto the ground once physics runs
		// (gravity 3, drag 1).
		GameObject p = Obj("Player", null, x, GroundY + .5f, "Player");
		Body(p, false, 3, 1);
		Box(p, 1, 3, 0, 1.5f);
		Audio(p, "shield_hum", 2);
		r.anim = Obj("playerAnim", p, 0, 1.5f, "PlayerAnimator");
		Add<Animator>(r.anim);
		CharacterMove move = Add<CharacterMove>(r.anim);
		move.coinPrefab = r.coinPrefab;
		move.touchController = r.touch;
		GameObject head = Part(r.anim, "head", 0, 1.1f);
		GameObject body = Part(r.anim, "body", 0, 0);
		GameObject armL = Part(r.anim, "armL", -.4f, 0);
		GameObject armR = Part(r.anim, "armR", .4f, 0);
		GameObject legL = Part(r.anim, "legL", -.2f, -1);
		GameObject legR = Part(r.anim, "legR", .2f, -1);
		GameObject hat = Obj("accessory", r.anim, 0, 1.7f);
		Sr(hat, "accessory", 16);
		// Reach worked out: the pencil sits at local x 1.15 with a box offset of -.02 and a width
		// of .53. Its right edge is at 1.15 - .02 + .265 = 1.395, which is 0.895 past the body's
		// edge at 0.5.
		r.pencil = Obj("pencil", r.anim, 1.15f, .15f, "Melee");
		Sr(r.pencil, "pencil", 14);
		Body(r.pencil, true);
		Box(r.pencil, .53f, 1.17f, -.02f, -.96f);
		hit_effect hit = Add<hit_effect>(r.pencil);
		hit.hitParticles = Particles(r.pencil, "hitParticles", 0, -1);
		hit.playerEffect_audio = effect;
		hit.pencil = Art.Sprite("pencil");
		hit.barbed = Art.Sprite("barbed_proto");
		hit.coin = Art.Sprite("coin");
		GameObject blood = Particles(p, "bloodParticles", 0, 2);
		blood.SetActive(false);
		GameObject dust = Obj("dust", p, 0, 0);
		Sr(dust, "dust", 9);

		playerHealth health = Add<playerHealth>(p);
		// This lookup finds the HUD pictures only because no zombie exists yet. HealthBar also
		// makes objects named health_red and health_bg, and each zombie built later replaces these
		// entries.
		health.health_red = Named("health_red");
		health.health_bg = Named("health_bg");
		health.head = head;
		health.armL = armL;
		health.armR = armR;
		health.legL = legL;
		health.legR = legR;
		health.pencil = r.pencil;
		health.bloodParticles = blood;
		health.playerMouth_audio = mouth;
		ContainerMove moves = Add<ContainerMove>(p);
		moves.moveSpeed = .15f;
		moves.touchController = r.touch;
		moves.crate = crate;
		moves.discoLights = disco;
		characterSelector looks = Add<characterSelector>(p);
		looks.musicStudentSprites = Art.Sprites("music_", 10);
		looks.businessStudentSprites = Art.Sprites("business_", 10);
		looks.sportStudentSprites = Art.Sprites("sports_", 10);
		looks.charBodyParts = new GameObject[] { head, armR, body, armL, legL, hat, r.anim, r.pencil };
		Add<playerDustScript>(p).anim = Add<Animator>(dust);
		return p;
	}

	// The HUD: the score text (tag Console: scoreInfoText, and the legacy console, disabled, that the
	// zombies count kills on), the multi-kill and record texts, the health bar images, the distance flag.
	public static GameObject Hud(GameObject itemDrop, GameObject touchController) {
		GameObject canvas = Ui("hud", null);
		GameObject hud = Label(canvas, "scoreInfo", "", -560, 300);
		hud.tag = "Console";
		scoreInfoText score = Add<scoreInfoText>(hud);
		score.killCelebrationFrames = 30;
		score.itemDrop = itemDrop;
		score.doubleKill = Label(canvas, "doubleKill", "Double Kill!", 0, 150);
		score.tripleKill = Label(canvas, "tripleKill", "Triple Kill!", 0, 150);
		score.quadKill = Label(canvas, "quadKill", "Quadruple Kill!", 0, 150);
		score.recordText = Label(canvas, "recordText", "", 0, 40);
		score.recordText2 = Label(canvas, "recordText2", "", 0, 90);
		score.recordText4 = Label(canvas, "recordText4", "", 0, -10);
		score.highScore1 = Label(canvas, "highScore1", "Your score", 0, -60);
		score.highScore2 = Label(canvas, "highScore2", "Tap to try again", 0, -110);
		score.highScore3 = Label(canvas, "highScore3", "Zombies are still hungry", 0, -160);
		// These were registered while still active, so Named keeps returning them after they are
		// hidden.
		score.highScore2.SetActive(false);
		score.highScore3.SetActive(false);
		score.distanceFlag = Obj("distanceFlag", null, 0, GroundY + 2);
		Sr(score.distanceFlag, "flag", 5);
		score.distanceFlag.SetActive(false);
		console legacy = Add<console>(hud);
		// Disabled, so of the two scripts on this object only scoreInfoText runs. FirstBoss adds a
		// running console on an object of its own.
		legacy.enabled = false;
		legacy.touchController = touchController;
		legacy.killCelebrationFrames = 30;
		Add<GUIText>(hud);
		// Both pictures share one position. The later sibling is drawn on top, so the red bar
		// covers the background.
		Picture(canvas, "health_bg", "health_bg", -400, 330);
		Picture(canvas, "health_red", "health_red", -400, 330);
		return hud;
	}

	// The legacy console HUD on an untagged object of its own, running.
	public static GameObject LegacyConsole(GameObject touchController) {
		GameObject legacy = Obj("legacyConsole", null, 0, 0);
		console text = Add<console>(legacy);
		text.touchController = touchController;
		text.killCelebrationFrames = 30;
		Add<GUIText>(legacy);
		return legacy;
	}

	// The splash animation that the first run shows.
	public static GameObject Splash() {
		GameObject splash = Ui("splash", null);
		Add<splash_script>(splash).splashImageObj = Picture(splash, "splashImage", null, 0, 0);
		return splash;
	}

	// The pause button; its sound button (Named("soundButton")) shows while paused.
	public static GameObject Pause() {
		GameObject canvas = Ui("pauseCanvas", null);
		// Made with Ui rather than Btn, so its icon is the child soundIcon and not an Image on
		// itself.
		GameObject sound = Ui("soundButton", canvas, 600, 240);
		Add<Button>(sound);
		SoundButton_script mute = Add<SoundButton_script>(sound);
		mute.musicOnImg = Art.Sprite("music_on");
		mute.musicOffImg = Art.Sprite("music_off");
		Picture(sound, "soundIcon", "music_on", 0, 0);
		// A null text gives a button with no label.
		GameObject pause = Btn(canvas, "pauseButton", 600, 320, null).gameObject;
		pauseButton_script script = Add<pauseButton_script>(pause);
		script.pausedText = Label(canvas, "pausedText", "Paused", 0, 0);
		script.soundButton = sound;
		return pause;
	}

	// The store: back button, the three characters (5000 coins each), the boosters DoubleShield and
	// TripleAttack, and the weaponry canvas with the barbed weapon (price 1000 score).
	public static GameObject Store(GameObject powerup) {
		GameObject store = Ui("storeCanvas", null);
		Add<Store_script>(store).BackButton = Btn(store, "backButton", -560, 300, "Back").gameObject;
		string[] characters = { "music", "business", "sports" };
		for (int i = 0; i < characters.Length; i++) {
			// With i from 0 to 2, the buttons land at x -300, 0 and 300.
			Button button = Btn(store, characters[i], -300 + 300 * i, 100, null);
			characterPurchaseScript buy = Add<characterPurchaseScript>(button.gameObject);
			buy.characterName = characters[i];
			buy.priceObj = Label(button.gameObject, "price", "5000", 0, -60);
		}
		Booster(store, "DoubleShield", -150, 2000, 6, powerup);
		Booster(store, "TripleAttack", 150, 3000, 3, powerup);
		GameObject weaponry = Ui("weaponryCanvas", store);
		Add<weaponryItemButtons>(Btn(weaponry, "barbed_proto", 0, 0, null).gameObject).price = 1000;
		Add<weaponryButtonToggle>(Btn(store, "weaponryButton", 500, -250, "Weapons").gameObject).weaponryCanvas = weaponry;
		return store;
	}

	static void Booster(GameObject store, string name, float x, int price, int coins, GameObject powerup) {
		Button button = Btn(store, name, x, -150, null);
		booster_script boost = Add<booster_script>(button.gameObject);
		boost.powerup = powerup;
		boost.boostPrice = price;
		boost.boostCoinNum = coins;
		boost.priceText = Label(button.gameObject, "price", "", 0, -60);
		boost.checkmarkText = Label(button.gameObject, "checkmark", "\u2713", 0, 0);
	}

	// The scoreboard: tab buttons wired as the inspector would, the global leaderboard read from
	// stubs/highscores.txt, and the personal records.
	public static GameObject Scoreboard() {
		GameObject board = Ui("scoreboardCanvas", null);
		GameObject global = Ui("globalTab", board);
		GameObject personal = Ui("personalTab", board);
		Button globalButton = Btn(board, "globalButton", -100, 250, "Global");
		Button personalButton = Btn(board, "personalButton", 100, 250, "Personal");
		scoreBoard_canvas_script tabs = Add<scoreBoard_canvas_script>(board);
		tabs.globalTab = global;
		tabs.globalButton = globalButton.gameObject;
		tabs.personalTab = personal;
		tabs.personalButton = personalButton.gameObject;
		tab_button_script globalLook = Add<tab_button_script>(globalButton.gameObject);
		tab_button_script personalLook = Add<tab_button_script>(personalButton.gameObject);
		globalLook.alphaNum = .5f;
		personalLook.alphaNum = .5f;
		// Each tab button selects its tab, swaps the highlight and shows one tab while hiding the
		// other.
		globalButton.onClick.AddListener(() => {
			tabs.SelectTab("global");
			globalLook.highlight();
			personalLook.unhighlight();
			global.SetActive(true);
			personal.SetActive(false);
		});
		personalButton.onClick.AddListener(() => {
			tabs.SelectTab("personal");
			personalLook.highlight();
			globalLook.unhighlight();
			personal.SetActive(true);
			global.SetActive(false);
		});
		GameObject server = Obj("HSController", board, 0, 0);
		Add<HSController>(server).highscoreURL = HighscoreUrl();
		leaderboard_script leaders = Add<leaderboard_script>(global);
		leaders.mainHighScoreObj = server;
		leaders.leaderboard_names = Label(global, "leaderboardNames", "", -100, 0);
		leaders.leaderboard_scores = Label(global, "leaderboardScores", "", 150, 0);
		Add<personalRecord_script>(Label(personal, "personalRecords", "", 0, 0));
		return board;
	}

	// "file://" and the absolute path of stubs/highscores.txt, found above the program's folder.
	public static string HighscoreUrl() {
		// Walks up from the program's folder, the folder itself first. Parent is null at the root,
		// which ends the loop.
		for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent) {
			// The first folder holding a stubs directory wins, whether or not highscores.txt
			// exists inside it.
			if (Directory.Exists(Path.Combine(dir.FullName, "stubs")))
				return "file://" + Path.Combine(dir.FullName, "stubs", "highscores.txt");
		}
		// With no stubs folder anywhere above, the file is looked for beside the program.
		return "file://" + Path.Combine(AppContext.BaseDirectory, "highscores.txt");
	}

	// The tutorial texts: attack (x -9..11), double jump (12..30), multi kill (31..60).
	public static GameObject Tutorial() {
		GameObject tutorial = Ui("tutorial", null);
		tutorial_text_script tips = Add<tutorial_text_script>(tutorial);
		tips.attack = Label(tutorial, "attackTip", "Press Z to throw, run into them with the pencil", 0, -180);
		tips.doubleJump = Label(tutorial, "doubleJumpTip", "Press space twice to double jump", 0, -180);
		tips.multiKill = Label(tutorial, "multiKillTip", "Kill them fast for a multi kill", 0, -180);
		return tutorial;
	}

	// Scenery around x: parallax layers, trees, the tree row, fog high above, the smoke behind the
	// camera, the bulletin board at x + 110, a particle system, a swinging lamp, floating stairs, and
	// behind the start a chair, a movable platform and a group of obstacles.
	public static void Scenery(float x) {
		Parallax("farHills", x, GroundY + 7, .8f, false);
		Parallax("nearHills", x, GroundY + 4, .5f, false);
		Parallax("skyBack", x, 20, 0, true);
		for (int i = 0; i < 3; i++) {
			// The trees stand at x + 10, x + 40 and x + 70.
			GameObject tree = Obj("tree", null, x + 10 + 30 * i, GroundY + 4);
			Sr(tree, "tree", -22);
			Add<parallexScript_test>(tree).layerParallexFactor = .61f;
			Art.Fill(Add<tree_KG_script>(tree), "");
		}
		GameObject treeRow = Obj("treeRow", null, x - 20, GroundY + 5);
		treeParent row = Add<treeParent>(treeRow);
		row.treeSpriteObject = Obj("treeSprite", Prefabs, 0, 0);
		Sr(row.treeSpriteObject, "tree_far", -25);
		row.treeSprite = Art.Sprite("tree_far");
		row.spriteOrder = -25;
		row.numOfTrees = 8;
		row.xScale = 1;
		row.yScale = 1.5f;
		row.xSpacing = 12;
		row.r = row.g = row.b = .5f;
		row.a = 1;

		GameObject fogMaker = Obj("fogMaker", null, x, 60);
		fog_maker_script fogs = Add<fog_maker_script>(fogMaker);
		fogs.fogNum = 4;
		fogs.fogSpeed = .05f;
		fogs.fog = Obj("fog", Prefabs, 0, 0);
		Sr(fogs.fog, "fog", -22);
		Box(fogs.fog, 6, 2);
		fog_script fog = Art.Fill(Add<fog_script>(fogs.fog), "");
		// Fogs range in x from x - 30 to x + 230 over the ground, and in y only 1, since min
		// equals max.
		fog.xMin = x - 30;
		fog.xMax = x + 200;
		fog.yMin = 1;
		fog.yMax = 1;

		GameObject smoke = Obj("smoke", null, x - 25, GroundY + 4);
		Sr(smoke, "smoke", 20);
		// The smoke's 8 x 12 trigger is centred on its pivot at GroundY + 4, so it spans y 7.5 to
		// 19.5.
		Box(smoke, 8, 12, 0, 0, true);
		smoke_KG_behav wall = Add<smoke_KG_behav>(smoke);
		wall.maxDistanceToCam = 30;
		wall.maxMovingSpeed = .2f;

		// The board sits at local 0, 0 under bulletinSpot, which carries the x + 110 position.
		GameObject board = Obj("bulletinBoard", Obj("bulletinSpot", null, x + 110, GroundY + 5), 0, 0);
		Sr(board, "bulletin_board", -10);
		bulletinBoard_script bulletin = Add<bulletinBoard_script>(board);
		bulletin.canvas = Ui("bulletinCanvas", board);
		bulletin.blood1 = Picture(bulletin.canvas, "blood1", "blood", 0, 0);
		bulletin.blood2 = Picture(bulletin.canvas, "blood2", "blood", 0, 0);
		bulletin.text = Label(bulletin.canvas, "bulletinText", "", 0, 0);

		Add<SetParticleSortingLayer>(Particles(null, "embers", x + 40, GroundY + 1)).sortingLayerName = "Particles";
		GameObject lamp = Obj("lamp", null, x + 30, 24);
		Sr(lamp, "lamp", -5);
		Add<SwingLamp>(lamp).swingRange = 15;
		GameObject stairs = Obj("floatingStairs", null, x + 60, GroundY + 5.5f);
		Sr(stairs, "stairs", 2);
		Box(stairs, 2, .4f);
		Add<floating_stairs>(stairs);

		GameObject chair = Obj("chair", null, x - 6, GroundY, "Obstacle");
		Body(chair, false, 3, 2);
		Box(chair, 1, 1.2f, 0, .6f);
		Sr(chair, "chair", 3);
		// The 0.5-high box is centred on a pivot 0.25 above the ground, so its bottom rests on the
		// ground.
		GameObject platform = Obj("movingPlatform", null, x - 14, GroundY + .25f, "MovablePlatform");
		Body(platform, false);
		Box(platform, 3, .5f);
		Sr(platform, "platform", 3);
		Add<movingPlatform>(platform);
		GameObject group = Obj("obstacles", null, x - 20, GroundY);
		Add<parentObstacle>(group);
		for (int i = 0; i < 2; i++) {
			// Boxes at group-local x 0 and 1.5, each 1.2 wide, leave a 0.3 gap between them.
			GameObject box = Obj("box", group, 1.5f * i, 0, "Obstacle");
			Body(box, true);
			Box(box, 1.2f, 1.2f, 0, .6f);
			Sr(box, "crate", 3);
		}
	}

	static void Parallax(string name, float x, float y, float factor, bool followOne) {
		GameObject layer = Obj(name, null, x, y);
		Sr(layer, name, -30);
		parallexScript_test move = Add<parallexScript_test>(layer);
		move.layerParallexFactor = factor;
		move.followOne = followOne;
	}

	// A zombie_KG_upright zombie (it infects the player), with its limbs to fly apart when it dies.
	public static GameObject ZombieUpright(float x, float y = GroundY, GameObject parent = null) {
		GameObject z = Obj("Zombie_upright", parent, x, y, "Enemy");
		Body(z, false, 1, 1);
		Box(z, 1.2f, 3, 0, 1.5f);
		// The polygon collider is added alongside the box with Unity's default shape.
		Add<PolygonCollider2D>(z);
		zombie_KG_upright zombie = Art.Fill(Add<zombie_KG_upright>(z), "zombie_");
		zombie.walkingSpeed = .05f;
		zombie.attackMoveBack = 1;
		zombie.head = Limb(z, "head", 0, 2.6f, true);
		zombie.body = Limb(z, "body", 0, 1.6f, false);
		zombie.armL = Limb(z, "armL", -.5f, 1.8f, false);
		zombie.armR = Limb(z, "armR", .5f, 1.8f, false);
		zombie.legL = Limb(z, "legL", -.25f, .5f, false);
		zombie.legR = Limb(z, "legR", .25f, .5f, false);
		// kit follows Innards' order: particles, animator, voice, then the left and right shoes.
		GameObject[] kit = Innards(z);
		zombie.particleSys = kit[0];
		zombie.zombieAnim = kit[1];
		zombie.zombieAudio = kit[2];
		zombie.boostShoeL = kit[3];
		zombie.boostShoeR = kit[4];
		return z;
	}

	// A crawling Zombie_KG_ground zombie (low: the thrown coins fly over it, the pencil does not).
	public static GameObject ZombieGround(float x, float y = GroundY, GameObject parent = null) {
		GameObject z = Obj("Zombie_ground", parent, x, y, "Enemy");
		Body(z, false, 1, 1);
		Box(z, 2, 1.2f, 0, .6f);
		Add<PolygonCollider2D>(z);
		Zombie_KG_ground zombie = Art.Fill(Add<Zombie_KG_ground>(z), "crawler_");
		Add<zombie_crawling_script>(z);
		zombie.walkingSpeed = .04f;
		zombie.attackMoveBack = 1;
		zombie.head = Limb(z, "head", -.8f, .6f, true);
		zombie.body = Limb(z, "body", 0, .5f, false);
		zombie.armL = Limb(z, "armL", -1.1f, .3f, false);
		zombie.armR = Limb(z, "armR", -1.2f, .4f, false);
		GameObject[] kit = Innards(z);
		zombie.particleSys = kit[0];
		zombie.zombieAnim = kit[1];
		zombie.zombieAudio = kit[2];
		zombie.boostShoeL = kit[3];
		zombie.boostShoeR = kit[4];
		return z;
	}

	// particles, animator, voice (zombie_audio_script), boost shoes
	static GameObject[] Innards(GameObject z) {
		GameObject anim = Obj("zombieAnim", z, 0, 1.5f);
		Add<Animator>(anim);
		GameObject voice = Obj("zombieAudio", z, 0, 2);
		Audio(voice, null);
		Art.Fill(Add<zombie_audio_script>(voice), "zombie_").parentObj = z;
		GameObject shoeL = Obj("boostShoeL", z, -.25f, 0);
		GameObject shoeR = Obj("boostShoeR", z, .25f, 0);
		Sr(shoeL, "boost_shoe", 6);
		Sr(shoeR, "boost_shoe", 6);
		// The particles are made last but returned first. Callers read kit[0] to kit[4] in this
		// order.
		return new GameObject[] { Particles(z, "particleSys", 0, 1.5f), anim, voice, shoeL, shoeR };
	}

	// A zombieScript zombie (name "Zombie"): only the projectile hurts it, ten hits.
	public static GameObject ZombieWalker(float x, float y = GroundY, GameObject parent = null) {
		GameObject z = Obj("Zombie", parent, x, y, "Enemy");
		Body(z, true, 1, 1);
		Box(z, 1.2f, 3, 0, 1.5f);
		zombieScript zombie = Add<zombieScript>(z);
		zombie.walkingSpeed = .04f;
		zombie.attackMoveBack = 1;
		zombie.head = Limb(z, "head", 0, 2.6f, true);
		zombie.body = Limb(z, "body", 0, 1.6f, false);
		zombie.armL = Limb(z, "armL", -.5f, 1.8f, false);
		zombie.armR = Limb(z, "armR", .5f, 1.8f, false);
		zombie.legL = Limb(z, "legL", -.25f, .5f, false);
		zombie.legR = Limb(z, "legR", .25f, .5f, false);
		zombie.healthBar = HealthBar(z, 3.4f, out zombie.health_red, out zombie.health_bg);
		zombie.particleSys = Particles(z, "particleSys", 0, 1.5f);
		zombie.zombieAnim = Obj("zombieAnim", z, 0, 1.5f);
		Add<Animator>(zombie.zombieAnim);
		return z;
	}

	// A zombie_Staff zombie (name "Zombie_staff"); its collider is a polygon, a unit box about its pivot.
	public static GameObject ZombieStaff(float x, float y = GroundY, GameObject parent = null) {
		// The extra 0.5 makes up for the default polygon, a unit box centred on the pivot, so its
		// bottom lands on y.
		GameObject z = Obj("Zombie_staff", parent, x, y + .5f, "Enemy");
		Body(z, true, 1, 1);
		Add<PolygonCollider2D>(z);
		zombie_Staff zombie = Add<zombie_Staff>(z);
		zombie.walkingSpeed = .03f;
		zombie.alphaDecrement = .02f;
		zombie.attackMoveBack = 1;
		zombie.head = Limb(z, "head", 0, 1.6f, true);
		zombie.body = Limb(z, "body", 0, .6f, false);
		zombie.armL = Limb(z, "armL", -.5f, .8f, false);
		zombie.armR = Limb(z, "armR", .5f, .8f, false);
		Sr(Obj("staff", zombie.armR, .2f, 0), "staff", 5);
		zombie.healthBar = HealthBar(z, 2.6f, out zombie.health_red, out zombie.health_bg);
		zombie.particleSys = Particles(z, "particleSys", 0, 1);
		zombie.zombieAnim = Obj("zombieAnim", z, 0, 1);
		Add<Animator>(zombie.zombieAnim);
		return z;
	}

	// The book enemy (Enemy_Health_Hit, Enemy_Walking) and its paper ball, thrown when the player comes within 10.
	public static GameObject Book(float x, float y = GroundY, GameObject parent = null) {
		GameObject book = Obj("Enemy_Book", parent, x, y, "Enemy");
		Body(book, false);
		Box(book, 1.2f, 1.5f, 0, .75f);
		Sr(book, "book", 4);
		GameObject anim = Obj("bookAnim", book, 0, .75f);
		Add<Animator>(anim);
		Enemy_Health_Hit hits = Add<Enemy_Health_Hit>(book);
		// This fetches the Animator just added to anim.
		hits.enemyAnim = anim.GetComponent<Animator>();
		Enemy_Walking walk = Add<Enemy_Walking>(book);
		walk.healthBar = HealthBar(book, 2.2f, out hits.health_red, out hits.health_bg);
		walk.animContainer = anim;
		walk.animeContainer = anim;
		walk.particleSys = Particles(book, "particleSys", 0, .75f);
		walk.walkingSpeed = .02f;
		walk.attackMoveBack = 1;
		// Shares the book's parent, so x and y are in the same frame as the book's.
		GameObject ball = Obj("paperBall", parent, x, y + 1.2f);
		Sr(ball, "paper_ball", 5);
		Body(ball, true);
		Box(ball, .5f, .5f);
		paperBall paper = Add<paperBall>(ball);
		paper.bookEnemy = book;
		paper.particleSys = Particles(ball, "particleSys", 0, 0);
		paper.paperBallSpeed = .15f;
		return book;
	}

	// The silver fish: runs at the player from 10 away; the pencil or the projectile kills it.
	public static GameObject SilverFish(float x, float y = GroundY, GameObject parent = null) {
		GameObject fish = Obj("SilverFish", parent, x, y, "Enemy");
		Body(fish, false);
		Box(fish, 1, .5f, 0, .25f);
		silverFish script = Add<silverFish>(fish);
		script.walkingSpeed = .08f;
		script.explodeParticleSys = Particles(fish, "explodeParticleSys", 0, .25f);
		script.animContainer = Obj("fishAnim", fish, 0, .25f);
		Sr(script.animContainer, "silverfish", 4);
		Add<Animator>(script.animContainer);
		return fish;
	}

	// A pick-up, as item_script reads its name: "Coin", "pencil" (a refill; stand it 4 above the
	// ground, the pencil hangs down) or "Heart".
	public static GameObject Item(string kind, float x, float y, GameObject parent = null) {
		GameObject item = Obj(kind, parent, x, y);
		Box(item, 1, 1, 0, 0, true);
		// The sprite is the lower-cased kind: "Coin" gives "coin", "Heart" gives "heart".
		Sr(item, kind.ToLowerInvariant(), 6);
		Audio(item, "pickup_" + kind, .3f);
		// Coins get pitch 4, every other kind 0.
		Add<item_script>(item).pitch = kind == "Coin" ? 4 : 0;
		return item;
	}

	// The trigger at the end of a stretch that builds the next section.
	public static GameObject LevelTrigger(float x, float y, GameObject parent = null) {
		// Raised by 5 with a height of 20, the trigger spans y - 5 to y + 15.
		GameObject trigger = Obj("newLevelTrigger", parent, x, y + 5);
		Box(trigger, 1, 20, 0, 0, true);
		Add<newLevelTrigger>(trigger);
		return trigger;
	}

	// Ground (tag Ground) from one x to another, its top at the given height.
	public static GameObject Ground(float from, float to, float top = GroundY, GameObject parent = null) {
		// Example: Ground(0, 60, 0) is a box 60 wide and 1 high centred at (30, -0.5), with its
		// top at 0.
		GameObject ground = Obj("ground", parent, (from + to) / 2, top - .5f, "Ground");
		Box(ground, to - from, 1);
		Sr(ground, "ground", -5);
		return ground;
	}

	// The ProceduralLevelGenerator at (x, ground) with floors 0 and 1 built and the two floor prefabs;
	// an elevator at x + 20 on even floors and x + 40 on odd ones takes the player one floor (15) up.
	public static GameObject Floors(float x) {
		GameObject generator = Obj("ProceduralLevelGenerator", null, x, GroundY, "LevelGenerator");
		ProceduralLevelGenerator floors = Add<ProceduralLevelGenerator>(generator);
		// The floor prefabs alternate the elevator between x 20 and x 40.
		floors.floorPrefabs = new GameObject[] { Floor("floorA", 20, Prefabs, 0), Floor("floorB", 40, Prefabs, 0) };
		Floor("floor0", 20, generator, 0);
		// floorHeight is read from the generator's own value after Add, so floor 1 stands exactly
		// one floor up.
		Floor("floor1", 40, generator, floors.floorHeight);
		GameObject lift = Obj("lift", generator, 5, 0);
		Sr(lift, "lift", -3);
		elevator ride = Add<elevator>(lift);
		ride.min = GroundY;
		// The lift runs from GroundY to GroundY + 30, two floors of 15.
		ride.max = GroundY + 30;
		ride.incrementSpeed = .02f;
		elevatorTextScript numbers = Add<elevatorTextScript>(Obj("elevatorText", generator, 0, 0));
		// A template under Prefabs: inactive and never in Named.
		numbers.text = Label(Prefabs, "floorNumber", "", 0, 0);
		// The world x of floor 0's elevator, x + 20.
		numbers.xOffset = x + 20;
		return generator;
	}

	static GameObject Floor(string name, float elevatorX, GameObject parent, float y) {
		GameObject floor = Obj(name, parent, 0, y);
		Ground(-10, 60, 0, floor);
		GameObject lift = Obj("elevator", floor, elevatorX, 0);
		Box(lift, 2, 3, 0, 1.5f, true);
		Sr(lift, "elevator", -2);
		elevatorScript ride = Add<elevatorScript>(lift);
		ride.elevatorTimerDone = 2;
		ride.openTimerTime = 1;
		ride.doorSpeed = .05f;
		ride.greyness = .8f;
		ride.leftDoor = Door(lift, "leftDoor", -.5f, 0, false);
		ride.rightDoor = Door(lift, "rightDoor", .5f, 0, false);
		// The exit doors sit 15 up at the next floor with their colliders on; the entrance doors
		// start with colliders off.
		ride.leftDoorExit = Door(lift, "leftDoorExit", -.5f, 15, true);
		ride.rightDoorExit = Door(lift, "rightDoorExit", .5f, 15, true);
		ride.enterShell = Obj("enterShell", lift, 0, 1.5f);
		// 16.5 is 15 + 1.5, centring the exit shell one floor above the entrance.
		ride.exitShell = Obj("exitShell", lift, 0, 16.5f);
		Sr(ride.enterShell, "elevator_shell", 1);
		Sr(ride.exitShell, "elevator_shell", 1);
		return floor;
	}

	static GameObject Door(GameObject lift, string name, float x, float y, bool closed) {
		// Raised by 1.5, a 3-high door stands with its bottom at y.
		GameObject door = Obj(name, lift, x, y + 1.5f);
		Sr(door, "elevator_door", 1);
		Box(door, .5f, 3).enabled = closed;
		return door;
	}

	// The box that loads scene 2 when something collides with it.
	public static GameObject LevelTransport(float x, float y = GroundY) {
		GameObject box = Obj("levelTransport", null, x, y + 1);
		Box(box, 2, 2);
		Sr(box, "transport", 3);
		Add<levelTransportTest>(box).levelNum = 2;
		return box;
	}

	// The boss, with its bobbing body and an upright zombie prefab that it sends every 2.5 seconds.
	public static GameObject Boss() {
		GameObject boss = Obj("bossZombie", null, 57.63883f, 14.13496f);
		// Gravity 0 keeps the dynamic body from falling away from its placed height.
		Body(boss, false, 0);
		Box(boss, 4, 9);
		Sr(boss, "boss", -1);
		bossZombie script = Add<bossZombie>(boss);
		script.body = Obj("bossBody", boss, 0, -9.6f);
		Sr(script.body, "boss_body", 0);
		Sr(Obj("bossHead", boss, 0, 3), "boss_head", 0);
		// Under Prefabs at local 0, 0: an inactive template that is never registered.
		script.prefabZombie = ZombieUpright(0, 0, Prefabs);
		return boss;
	}

	// Two level sections: ground from local x 0 to 60, the trigger at 40, zombies and pick-ups. The ground
	// reaches 20 past the trigger, where itemDrop places a drop ahead of the player, under the next section's.
	static GameObject SectionA() {
		GameObject s = Section("sectionA");
		Item("Coin", 6, 1, s);
		Item("Coin", 7, 1, s);
		ZombieUpright(12, 0, s);
		ZombieUpright(13.5f, 0, s);
		ZombieGround(22, 0, s);
		ZombieGround(29, 0, s);
		ZombieUpright(34, 0, s);
		return s;
	}

	static GameObject SectionB() {
		GameObject s = Section("sectionB");
		SilverFish(6, 0, s);
		ZombieUpright(14, 0, s);
		ZombieGround(24, 0, s);
		Item("Heart", 28, 1, s);
		ZombieUpright(32, 0, s);
		ZombieUpright(33.5f, 0, s);
		return s;
	}

	/// <summary>
	/// The ground runs from local 0 to 60 with its top at the section's origin; the trigger stands
	/// at 40.
	/// </summary>
	static GameObject Section(string name) {
		GameObject s = Obj(name, Prefabs, 0, 0);
		Ground(0, 60, 0, s);
		LevelTrigger(40, 0, s);
		return s;
	}

	static GameObject CoinPrefab() {
		GameObject coin = Obj("flyingCoinPrefab", Prefabs, 0, 0, "Melee");
		Body(coin, true);
		Box(coin, .6f, .6f);
		Sr(coin, "coin", 10);
		flyingCoin fly = Add<flyingCoin>(coin);
		fly.musicNotes = Art.Sprites("music_note", 4);
		fly.radius = 1.5f;
		fly.rate = .3f;
		return coin;
	}

	static GameObject DropPrefab() {
		// Dropped from y 30 with half gravity.
		GameObject drop = Obj("itemDrop", Prefabs, 0, 30, "itemDrop");
		Body(drop, false, .5f);
		Box(drop, 1, 1);
		Sr(drop, "item_speed", 8);
		itemDrop item = Art.Fill(Add<itemDrop>(drop), "item_");
		item.parachute = Obj("parachute", drop, 0, 1.5f);
		Sr(item.parachute, "item_parachute1", 8);
		return drop;
	}

	// building blocks

	static T Add<T>(GameObject go) where T : Component {
		return go.AddComponent<T>();
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, string tag = null) {
		return Place(new GameObject(name), parent, x, y, tag);
	}

	static GameObject Ui(string name, GameObject parent, float x = 0, float y = 0) {
		return Place(new GameObject(name, typeof(RectTransform)), parent, x, y, null);
	}

	static GameObject Place(GameObject go, GameObject parent, float x, float y, string tag) {
		if (parent != null)
			go.transform.parent = parent.transform;
		// Set after parenting, so x and y are local to the parent, or world coordinates when there
		// is none.
		go.transform.localPosition = new Vector3(x, y, 0);
		// Checked after parenting, so nothing under an inactive parent such as Prefabs is ever
		// registered. The check runs only once, at creation: an object deactivated later keeps its
		// entry, and a later object of the same name replaces it.
		if (tag != null)
			go.tag = tag;
		if (go.activeInHierarchy)
			named[go.name] = go;
		return go;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, float x = 0, float y = 0, bool trigger = false) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(x, y);
		box.isTrigger = trigger;
		return box;
	}

	static Rigidbody2D Body(GameObject go, bool kinematic, float gravity = 1, float drag = 0) {
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		body.isKinematic = kinematic;
		body.gravityScale = gravity;
		body.drag = drag;
		return body;
	}

	static SpriteRenderer Sr(GameObject go, string sprite, int order) {
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		renderer.sprite = Art.Sprite(sprite);
		renderer.sortingOrder = order;
		return renderer;
	}

	static AudioSource Audio(GameObject go, string clip, float seconds = 1, bool loop = false) {
		AudioSource source = go.AddComponent<AudioSource>();
		// A null clip leaves the source without a clip.
		if (clip != null)
			source.clip = Art.Clip(clip, seconds);
		source.loop = loop;
		return source;
	}

	static GameObject Particles(GameObject parent, string name, float x, float y) {
		GameObject particles = Obj(name, parent, x, y);
		particles.AddComponent<ParticleSystem>();
		return particles;
	}

	// A body part of the player: kinematic, its collider off until the player dies.
	static GameObject Part(GameObject parent, string name, float x, float y) {
		GameObject part = Obj(name, parent, x, y);
		Sr(part, "player_" + name, 10);
		Body(part, true);
		Box(part, .5f, .8f).enabled = false;
		return part;
	}

	// A zombie's limb: the zombie's script makes it kinematic and its collider off while it lives.
	static GameObject Limb(GameObject zombie, string name, float x, float y, bool round) {
		GameObject limb = Obj(name, zombie, x, y);
		// The sprite name joins the zombie's name and the limb's, e.g. "Zombie_upright_head".
		Sr(limb, zombie.name + "_" + name, 5);
		Body(limb, true);
		if (round)
			limb.AddComponent<CircleCollider2D>().radius = .4f;
		else
			Box(limb, .4f, .8f);
		return limb;
	}

	/// <summary>
	/// The children share the HUD pictures' names, so each call replaces the Named entries for
	/// health_red and health_bg.
	/// </summary>
	static GameObject HealthBar(GameObject owner, float y, out GameObject red, out GameObject background) {
		GameObject bar = Obj("healthBar", owner, 0, y);
		background = Obj("health_bg", bar, 0, 0);
		red = Obj("health_red", bar, 0, 0);
		Sr(background, "bar_bg", 7);
		Sr(red, "bar_red", 8);
		return bar;
	}

	static GameObject Pad(GameObject camera, string name) {
		GameObject pad = Obj(name, camera, 0, 0);
		Sr(pad, "button_" + name, 30);
		return pad;
	}

	static GameObject Label(GameObject parent, string name, string text, float x, float y) {
		GameObject label = Ui(name, parent, x, y);
		label.AddComponent<Text>().text = text;
		return label;
	}

	static GameObject Picture(GameObject parent, string name, string sprite, float x, float y) {
		GameObject picture = Ui(name, parent, x, y);
		// A null sprite skips the Art lookup and leaves the Image empty.
		picture.AddComponent<Image>().sprite = sprite == null ? null : Art.Sprite(sprite);
		return picture;
	}

	// A UI button with its image (the sprite of its name) and, if given, a label.
	static Button Btn(GameObject parent, string name, float x, float y, string text) {
		// The button's image is the sprite that has the button's own name.
		GameObject button = Picture(parent, name, name, x, y);
		if (text != null)
			Label(button, name + "Label", text, 0, 0);
		return button.AddComponent<Button>();
	}
}
