// Unity's part: the game's scene with its prefabs, built as the editor would and run frame by frame, and the
// commands by which a player taps, swipes, presses the back key and lets time pass. The ball's contacts,
// which a physics engine would find, are given by the "hit" command.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Holds the built screens and the unlock dialog between calls, so Build must run before Run, whose
/// Click, Hit and Show use them; a second Build replaces both.
/// </summary>
public static class Scene
{
	/// <summary>
	/// The five screen roots in the order main, levels, game, lose, settings; Shown takes the first
	/// active one.
	/// </summary>
	static GameObject[] screens;
	/// <summary>
	/// The unlock dialog; whether its panel's Image is enabled decides whether Visible treats the
	/// buttons inside it as shown.
	/// </summary>
	static popup_IAP popup;

	/// <summary>A new start of the game: the scene is built under an inactive root, wired, activated, and its first frame run.</summary>
	public static void Build()
	{
		// Clears roots, prefabs, pending Invokes, time and input, so a second Build starts from an
		// empty scene instead of adding to the old one.
		Engine.Reset();
		// The prefabs are registered before any script wakes; RegisterPrefab takes them out of the
		// scene, so they never get Awake themselves, and only their Instantiate copies do.
		BuildPrefabs();
		GameObject root = new GameObject("scene");
		// With the root inactive, every AddComponent below it wakes nothing. If it were active,
		// MusicManager's Awake would run before music_array is set, see the empty array that
		// AddComponent puts there, and fail at PlaySound(0).
		root.SetActive(false);
		GameObject managers = Obj("managers", root);
		DataManager data = managers.AddComponent<DataManager>();
		CustomLocalizationText loc = managers.AddComponent<CustomLocalizationText>();
		GameObject sounds = Obj("sounds", managers);
		sounds.AddComponent<AudioSource>();
		// Eleven clips named effect 0 to effect 10; the ball's contacts play index 2 or 6.
		sounds.AddComponent<SoundsFX>().sounds_array = Enumerable.Range(0, 11).Select(i => new AudioClip { name = "effect " + i }).ToArray();
		GameObject music = Obj("music", managers);
		music.AddComponent<AudioSource>();
		// The order must match MusicManager: 0 menu, 1 game, 2 lose.
		music.AddComponent<MusicManager>().music_array = new[] { new AudioClip { name = "menu" }, new AudioClip { name = "game" }, new AudioClip { name = "lose" } };
		managers.AddComponent<Ads>();
		managers.AddComponent<FacebookManager>();
		managers.AddComponent<SocialLinks>();
		PoolObjects pool = managers.AddComponent<PoolObjects>();
		managers.AddComponent<Solid>();
		managers.AddComponent<Game_state_handler>();
		Listener_Lose_game loseGame = managers.AddComponent<Listener_Lose_game>();
		SceneActivator activator = managers.AddComponent<SceneActivator>();

		// One sprite object, used as cups[0] and as the starting picture of the game and lose cup
		// icons.
		Sprite silverCup = new Sprite { name = "silver cup" };
		data.cups = new[] { silverCup, new Sprite { name = "gold cup" } };
		data.google_play_leaderboard_and_achievement_icons = new[] { new Sprite { name = "leaderboard icon" }, new Sprite { name = "achievements icon" } };

		// The main menu.
		GameObject main = Screen("main", root);
		Listener_Buttons_main mainButtons = main.AddComponent<Listener_Buttons_main>();
		mainButtons.canvas_main_GO = main;
		mainButtons.buttons_array_main = new[] {
			Btn("play", main, mainButtons.Pressed_PlayButton), Btn("settings", main, mainButtons.Pressed_SettingsButton),
			Btn("leaderboard", main, mainButtons.PressedLeaderBoard), Btn("achievements", main, mainButtons.PressedAchievement),
			Btn("facebook", main, mainButtons.Pressed_Facebook), Btn("twitter", main, mainButtons.Pressed_Twitter), Btn("rate", main, mainButtons.Pressed_Rate) };

		// The polygons to choose, and the dialog that unlocks them.
		GameObject levels = Screen("levels", root);
		Listener_Buttons_level levelButtons = levels.AddComponent<Listener_Buttons_level>();
		levelButtons.canvas_level_GO = levels;
		// Polygon index 0, 1 and 2 go to hexagon, heptagon and octagon, the order of the level
		// buttons after back.
		Button hexagon = Btn("hexagon", levels, () => levelButtons.Pressed_Poligon(0));
		Button heptagon = Btn("heptagon", levels, () => levelButtons.Pressed_Poligon(1));
		Button octagon = Btn("octagon", levels, () => levelButtons.Pressed_Poligon(2));
		levelButtons.buttons_array_level = new[] { Btn("back", levels, levelButtons.Pressed_BackButton), hexagon, heptagon, octagon };
		loc.levels_hexagon = Label("hexagon label", hexagon.gameObject);
		loc.levels_heptagon = Label("heptagon label", heptagon.gameObject);
		loc.levels_octagon = Label("octagon label", octagon.gameObject);
		heptagon.gameObject.AddComponent<TextSettings_levels>().button_exagon = heptagon.gameObject;
		Sprite padlock = new Sprite { name = "lock" };
		// Only heptagon and octagon get a lock icon, and both share one padlock sprite.
		data.locks = new[] { Icon("heptagon lock", levels, padlock), Icon("octagon lock", levels, padlock) };
		GameObject dialog = Obj("popup", levels);
		dialog.AddComponent<Animator>();
		popup = dialog.AddComponent<popup_IAP>();
		popup.panel = Obj("panel", dialog);
		// Disabled, so the dialog counts as closed and Click refuses buy and close until this
		// Image is enabled.
		popup.panel.AddComponent<Image>().enabled = false;
		loc.levles_dialog_cost = Label("cost", dialog);
		loc.levels_dialog_text = Label("have", dialog);
		Button buy = Btn("buy", dialog, levelButtons.PressedBuyOrUnlock);
		Label("buy label", buy.gameObject);
		loc.levels_dialog_button = buy.gameObject;
		popup.dialogButtons = new[] { buy.gameObject, Btn("close", dialog, popup.DisappearPopUp).gameObject };

		// The game: score, cup, tutorial, big heart, second chance, obstacles.
		GameObject game = Screen("game", root);
		loseGame.canvas_game_GO = game;
		GameObject score = Label("score", game);
		score.AddComponent<Points>();
		data.game_icon_cup = Icon("cup", game, silverCup);
		data.game_icon_cup.AddComponent<Animator>();
		data.game_text_bestScore = Label("best score", game);
		// Both tutorials start inactive, so their scripts wake only when something activates them.
		data.game_tutorial_1 = Obj("tutorial 1", game, false);
		loc.game_tut_message_1 = Label("message", data.game_tutorial_1);
		data.game_tutorial_2 = Obj("tutorial 2", game, false);
		loc.game_tut_message_2 = Label("message", data.game_tutorial_2);
		StartGameFromTutorial tutorial = data.game_tutorial_2.AddComponent<StartGameFromTutorial>();
		loc.game_tut_button_start = Label("start label", Btn("start", data.game_tutorial_2, tutorial.StartGame).gameObject);
		game.AddComponent<TouchHandlerSlide>();
		pool.HeartBig = Icon("big heart", game, new Sprite { name = "heart" });
		// The big heart starts hidden; its Animator takes the heart_big_move trigger that
		// HeartBig.Move sets.
		pool.HeartBig.SetActive(false);
		pool.HeartBig.AddComponent<Animator>();
		pool.HeartBig.AddComponent<HeartBig>();
		// The dialog and its panel both start inactive.
		pool.SecondChanceDialog = Obj("second chance", game, false);
		SecondChance secondChance = pool.SecondChanceDialog.AddComponent<SecondChance>();
		secondChance.panel = Obj("panel", pool.SecondChanceDialog, false);
		loc.game_dialog_text = Label("question", secondChance.panel);
		Button yes = Btn("yes", secondChance.panel, secondChance.PressedYes);
		Button no = Btn("no", secondChance.panel, secondChance.PressedNO);
		loc.game_dialog_yes = Label("yes label", yes.gameObject);
		loc.game_dialog_no = Label("no label", no.gameObject);
		secondChance.buttons = new[] { yes, no };
		data.game_button_second_chance = Obj("continue", game, false);
		ButtonSecondChance continueButton = data.game_button_second_chance.AddComponent<ButtonSecondChance>();
		// The Button sits on the continue object itself rather than on a child made by Btn, so
		// Find still matches "continue", and the label below becomes its child.
		data.game_button_second_chance.AddComponent<Button>().onClick.AddListener(continueButton.PressedContinue);
		loc.game_secondchance_continue_button = Label("continue label", data.game_button_second_chance);
		// The obstacles sit 64 units right, left, above and below the centre; Show prints these
		// positions once they are active.
		Vector3[] cells = { new Vector3(64, 0), new Vector3(-64, 0), new Vector3(0, 64), new Vector3(0, -64) };
		GameObject[] obstacles = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			obstacles[i] = Icon("obstacle " + (i + 1), game, new Sprite { name = "obstacle" });
			obstacles[i].transform.position = cells[i];
			// The tag makes Ball play sound 6 rather than 2 when "hit obstacle" sends it a
			// collision with one of these.
			obstacles[i].tag = "Obstacle";
			obstacles[i].AddComponent<Collider2D>();
			obstacles[i].SetActive(false);
		}
		pool.obstacle1 = obstacles[0];
		pool.obstacle2 = obstacles[1];
		pool.obstacle3 = obstacles[2];
		pool.obstacle4 = obstacles[3];

		// Game over.
		GameObject lose = Screen("lose", root);
		Listener_Buttons_lose loseButtons = lose.AddComponent<Listener_Buttons_lose>();
		loseButtons.canvas_lose_GO = lose;
		loseButtons.buttons_array_lose = new[] {
			Btn("play", lose, loseButtons.Pressed_PlayButton), Btn("menu", lose, loseButtons.Pressed_BackMenuButton),
			Btn("leaderboard", lose, loseButtons.PressedLeaderBoard), Btn("achievements", lose, loseButtons.PressedAchievement),
			Btn("share", lose, loseButtons.ShareSreenshot) };
		// The lose screen's score label carries LastScore, which writes into its Text.
		Label("score", lose).AddComponent<LastScore>();
		data.lose_icon_cup = Icon("cup", lose, silverCup);
		loc.lose_gameOver_text = Label("game over", lose);

		// Settings.
		GameObject settings = Screen("settings", root);
		Listener_Buttons_settings settingsButtons = settings.AddComponent<Listener_Buttons_settings>();
		settingsButtons.canvas_settings_GO = settings;
		Button login = Btn("login", settings, settingsButtons.PressedLoginOrLockOUT);
		Button musicButton = Btn("music", settings, settingsButtons.PressedMusic);
		Button soundsButton = Btn("sounds", settings, settingsButtons.PressedSounds);
		data.options_button_noAds = Btn("noads", settings, settingsButtons.PressedNoAds).gameObject;
		data.options_button_reload = Btn("restore", settings, settingsButtons.PressedRestore).gameObject;
		settingsButtons.buttons_array_settings = new[] { login, musicButton, soundsButton, Btn("back", settings, settingsButtons.Pressed_BackButton) };
		loc.options_login_service = Label("service", login.gameObject);
		loc.options_login_status = Label("status", login.gameObject);
		loc.options_music = Label("label", musicButton.gameObject);
		loc.options_music_status = Label("status", musicButton.gameObject);
		loc.options_sounds = Label("label", soundsButton.gameObject);
		loc.options_sounds_status = Label("status", soundsButton.gameObject);
		loc.options_remove_ads = Label("label", data.options_button_noAds);
		loc.options_restore = Label("label", data.options_button_reload);

		// The labels and icons that DataManager keeps up to date.
		data.labels_bestScore = new[] { Label("best score", main), data.game_text_bestScore, Label("best score", lose) };
		data.labels_totalDiamonds = new[] { Label("diamonds", main), Label("diamonds", levels), Label("diamonds", lose) };
		// These icons have no sprite, so Print leaves them out of "show" until one is set.
		data.leaderboard_icons = new[] { Icon("leaderboard icon", main, null), Icon("leaderboard icon", lose, null) };
		data.achievements_icons = new[] { Icon("achievements icon", main, null), Icon("achievements icon", lose, null) };

		screens = new[] { main, levels, game, lose, settings };
		// SceneActivator gets the same array object that Shown searches.
		activator.scenes_Array = screens;
		// Wake walks the tree depth first but stops at inactive objects, so only the managers'
		// scripts get Awake here; the screens, built inactive, wake when they are first shown.
		root.SetActive(true);
		// This first frame runs Start, then Update, on every active script.
		Engine.Frame();
	}

	/// <summary>
	/// Built before the scene, each with the components that its Instantiate copies need.
	/// </summary>
	static void BuildPrefabs()
	{
		foreach (string name in new[] { "hexagon", "heptagon", "octagon" })
			Prefab(name).AddComponent<Collider2D>();
		GameObject ball = Prefab("ball");
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<Collider2D>();
		ball.AddComponent<Ball>();
		Prefab("box").AddComponent<BoxEnter>();
		GameObject heart = Prefab("heart");
		heart.AddComponent<Collider2D>();
		heart.AddComponent<Heart>();
		// CloneTo copies this events dictionary by reference, so every heart copy calls
		// DisappearHeart as soon as heart_small_disappear is set on it.
		heart.AddComponent<Animator>().events["heart_small_disappear"] = "DisappearHeart";
		Prefab("explosion_heart").AddComponent<Explosion>();
		Prefab("explosion").AddComponent<Explosion>();
		Prefab("diamond").AddComponent<Diamond>();
		Prefab("point1").AddComponent<Point1>();
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		// For example, "ball" is served to Resources.Load("Prefabs/prefab_ball").
		Engine.RegisterPrefab("Prefabs/prefab_" + name, prefab);
		return prefab;
	}

	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		// SetParent takes the object out of the root list, so only the scene root and the prefab
		// copies remain top-level; Show relies on that.
		go.transform.SetParent(parent.transform);
		// Under the inactive scene root, activating an object here still wakes nothing.
		go.SetActive(active);
		return go;
	}

	static GameObject Screen(string name, GameObject parent)
	{
		GameObject screen = Obj(name, parent, false);
		screen.AddComponent<Animator>();
		return screen;
	}

	static GameObject Label(string name, GameObject parent)
	{
		GameObject label = Obj(name, parent);
		label.AddComponent<Text>();
		return label;
	}

	static GameObject Icon(string name, GameObject parent, Sprite sprite)
	{
		GameObject icon = Obj(name, parent);
		icon.AddComponent<Image>().sprite = sprite;
		return icon;
	}

	static Button Btn(string name, GameObject parent, UnityAction onClick)
	{
		// The Button goes on a new child with that name, which is the name that "click" looks for.
		Button button = Obj(name, parent).AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>Runs one command, then one frame; false on "quit" or once the game has quit.</summary>
	public static bool Run(string line)
	{
		// Runs of spaces are dropped, so "  swipe   -90 " gives command swipe and argument -90;
		// any third word is ignored.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string argument = words.Length > 1 ? words[1] : "";
		// Returns before the frame, so quit runs no further frame.
		if (command == "quit")
			return false;
		// A bad number ("swipe abc" throws FormatException), no shown screen, or an exception from
		// a button handler, which onClick calls directly and not through the engine's logging, is
		// printed here, and the frame below still runs.
		try
		{
			if (command == "click")
				Click(argument);
			else if (command == "swipe")
				Swipe(float.Parse(argument, CultureInfo.InvariantCulture));
			else if (command == "back")
				Engine.PressKey(KeyCode.Escape);
			else if (command == "hit")
				Hit(argument);
			else if (command == "wait")
				for (int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) * 60); frames > 0; frames--)
					Engine.Frame();
			else if (command == "show")
				Show();
			else if (command != "")
				Console.WriteLine("Unknown command: " + line);
		}
		catch (Exception e)
		{
			Console.WriteLine("Exception: " + e);
		}
		// Every command, even an empty or unknown one, ends with one frame; Frame clears touches
		// and keys afterwards, so the Escape key from "back" is seen during this frame only.
		Engine.Frame();
		// Application.Quit sets Engine.quit, which ends Program's loop.
		return !Engine.quit;
	}

	static GameObject Shown()
	{
		// First throws if no screen is active; Run's try prints that.
		return screens.First(screen => screen.activeSelf);
	}

	/// <summary>Active in the hierarchy, and not inside the unlock dialog while that is closed.</summary>
	static bool Visible(GameObject go)
	{
		bool inDialog = false;
		for (Transform t = go.transform; t != null; t = t.parent)
			inDialog |= t.gameObject == popup.gameObject;
		// For example, buy is active in the hierarchy, yet counts as hidden while the panel Image
		// is disabled.
		return go.activeInHierarchy && (!inDialog || popup.panel.GetComponent<Image>().enabled);
	}

	static GameObject Find(GameObject parent, string name)
	{
		foreach (Transform child in parent.transform)
		{
			// Depth first, inactive children included; an object with that name but no Button,
			// such as a label, is skipped, but its children are still searched. Only the shown
			// screen is searched, so "play" reaches main's or lose's button, whichever screen is
			// up.
			GameObject found = child.gameObject.name == name && child.GetComponent<Button>() != null ? child.gameObject : Find(child.gameObject, name);
			if (found != null)
				return found;
		}
		return null;
	}

	static void Click(string name)
	{
		// Visibility and enabled state are checked only after the name is found, so each refusal
		// gets its own message.
		GameObject found = Find(Shown(), name);
		if (found == null)
			Console.WriteLine("There is no button " + name + " on the " + Shown().name + " screen");
		else if (!Visible(found))
			Console.WriteLine("The button " + name + " is hidden");
		else if (!found.GetComponent<Button>().enabled)
			Console.WriteLine("The button " + name + " is disabled");
		else
			found.GetComponent<Button>().onClick.Invoke();
	}

	/// <summary>One finger moves dx pixels sideways, at most 30 a frame, then lifts.</summary>
	static void Swipe(float dx)
	{
		// The screen centre, half of the 1080 by 1920 screen.
		Vector2 at = new Vector2(540, 960);
		Touch(at, new Vector2(0, 0), TouchPhase.Began);
		// "swipe 70" moves 30, 30, then 10, one frame each after the Began frame; the last step
		// equals what is left, so left reaches exactly zero.
		for (float left = dx; left != 0; )
		{
			float step = Math.Clamp(left, -30, 30);
			left -= step;
			at.x += step;
			Touch(at, new Vector2(step, 0), TouchPhase.Moved);
		}
		// Only set, not run: Run's closing frame delivers the Ended touch, with no delta.
		Engine.SetTouches(new Touch { position = at, deltaTime = Time.deltaTime, phase = TouchPhase.Ended });
	}

	static void Touch(Vector2 at, Vector2 delta, TouchPhase phase)
	{
		// One frame per touch, because Frame empties Input.touches at its end.
		Engine.SetTouches(new Touch { position = at, deltaPosition = delta, deltaTime = Time.deltaTime, phase = phase });
		Engine.Frame();
	}

	/// <summary>The ball touches the first shown one: a trigger for a diamond, heart or the box, a bounce for the polygon or an obstacle.</summary>
	static void Hit(string what)
	{
		PoolObjects pool = PoolObjects.poolObjects;
		// An unknown word gives no candidates and ends in "No … is shown".
		GameObject[] candidates = what == "diamond" ? pool.diamonds.ToArray()
			: what == "heart" ? new[] { pool.heart_play }
			: what == "box" ? new[] { pool.box }
			: what == "polygon" ? Solid.solid.poligons.ToArray()
			: what == "obstacle" ? new[] { pool.obstacle1, pool.obstacle2, pool.obstacle3, pool.obstacle4 }
			: new GameObject[0];
		// Skips empty pool slots and hidden objects, taking the first in pool order.
		GameObject target = candidates.FirstOrDefault(c => c != null && c.activeInHierarchy);
		if (pool.ball == null || !pool.ball.activeInHierarchy)
			Console.WriteLine("The ball is not shown");
		else if (target == null)
			Console.WriteLine("No " + what + " is shown");
		else if (what == "diamond" || what == "heart" || what == "box")
			target.SendMessage("OnTriggerEnter2D", pool.ball.GetComponent<Collider2D>());
		else
		{
			// Only the ball hears the collision; the target gets nothing. Reversing the velocity
			// bounces it straight back, and Ball's FixedUpdate keeps the speed at ballSpeed in the
			// new direction.
			pool.ball.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = target });
			Rigidbody2D body = pool.ball.GetComponent<Rigidbody2D>();
			body.velocity = body.velocity * -1;
		}
	}

	/// <summary>The shown screen's texts, buttons and icons, then the objects in play.</summary>
	static void Show()
	{
		Console.WriteLine("[" + Shown().name + "]");
		Print(Shown(), "  ");
		// The top-level active objects are the Instantiate copies, since the scene's own objects
		// hang under "scene"; the box is left out.
		foreach (Transform t in Engine.Active<Transform>().Where(t => t.parent == null && t.gameObject.name != "scene" && t.gameObject.name != "box"))
		{
			bool polygon = Solid.solid.poligons.Contains(t.gameObject);
			// A polygon prints its angle, e.g. "hexagon turned 45 degrees"; anything else prints
			// its position, e.g. "ball at (12.0, -3.5, 0.0)".
			Console.WriteLine("  " + t.gameObject.name + (polygon ? " turned " + Math.Round(t.eulerAngles.z) + " degrees" : " at " + t.position));
		}
	}

	static void Print(GameObject parent, string indent)
	{
		foreach (Transform child in parent.transform)
		{
			GameObject go = child.gameObject;
			// A hidden object is skipped together with everything under it.
			if (!Visible(go))
				continue;
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Button button = go.GetComponent<Button>();
			// Only one line per object, chosen in the order button, text, image; a button's own
			// label shows as its child, one step deeper.
			if (button != null)
				Console.WriteLine(indent + "[" + go.name + "]" + (button.enabled ? "" : " (off)"));
			else if (text != null)
				Console.WriteLine(indent + go.name + ": " + text.text);
			else if (image != null && image.enabled && image.sprite != null)
				Console.WriteLine(indent + go.name + ": <" + image.sprite.name + ">");
			// Indented further only under a button, so a button's labels and icons appear beneath
			// it.
			Print(go, button != null ? indent + "  " : indent);
		}
	}
}
