// The game's scene, as Unity would load it: every object that the scripts find by name, tag or field,
// with the screens at the camera x that ClickOptions reads. The art is blank; buttons are colliders on layer 11.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds every object straight into the live scene in one call. Host calls it after Engine.Reset
/// and before the first Engine.Frame, which wakes only the active roots.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		// The camera starts at x -20 on the intro screen. Its tag lets Camera.main find it, and
		// scripts reach the components below through GetComponent on "Main Camera".
		var cam = Make("Main Camera", -20, 7, null, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		var controller = cam.AddComponent<CameraController>();
		cam.AddComponent<ClickOptions>();
		cam.AddComponent<Drop>();
		cam.AddComponent<Drag>();
		var editor = cam.AddComponent<LevelEditor>();
		// Each gizmo sits at one screen's x: intro -20, map -8, editor 4, hint 18, outro 30. Each
		// uses z -10, like the camera.
		controller.IntroGizmo = Make("IntroGizmo", -20, 7, null, -10).transform;
		controller.MainMenuGizmo = Make("MainMenuGizmo", -8, 7, null, -10).transform;
		controller.EditorGizmo = Make("EditorGizmo", 4, 7, null, -10).transform;
		controller.HintGizmo = Make("HintGizmo", 18, 7, null, -10).transform;
		controller.OutroGizmo = Make("OutroGizmo", 30, 7, null, -10).transform;
		// The fade starts fully transparent at z -9, in front of every button, and LockRot ties it
		// to the camera; Host.Snapshot leaves LockRot objects out of its list of moved objects.
		var fade = Make("FadeSprite", -20, 7, null, -9);
		fade.AddComponent<SpriteRenderer>().color = new Color32(15, 19, 22, 0);
		fade.AddComponent<LockRot>().target2 = cam.transform;
		controller.FadeSprite = fade.transform;
		// Blank fills every AudioClip field of Sounds, so a played sound logs its field name
		// rather than "nothing".
		foreach (var name in new[] { "Audio", "Music" })
		{
			var speaker = Make(name, 0, 0);
			speaker.AddComponent<AudioSource>();
			Blank(speaker.AddComponent<Sounds>());
		}

		// Intro and outro.
		Button("INTRO", -20, 7, null, "Intro", 0, 8, 14);
		var bar = Make("InitBar", -20, 3);
		bar.AddComponent<Animator>();
		var writer = Make("TextWriter", -20, 2, bar);
		writer.AddComponent<TextMesh>();
		writer.AddComponent<textWriter>().ErrorText = "Error";
		bar.AddComponent<initBar>().TextWriter = writer.transform;
		Make("Gear", -20, 10).AddComponent<rot_inside>();
		Button("OUTRO", 30, 7, null, "Intro", 0, 8, 14);

		// The map: pages of nodes, their buttons and the options window.
		var mainMenu = Make("MainMenu", -8, 7);
		// Sits at z -2, and its buttons at z -3 are nearer than the map's buttons at z -1, so
		// OverlapPoint picks them where they overlap.
		var window = Hidden(Make("OptionsWindow", -8, 7, mainMenu, -2));
		window.tag = "SoundMenu";
		mainMenu.AddComponent<MainMenu>().OptionsWindow = window.transform;
		string[] windowButtons = { "s_volume_up", "s_volume_down", "m_volume_up", "m_volume_down", "moreGames", "rateGame", "closeApplication", "close", "closeMenu", "nodeEditor" };
		// Three to a row from (-10, 11), two units apart: i 7, "close", lands at (-8, 7). Only the
		// last three are tagged Options.
		for (int i = 0; i < windowButtons.Length; i++) Button(windowButtons[i], -10 + i % 3 * 2, 11 - i / 3 * 2, window, i < 7 ? "Untagged" : "Options", -3);
		Button("optionsMenu", -5.5f, 13, null, "Options");
		Button("showNumbers", -10.5f, 13, null, "Options");
		string[] pageButtons = { "but1", "but2", "but4", "sandbox_button", "but3" };
		for (int i = 0; i < pageButtons.Length; i++) Button(pageButtons[i], -10 + i, 1);
		controller.HintAlert = Hidden(Button("HintPointsAlert", -8, 7, null, "Options", -1, 4, 3)).transform;
		// Nodes1 to Nodes3 sit at y 6.5, -14.5 and -34.5; only Nodes1 is within 5 units of the
		// camera's y of 7.
		var pages = new[] { 6.5f, -14.5f, -34.5f }.Select((y, i) => Make("Nodes" + (i + 1), -8, y)).ToArray();
		foreach (var page in pages)
		{
			// Substring(5) drops "Nodes", so page Nodes2 gets nodesNumbers2, white and fully
			// transparent, at that page's height.
			var numbers = Make("nodesNumbers" + page.name.Substring(5), -8, page.transform.position.y, page);
			numbers.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			numbers.AddComponent<nodeNumbersColor>();
		}
		// Each tuple gives level, page index, x and y: (32, 1, -8, -11f) puts node32 on Nodes2.
		// Its NodeCounter and its Resources path "32" both come from the level number.
		foreach (var (level, page, x, y) in new[] { (1, 0, -10, 10f), (2, 0, -8, 10f), (3, 0, -6, 10f), (5, 0, -8, 8f), (32, 1, -8, -11f), (73, 2, -8, -31f) })
		{
			var node = Button("node" + level, x, y, pages[page], "Node");
			node.AddComponent<SpriteRenderer>();
			node.AddComponent<Node>().NodeCounter = level;
			Level(level);
		}
		var wires = Make("wires", -8, 4);
		wires.AddComponent<wires>();
		// Connectors and wires are named "1" to "5" because wires.UnlockWires parses each wire's
		// name as an int; i 1 sits at x -10.
		for (int i = 1; i <= 5; i++)
		{
			var connector = Make("" + i, -11 + i, 11.5f, pages[0]);
			connector.tag = "Connector";
			connector.AddComponent<SpriteRenderer>();
			Make("" + i, -11 + i, 4, wires).AddComponent<SpriteRenderer>();
		}
		// The sandbox starts blocked: SendboxBlocked shows and SendboxActive is hidden.
		var sandboxArt = Make("sandbox", -9, -36.5f, pages[2]);
		sandboxArt.AddComponent<SpriteRenderer>();
		var sandbox = sandboxArt.AddComponent<sandbox>();
		sandbox.SendboxBlocked = Make("SendboxBlocked", -9, -36.5f, sandboxArt).transform;
		sandbox.SendboxActive = Hidden(Make("SendboxActive", -9, -36.5f, sandboxArt)).transform;

		// The level editor.
		var menu = Make("AllMenu", 0, 0).AddComponent<AllMenu>();
		var bot = Make("BotMenu", 4, 1);
		Button("options", 6.5f, 13, bot, "Options");
		Button("hint", 1.5f, 13, bot, "Options");
		var build = Make("BuildMenu", 4, 1, bot);
		Button("simulate", 2, 1, build, "Options");
		Button("resetModules", 6, 1, build, "Options");
		var simulate = Hidden(Make("SimulateMenu", 4, 1, bot));
		var modes = bot.AddComponent<BotMenu>();
		modes.BuildMenu = build.transform;
		modes.SimulateMenu = simulate.transform;
		// The buttons sit 1.2 apart from x 1, so build is at 1, play at 2.2 and stop at 7. Indices
		// 1 to 4 go to simulateMenu.
		var simulateButtons = new[] { "build", "play", "play2", "play3", "step", "stop" }.Select((name, i) => Button(name, 1 + i * 1.2f, 1, simulate, "Options").transform).ToArray();
		foreach (var b in simulateButtons) b.gameObject.AddComponent<SpriteRenderer>();
		var highlights = Blank(simulate.AddComponent<simulateMenu>());
		highlights.play1 = simulateButtons[1];
		highlights.play2 = simulateButtons[2];
		highlights.play3 = simulateButtons[3];
		highlights.step = simulateButtons[4];
		var icons = Make("ModuleIcons", 4, 2.5f);
		icons.AddComponent<objIconsCollider>();
		string[] iconNames = { "pusher_icon", "rotator_icon", "mover_icon", "spiner_icon", "rp_icon", "switcher_icon", "swapper_icon" };
		for (int i = 0; i < iconNames.Length; i++) Make(iconNames[i], 1 + i, 2.5f, icons).AddComponent<BoxCollider2D>();
		menu.iconPref = icons.transform;
		menu.OrderCountPref = Hidden(Make("OrderCount", 4, 7, null, -2)).transform;
		menu.Indicator = Make("Indicator", 4, 12).transform;
		controller.CompleteAlert = Hidden(Button("CompleteAlert", 4, 7, null, "Options", -2, 6, 4)).transform;
		foreach (var alert in new[] { "OrderAlert", "CollisionAlert", "ModuleAlert" }) Hidden(Button(alert, 4, 7, null, "Untagged", -2, 6, 4));
		// LevelEditor.Options shows this menu and BuildMode hides it. Its buttons at z -4 lie in
		// front of it.
		var inGame = Hidden(Make("InGameMenu", 4, 7, null, -3));
		inGame.tag = "SoundMenu";
		editor.InGameMenu = inGame.transform;
		Button("closeInGame", 2.5f, 7, inGame, "Options", -4);
		Button("exitToMainMenu", 5.5f, 7, inGame, "Untagged", -4);
		var tutorials = Make("AllTutorials", 4, 7);
		// Tutorial panels are 6 by 8 at z -5, nearer than any other editor button.
		tutorials.AddComponent<AllTutorials>().MainObjective = Hidden(Button("MainObjective", 4, 7, tutorials, "Tutorial", -5, 6, 8)).transform;
		var t5 = Make("T5", 4, 7);
		t5.AddComponent<TutorialPanelMarker>().TutorialPanel = Hidden(Button("T5Panel", 4, 7, t5, "Tutorial", -5, 6, 8)).transform;
		var tutorial2 = Make("Tutorial2", 4, 7).AddComponent<Tutorial2>();
		tutorial2.TutorialPanel = Panel(tutorial2);
		var tutorial3 = Make("Tutorial3", 4, 7).AddComponent<Tutorial3>();
		tutorial3.TutorialPanel = Panel(tutorial3);
		var tutorial4 = Make("Tutorial4", 4, 7).AddComponent<Tutorial4>();
		tutorial4.TutorialPanel = Panel(tutorial4);

		// The hint screen.
		Button("CloseHint", 16, 1, null, "Options");
		Button("GetHint", 20, 1, null, "Options");
		// The renderer and HintText both start off. Enabling HintText later runs its OnEnable,
		// which shows the text for two seconds.
		var hintText = Make("HintText", 18, 4);
		hintText.AddComponent<TextMesh>().text = "No hint points";
		hintText.AddComponent<Renderer>().enabled = false;
		hintText.AddComponent<HintText>().enabled = false;
		var counter = Make("HintPointsCounter", 18, 11);
		counter.AddComponent<TextMesh>();
		counter.AddComponent<Renderer>();
		counter.AddComponent<textMeshOrder>();
		counter.AddComponent<HintPointsCounter>();
	}

	// A blank placeholder level, served as Resources "N": one module that the player placed on cell (4, 7).
	static void Level(int number)
	{
		// Each level is its own root named and tagged Level, with a hidden Hint child that
		// Level.HintStart shows.
		var level = Make("Level", 4, 7);
		level.tag = "Level";
		level.AddComponent<Level>().Hint = Hidden(Make("Hint", 4, 7, level, -1)).transform;
		var module = Make("pusher", 4, 7, level);
		module.tag = "Obj";
		// Layer 9 is bit 512, the mask LevelEditor.Save queries, so a save records "pusher" for
		// cell 4x7.
		module.layer = 9;
		module.AddComponent<BoxCollider2D>();
		// Register takes the whole tree out of the scene, so after Build none of the six Level
		// roots is in it.
		Resources.Register("" + number, level);
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Every button is a collider on layer 11, 1 by 1 unless given a size, at z -1 unless given a
	/// z; where buttons overlap, OverlapPoint returns the lowest z.
	/// </summary>
	static GameObject Button(string name, float x, float y, GameObject parent = null, string tag = "Untagged", float z = -1, float width = 1, float height = 1)
	{
		var g = Make(name, x, y, parent, z);
		g.tag = tag;
		g.layer = 11;
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return g;
	}

	// A tutorial's panel, hidden, tagged Tutorial; its script waits to be enabled.
	static Transform Panel(MonoBehaviour tutorial)
	{
		// The script is disabled first, so waking the scene calls no OnEnable for it and frames
		// run no Update until something enables it.
		tutorial.enabled = false;
		return Hidden(Button(tutorial.name + "Panel", 4, 7, tutorial.gameObject, "Tutorial", -5, 6, 8)).transform;
	}

	/// <summary>
	/// Hiding an object before the first frame keeps Engine.Frame's wake pass off it, so its
	/// scripts get no Awake until it is shown.
	/// </summary>
	static GameObject Hidden(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	// Blank art and sounds: each Sprite and AudioClip field gets a placeholder named after it.
	static T Blank<T>(T component)
	{
		// GetFields returns the public fields: for Sounds that is eleven AudioClips, each given a
		// clip named after its field, such as Transition.
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip)) f.SetValue(component, f.FieldType == typeof(Sprite) ? new Sprite { name = f.Name } : new AudioClip { name = f.Name });
		return component;
	}
}
