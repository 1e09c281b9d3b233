/*
 * Checks each level's tutorial panel: whether it shows on every visit or only once, whether input
 * is held until it is tapped, and how level 3 and its hint text hand input back.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void Levels1And2ShowTheirTutorialOnEachVisitThenGiveInputBack()
	{
		Play.ToMap();
		// Level 2 appears twice, to show that its panel returns on every visit.
		foreach (var (level, panel) in new[] { (1, "MainObjective"), (2, "Tutorial2Panel"), (2, "Tutorial2Panel") })
		{
			Play.Open(level);
			Assert.True(Play.Shown(panel));
			Assert.False(Play.InputOn);
			Play.Tap(panel);
			Assert.False(Play.Shown(panel));
			Assert.True(Play.InputOn);
			Play.Back();
		}
	}

	[Fact]
	public void Level3TeachesHintsOnceAndInputComesBackAfterTwoFades()
	{
		Play.ToMap();
		Play.Open(3);
		Assert.False(Play.InputOn);
		Play.Tap("Tutorial3Panel");
		Host.Wait(2);
		Assert.Equal(18, Play.CameraX);
		Assert.False(Play.InputOn);
		// Calls Host.Tap directly, so its result is not asserted null.
		Host.Tap("HintText");
		Host.Wait(2);
		Assert.Equal(4, Play.CameraX);
		Assert.True(Play.InputOn);
		Play.Back();
		Play.Open(3);
		Assert.False(Play.Shown("Tutorial3Panel"));
		Assert.True(Play.InputOn);
	}

	[Fact]
	public void Levels5And32ShowTheirTutorialOnceWithInputOn()
	{
		Play.ToMap();
		Play.Tap("but1");
		foreach (var (level, panel) in new[] { (32, "T5Panel"), (32, null), (5, "Tutorial4Panel"), (5, null) })
		{
			if (level == 5) Play.Tap("but2");
			Play.Open(level);
			Assert.True(Play.InputOn);
			// The found GameObject converts to bool, which is true only for a live object; rows
			// with a null panel expect no tutorial on the repeat visit.
			Assert.Equal(panel != null, GameObject.FindWithTag("Tutorial"));
			if (panel != null) Play.Tap(panel);
			Play.Back();
		}
	}

	[Fact]
	public void GetHintWithNoPointShowsHintTextForTwoSeconds()
	{
		Play.ToMap();
		Play.Open(5);
		Play.Tap("Tutorial4Panel");
		Play.Tap("hint");
		Host.Wait(2);
		var text = GameObject.Find("HintText").GetComponent<Renderer>();
		// With no points, GetHint shows HintText and plays ErrorHP while the camera stays at x 18;
		// the text hides after two seconds.
		Play.Tap("GetHint");
		Assert.True(text.enabled);
		Assert.True(Play.Heard("Audio plays ErrorHP"));
		Assert.Equal(18, Play.CameraX);
		Host.Wait(2);
		Assert.False(text.enabled);
		Play.Tap("GetHint");
		Assert.True(text.enabled);
	}
}
