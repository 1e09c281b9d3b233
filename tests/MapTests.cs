/*
 * Tests the map screen: the intro fade, the back key on each screen, page buttons, alerts, the
 * fade of the node numbers and the sandbox unlock. It also covers level completion with its
 * hint-point rewards and the module icon colliders. Each test starts the host, acts through Play
 * or SendMessage, then reads camera x, page heights, sprite alphas, collider states, PlayerPrefs
 * and logged lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests
{
	/// <summary>
	/// Throws when the page is inactive, since Find skips inactive objects and gives null.
	/// </summary>
	static float PageY(int page) { return GameObject.Find("Nodes" + page).transform.position.y; }

	[Fact]
	public void FadeDarkensMovesLightensAndGivesInputBack()
	{
		Host.Start(1920, 1080);
		var fade = GameObject.Find("FadeSprite").GetComponent<SpriteRenderer>();
		Play.Tap("INTRO");
		Assert.False(Play.InputOn);
		Host.Wait(0.5f);
		// At 0.5 s the camera is at x -20 and the fade is partly dark; by 0.8 s the camera has
		// reached x -8, and at 1.8 s the fade is clear and input returns.
		Assert.Equal(-20, Play.CameraX);
		Assert.InRange(fade.color.a, 0.5f, 0.95f);
		Host.Wait(0.3f);
		Assert.Equal(-8, Play.CameraX);
		Assert.False(Play.InputOn);
		Host.Wait(1);
		Assert.Equal(0, fade.color.a);
		Assert.True(Play.InputOn);
	}

	[Fact]
	public void BackKeyOnEachScreen()
	{
		Play.ToMap();
		Play.Open(5);
		Play.Tap("Tutorial4Panel");
		Play.Tap("hint");
		Host.Wait(2);
		Assert.Equal(18, Play.CameraX);
		Play.Back();
		Assert.Equal(4, Play.CameraX);
		Play.Tap("simulate");
		Assert.True(Var.simulate);
		Play.Back();
		Assert.Equal(-8, Play.CameraX);
		Assert.False(Var.simulate);
		Assert.True(Play.Shown("BuildMenu"));
		Assert.False(Application.hasQuit);
		Host.Escape();
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void IntroPagesAndOutro()
	{
		Play.ToMap();
		Assert.False(Play.Shown("INTRO"));
		Assert.Equal(-8, Play.CameraX);
		Play.Tap("but1");
		// The shown page sits at y 6.5 and the other two at -14.5 and -34.5.
		Assert.Equal((-14.5f, 6.5f, -34.5f), (PageY(1), PageY(2), PageY(3)));
		Play.Tap("sandbox_button");
		Assert.Equal((-34.5f, -14.5f, 6.5f), (PageY(1), PageY(2), PageY(3)));
		Play.Tap("but4");
		Assert.Equal((6.5f, -14.5f, -34.5f), (PageY(1), PageY(2), PageY(3)));
		Play.Tap("but1");
		Play.Tap("but2");
		Assert.Equal(6.5f, PageY(1));
		Assert.True(Play.Heard("Audio plays BrowseMenu"));
		Play.Tap("but3");
		Host.Wait(2);
		Assert.Equal(30, Play.CameraX);
		Play.Tap("OUTRO");
		Host.Wait(2);
		Assert.Equal(-8, Play.CameraX);
		Assert.True(Play.Shown("OUTRO"));
	}

	[Fact]
	public void PageButtonsIgnoredWhileAWindowIsOpen()
	{
		Play.ToMap();
		Play.Tap("optionsMenu");
		// With the options window open, neither page button moves a page or the camera.
		Play.Tap("but1");
		Play.Tap("but3");
		Host.Wait(2);
		Assert.Equal(6.5f, PageY(1));
		Assert.Equal(-8, Play.CameraX);
	}

	// The simulator (not written) would show CompleteAlert; the test shows it as the simulator would.
	static void Complete()
	{
		// Reached through the controller's field because Find cannot see the inactive alert.
		Play.Camera.GetComponent<CameraController>().CompleteAlert.gameObject.SetActive(true);
		Play.Tap("CompleteAlert");
		Host.Wait(2);
	}

	[Theory]
	[InlineData(1, 5, 2, 1)]
	[InlineData(5, 5, 6, 0)]
	[InlineData(20, 5, 21, 1)]
	[InlineData(49, 60, 50, 1)]
	[InlineData(49, 5, 50, 0)]
	[InlineData(72, 73, 72, 1)]
	public void CompleteLevelPaysEachHintPointOnce(int counter, int level, int counterAfter, int points)
	{
		// Each row gives the counter, the completed level, the expected counter and the expected
		// points. Completion usually adds one to the counter, but row (72, 73) keeps 72, and rows
		// (5, 5) and (49, 5) pay no point.
		Play.ToMap();
		PlayerPrefs.SetInt("LevelCounter", counter);
		Play.Open(5);
		Play.Tap("Tutorial4Panel");
		Play.Click.LevelNumber = level;
		Complete();
		Assert.Equal(-8, Play.CameraX);
		Assert.False(Play.Shown("Level5"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelDone" + level));
		Assert.Equal(counterAfter, PlayerPrefs.GetInt("LevelCounter"));
		Assert.Equal(points, PlayerPrefs.GetInt("HintPoints"));
		Assert.Equal(points == 1, Play.Shown("HintPointsAlert"));
		if (points == 1) Play.Tap("HintPointsAlert");
		// A second completion of the same level changes neither the counter nor the points and
		// shows no alert.
		Play.Open(5);
		Play.Click.LevelNumber = level;
		Complete();
		Assert.Equal(counterAfter, PlayerPrefs.GetInt("LevelCounter"));
		Assert.Equal(points, PlayerPrefs.GetInt("HintPoints"));
		Assert.False(Play.Shown("HintPointsAlert"));
	}

	[Fact]
	public void AlertsCloseOnTap()
	{
		Play.ToMap();
		Play.Camera.GetComponent<CameraController>().HintAlert.gameObject.SetActive(true);
		Play.Tap("HintPointsAlert");
		Assert.False(Play.Shown("HintPointsAlert"));
		Play.Tap("but1");
		Play.Open(32);
		Play.Tap("T5Panel");
		Assert.False(Play.Shown("T5Panel"));
		Assert.Equal(2, Debug.history.Count(l => l == "Audio plays CloseWindow"));
	}

	[Fact]
	public void NumbersFadeInHoldAndFadeOutFrom200()
	{
		Play.ToMap();
		var numbers = GameObject.Find("nodesNumbers1").GetComponent<SpriteRenderer>();
		Play.Tap("showNumbers");
		// Samples alpha, scaled to 0–255, after each 1/60 s wait for 13 s. Sample 300, about 5 s
		// in, still holds the peak of 200, and some sample after 11 s lies strictly between 0 and
		// 200 before the last one reaches 0.
		var alphas = Enumerable.Range(0, 60 * 13).Select(i => { Host.Wait(1 / 60f); return (int)System.Math.Round(numbers.color.a * 255); }).ToList();
		Assert.Equal(200, alphas.Max());
		Assert.Equal(200, alphas[60 * 5]);
		Assert.Equal(0, alphas.Last());
		Assert.Contains(alphas.Skip(60 * 11), a => a > 0 && a < 200);
	}

	[Fact]
	public void IconCollidersOffAndOn()
	{
		Host.Start(1920, 1080);
		var icons = GameObject.Find("ModuleIcons");
		var colliders = icons.transform.Cast<Transform>().Select(t => t.GetComponent<Collider2D>()).ToArray();
		icons.SendMessage("DeActivateColliders", 0);
		Assert.All(colliders, c => Assert.False(c.enabled));
		icons.SendMessage("ActivateColliders", 0);
		Assert.All(colliders, c => Assert.True(c.enabled));
	}

	[Fact]
	public void SandboxUnlocksAt32AtStartAndInView()
	{
		var file = System.IO.Path.GetTempFileName();
		Play.ToMap();
		PlayerPrefs.SetInt("LevelCounter", 31);
		Play.Tap("sandbox_button");
		Assert.False(Play.Shown("SendboxActive"));
		Play.Tap("but2");
		PlayerPrefs.SetInt("LevelCounter", 32);
		Play.Tap("sandbox_button");
		Assert.True(Play.Shown("SendboxActive"));
		Assert.False(Play.Shown("SendboxBlocked"));
		// Restarting with the same file brings back the saved counter of 32, and SendboxActive is
		// active from the start.
		Host.Start(1920, 1080, file);
		PlayerPrefs.SetInt("LevelCounter", 32);
		PlayerPrefs.Save();
		Host.Start(1920, 1080, file);
		Assert.Equal(32, PlayerPrefs.GetInt("LevelCounter"));
		Assert.True(GameObject.Find("sandbox").GetComponent<sandbox>().SendboxActive.gameObject.activeSelf);
		System.IO.File.Delete(file);
	}
}
