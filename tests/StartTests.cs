/*
 * Starts the host on its first screen and checks the start-up state. It covers the camera size for
 * each screen shape, the frame rate, the simulate menu's button sprites, the init bar's animator
 * flags and text, and the fade sprite, gear and counter after the intro.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Theory]
	[InlineData(1920, 1080, 6.7f)]
	[InlineData(1024, 768, 6.4f)]
	[InlineData(1080, 2340, 6.7f)]
	public void StartFitsTheScreen(int width, int height, float size)
	{
		Host.Start(width, height);
		// 1920x1080 and 1080x2340 give 6.7, while 1024x768 gives 6.4; these floats are compared
		// exactly.
		Assert.Equal(size, Camera.main.orthographicSize);
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void AtMostOneSimulateButtonShowsActive()
	{
		Host.Start(1920, 1080);
		var menu = GameObject.Find("BotMenu").GetComponent<BotMenu>().SimulateMenu.gameObject;
		// The buttons are found as children of the menu, since Find skips the inactive menu.
		var buttons = new[] { "play", "play2", "play3", "step" }.Select(n => menu.transform.Cast<Transform>().First(t => t.name == n).GetComponent<SpriteRenderer>()).ToArray();
		System.Func<string> lit = () => string.Join(" ", buttons.Where(b => b.sprite && b.sprite.name.EndsWith("Active")).Select(b => b.sprite.name));
		menu.SetActive(true);
		Host.Wait(0.1f);
		Assert.All(buttons, b => Assert.EndsWith("Inactive", b.sprite.name));
		menu.SendMessage("Play2Active");
		Assert.Equal("play2Active", lit());
		menu.SendMessage("StepActive");
		Assert.Equal("stepActive", lit());
		menu.SendMessage("Play3Active");
		Assert.Equal("play3Active", lit());
		// Deactivating the menu leaves no button lit.
		menu.SetActive(false);
		Assert.Equal("", lit());
	}

	[Fact]
	public void InitBarStartsAndFinishesOnOne()
	{
		Host.Start(1920, 1080);
		var bar = GameObject.Find("InitBar");
		var animator = bar.GetComponent<Animator>();
		var text = GameObject.Find("TextWriter").GetComponent<TextMesh>();
		Assert.True(animator.GetBool("initStart"));
		// Only the argument 1 finishes the bar; 2 leaves both flags and the text untouched.
		bar.SendMessage("initBarFinish", 2);
		Assert.False(animator.GetBool("initFinish"));
		Assert.Null(text.text);
		bar.SendMessage("initBarFinish", 1);
		Assert.True(animator.GetBool("initFinish"));
		Assert.False(animator.GetBool("initStart"));
		Assert.Equal("Error", text.text);
	}

	[Fact]
	public void FadeSpriteFollowsGearTurnsCounterSorts()
	{
		Host.Start(1920, 1080);
		var fade = GameObject.Find("FadeSprite").transform;
		fade.rotation.eulerAngles = new Vector3(0, 0, 30);
		Play.Tap("INTRO");
		Host.Wait(2);
		Assert.Equal(Play.Camera.transform.position + new Vector3(0, 0, 1), fade.position);
		Assert.Equal(new Vector3(), fade.rotation.eulerAngles);
		// The stub keeps angles in [0, 360), so a small turn below zero, such as -2, reads as 358.
		Assert.InRange(GameObject.Find("Gear").transform.rotation.eulerAngles.z, 357.5f, 358.5f);
		Assert.Equal(1, GameObject.Find("HintPointsCounter").GetComponent<Renderer>().sortingLayerID);
	}
}
