/*
 * Plays the level editor and the map's options window as a player would, through Play's taps, back
 * presses and waits on the host clock. It then checks PlayerPrefs, the camera's x, which named
 * objects are active, sprite colours, volumes and Debug.history lines. Every test restarts the
 * host first, and most open level 5 through Level5, so its tutorial panel must show on each run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests
{
	/// <summary>
	/// Converts to the floats 188/255, 215/255, 0 and 1; colours are compared with exact Equals, so
	/// a lit sprite must carry these very floats.
	/// </summary>
	static readonly Color Lit = new Color32(188, 215, 0, 255);

	static Color ColorOf(GameObject g) { return g.GetComponent<SpriteRenderer>().color; }

	// Opens level 5 and closes its first-visit tutorial.
	static void Level5()
	{
		Play.ToMap();
		Play.Open(5);
		Play.Tap("Tutorial4Panel");
	}

	[Fact]
	public void ReturnToMapClearsTheLevelAndLightsProgress()
	{
		Level5();
		// Progress is set after the level has opened, so the map built on return must read these
		// values rather than the start-up ones.
		PlayerPrefs.SetInt("LevelCounter", 2);
		PlayerPrefs.SetInt("LevelDone5", 1);
		Play.Camera.GetComponent<CameraController>().show = true;
		Play.Back();
		Assert.Equal(0, Play.Click.LevelNumber);
		Assert.Null(GameObject.FindWithTag("Level"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Obj"));
		Assert.Equal(Lit, ColorOf(GameObject.Find("node5")));
		Assert.Equal(Color.white, ColorOf(GameObject.Find("node3")));
		var connectors = GameObject.FindGameObjectsWithTag("Connector");
		// Where keeps input order, so these sequence checks also fix order: connectors follow
		// scene creation order and wires follow child order; only connector 2 and wires 1 and 2
		// are lit.
		Assert.Equal(new[] { "2" }, connectors.Where(c => ColorOf(c).Equals(Lit)).Select(c => c.name));
		Assert.Equal(new[] { "1", "2" }, GameObject.Find("wires").transform.Cast<Transform>().Where(w => ColorOf(w.gameObject).Equals(Lit)).Select(w => w.name));
		Assert.True(Play.Shown("HintPointsAlert"));
	}

	[Fact]
	public void VolumeButtons()
	{
		Play.ToMap();
		Play.Tap("optionsMenu");
		Play.Tap("s_volume_down");
		Play.Tap("s_volume_down");
		Play.Tap("m_volume_down");
		Play.Tap("m_volume_up");
		Play.Tap("m_volume_up");
		Assert.Equal(0.8f, GameObject.Find("Audio").GetComponent<AudioSource>().volume, 3);
		Assert.Equal(1f, GameObject.Find("Music").GetComponent<AudioSource>().volume, 3);
		// Exactly five: one ArrowClick for each volume tap and none from opening the options.
		Assert.Equal(5, Debug.history.Count(l => l == "Audio plays ArrowClick"));
	}

	[Fact]
	public void OptionsWindow()
	{
		Play.ToMap();
		// The colliders are captured on the map; they stay off while the options window is open
		// and come back with nodeEditor or with any button that closes the window.
		var nodes = GameObject.FindGameObjectsWithTag("Node").Select(n => n.GetComponent<Collider2D>()).ToArray();
		Play.Tap("optionsMenu");
		Assert.True(Play.Shown("OptionsWindow"));
		Assert.All(nodes, c => Assert.False(c.enabled));
		Play.Tap("nodeEditor");
		Assert.All(nodes, c => Assert.True(c.enabled));
		Play.Tap("close");
		Assert.False(Play.Shown("OptionsWindow"));
		Play.Tap("optionsMenu");
		Play.Tap("closeMenu");
		Assert.False(Play.Shown("OptionsWindow"));
		Assert.All(nodes, c => Assert.True(c.enabled));
		foreach (var store in new[] { "moreGames", "rateGame" })
		{
			Play.Tap("optionsMenu");
			Play.Tap(store);
			Assert.False(Play.Shown("OptionsWindow"));
			Assert.All(nodes, c => Assert.True(c.enabled));
		}
		Assert.Equal(2, Debug.history.Count(l => l.StartsWith("Application.OpenURL market://")));
		Play.Tap("optionsMenu");
		Play.Tap("closeApplication");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void OpenALevel()
	{
		Play.ToMap();
		// Opening level 5 must keep its own saved entry and must not create a level-5 copy of
		// level 1's entry.
		PlayerPrefs.SetString("1 4x7", "pusher");
		PlayerPrefs.SetString("5 1x3", "kept");
		Play.Tap("node5");
		Assert.False(Play.InputOn);
		Assert.True(Play.Heard("Audio plays NodeSelect"));
		Assert.True(Play.Shown("Level5"));
		Assert.Equal("kept", PlayerPrefs.GetString("5 1x3"));
		Assert.False(PlayerPrefs.HasKey("5 4x7"));
		Host.Wait(2);
		Assert.Equal(4, Play.CameraX);
		Assert.True(Play.InputOn);
		Assert.True(Play.Shown("BuildMenu"));
		// Once level 1 is done, its node plays ArrowClick and its saved entry reads as empty.
		PlayerPrefs.SetInt("LevelDone1", 1);
		Play.Back();
		Play.Tap("node1");
		Assert.True(Play.Heard("Audio plays ArrowClick"));
		Assert.Equal("", PlayerPrefs.GetString("1 4x7"));
		Host.Wait(1.6f);
		Assert.Equal(4, Play.CameraX);
		Play.Tap("MainObjective");
		Assert.False(Play.Shown("MainObjective"));
		Host.Wait(0.5f);
		Assert.True(Play.Shown("MainObjective"));
		Play.Back();
		GameObject.Find("node1").AddComponent<Node49>().NodeCounter = 49;
		Play.Open(1);
		Assert.Equal((49, 1), (Play.Click.SelectedNodeNumber, Play.Click.LevelNumber));
		Play.Back();
		var node5 = GameObject.Find("node5");
		// In this stub Destroy removes the Node from node5's list at once, so the level opens with
		// Node49 in its place.
		Object.Destroy(node5.GetComponent<Node>());
		node5.AddComponent<Node49>().NodeCounter = 5;
		Play.Open(5);
		Assert.Equal((4f, 5), (Play.CameraX, Play.Click.LevelNumber));
		Assert.True(Play.InputOn);
	}

	[Fact]
	public void HintScreenSpendsAPoint()
	{
		Level5();
		// With one point, the counter shows 1 on the hint screen at x 18; GetHint spends the
		// point, then the camera returns to x 4 with Hint shown.
		PlayerPrefs.SetInt("HintPoints", 1);
		Play.Tap("hint");
		Host.Wait(2);
		Assert.Equal(18, Play.CameraX);
		Assert.Equal("pusher", PlayerPrefs.GetString("5 4x7"));
		Assert.Equal("1", GameObject.Find("HintPointsCounter").GetComponent<TextMesh>().text);
		Play.Tap("GetHint");
		Assert.Equal(0, PlayerPrefs.GetInt("HintPoints"));
		Assert.Equal("0", GameObject.Find("HintPointsCounter").GetComponent<TextMesh>().text);
		Host.Wait(2);
		Assert.Equal(4, Play.CameraX);
		Assert.True(Play.Shown("Hint"));
		Play.Tap("hint");
		Host.Wait(2);
		Play.Tap("CloseHint");
		Host.Wait(2);
		Assert.Equal(4, Play.CameraX);
	}

	[Theory]
	[InlineData("collision", 5)]
	[InlineData("", 73)]
	[InlineData("window", 5)]
	public void HintRefusedInAnErrorStateAtLevel73OrWithAWindowOpen(string state, int level)
	{
		// The rows refuse the hint through the collision flag, through level 73, or with the
		// in-game options open; in each case the camera stays at x 4.
		Level5();
		Play.Click.LevelNumber = level;
		Var.collision = state == "collision";
		if (state == "window") Play.Tap("options");
		Play.Tap("hint");
		Host.Wait(2);
		Assert.Equal(4, Play.CameraX);
	}

	[Fact]
	public void BuildAndSimulate()
	{
		Level5();
		Play.Tap("simulate");
		Assert.True(Var.simulate);
		Assert.True(Play.Shown("SimulateMenu"));
		Assert.False(Play.Shown("ModuleIcons"));
		foreach (var (button, speed) in new[] { ("play", 3), ("play2", 6), ("play3", 10), ("step", 0) })
		{
			Play.Tap(button);
			Assert.Equal(speed, Var.speed);
		}
		Assert.Equal("stepActive", GameObject.Find("step").GetComponent<SpriteRenderer>().sprite.name);
		Var.step = true;
		Play.Tap("play");
		Assert.True(Var.nextStep);
		// With a module error, play2 and step leave the speed at 3 rather than setting 6 or 0.
		Var.moduleError = true;
		Play.Tap("play2");
		Play.Tap("step");
		Assert.Equal(3, Var.speed);
		Play.Tap("stop");
		Assert.False(Var.step || Var.moduleError);
		Play.Tap("pusher");
		Assert.False(Var.simulate);
		Assert.True(Play.Shown("BuildMenu"));
		Play.Tap("simulate");
		// Found through the scene list because Find skips inactive objects.
		GameObject.scene.First(g => g.name == "OrderAlert").SetActive(true);
		Play.Tap("OrderAlert");
		Assert.False(Var.simulate);
		Play.Tap("simulate");
		Play.Tap("build");
		Assert.False(Var.simulate);
		Assert.True(Play.Shown("ModuleIcons"));
		Play.Tap("resetModules");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Obj"));
		Play.Tap("simulate");
		Assert.False(Var.simulate);
		Assert.True(Play.Shown("BuildMenu"));
	}

	[Fact]
	public void InGameMenu()
	{
		Level5();
		Play.Tap("options");
		Assert.True(Play.Shown("InGameMenu"));
		Assert.False(Play.Shown("ModuleIcons"));
		Play.Tap("closeInGame");
		Assert.True(Play.Shown("ModuleIcons"));
		Assert.False(Var.simulate);
		Play.Tap("simulate");
		Play.Tap("options");
		Play.Tap("closeInGame");
		Assert.True(Var.simulate);
		Assert.True(Play.Shown("SimulateMenu"));
		Play.Tap("options");
		Play.Tap("exitToMainMenu");
		Host.Wait(2);
		Assert.Equal(-8, Play.CameraX);
		Assert.Equal("pusher", PlayerPrefs.GetString("5 4x7"));
		Assert.Equal("", PlayerPrefs.GetString("5 4x8"));
		Assert.False(Play.Shown("InGameMenu"));
		Play.Tap("but1");
		Assert.Equal(6.5f, GameObject.Find("Nodes2").transform.position.y);
	}
}
