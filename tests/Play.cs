using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's scene as a player would: taps, keys and waits.
static class Play
{
	public static GameObject Camera => GameObject.Find("Main Camera");
	public static ClickOptions Click => Camera.GetComponent<ClickOptions>();
	public static float CameraX => Camera.transform.position.x;
	public static bool InputOn => Click.enabled && Camera.GetComponent<Drop>().enabled && Camera.GetComponent<Drag>().enabled;

	public static void Tap(string name) { Assert.Null(Host.Tap(name)); }
	public static bool Shown(string name) { return GameObject.Find(name); }
	public static bool Heard(string line) { return Debug.history.Contains(line); }

	// Starts the game and goes from the intro to the map.
	public static void ToMap()
	{
		Host.Start(1920, 1080);
		Tap("INTRO");
		Host.Wait(2);
	}

	// Taps a node on the map and waits for the level editor.
	public static void Open(int level)
	{
		Tap("node" + level);
		Host.Wait(2);
	}

	public static void Back()
	{
		Host.Escape();
		Host.Wait(2);
	}
}
