// The host: plays the engine's part for a player. It builds the scene, runs frames of 1/60 s and takes
// taps and keys typed on standard input; after each command it prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	const float Step = 1 / 60f;

	public static void Start(int width, int height, string prefsFile = null)
	{
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		if (prefsFile != null) PlayerPrefs.Load(prefsFile);
		Var.simulate = Var.step = Var.nextStep = Var.collision = Var.orderError = Var.moduleError = false;
		Var.speed = 0;
		Scene.Build();
		Engine.Frame(Step);
	}

	// Presses and releases the mouse over the object; returns why it could not, or null.
	public static string Tap(string name)
	{
		var g = GameObject.Find(name);
		if (!g) return name + " is not there";
		var cam = Camera.main;
		float unit = Screen.height / (2 * cam.orthographicSize);
		if (!cam.Sees(g.transform.position)) return name + " is not on the screen";
		var at = (g.transform.position - cam.transform.position) * unit;
		Input.mousePosition = new Vector3(Screen.width / 2f + at.x, Screen.height / 2f + at.y, 0);
		Input.mouseDown = true;
		Engine.Frame(Step);
		Input.mouseUp = true;
		Engine.Frame(Step);
		return null;
	}

	public static void Escape()
	{
		Input.keyDown = KeyCode.Escape;
		Engine.Frame(Step);
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
	}

	public static void Main(string[] args)
	{
		int at = Array.IndexOf(args, "--screen");
		var size = at >= 0 ? args[at + 1].Split('x').Select(int.Parse).ToArray() : new[] { 1920, 1080 };
		Start(size[0], size[1], "PlayerPrefs.txt");
		Report(Snapshot());
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			var before = Snapshot();
			var words = line.Trim().Split(' ', 2);
			if (words[0] == "quit") break;
			if (words[0] == "tap" && words.Length == 2) Console.WriteLine(Tap(words[1]) ?? "tapped " + words[1]);
			else if (line.Trim() == "key escape") Escape();
			else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Wait(seconds);
			else { Console.WriteLine("commands: tap NAME, key escape, wait SECONDS, quit"); continue; }
			Report(before);
		}
	}

	// The active objects, the PlayerPrefs, and where the top objects are (but the camera and what it keeps on it).
	static (HashSet<GameObject> shown, Dictionary<string, object> prefs, Dictionary<GameObject, Vector3> places) Snapshot()
	{
		return (new HashSet<GameObject>(GameObject.scene.Where(g => g.activeInHierarchy)), new Dictionary<string, object>(PlayerPrefs.values),
			GameObject.scene.Where(g => !g.transform.parent && !g.GetComponent<Camera>() && !g.GetComponent<LockRot>()).ToDictionary(g => g, g => g.transform.position));
	}

	static void Report((HashSet<GameObject> shown, Dictionary<string, object> prefs, Dictionary<GameObject, Vector3> places) before)
	{
		var cam = GameObject.Find("Main Camera");
		var click = cam.GetComponent<ClickOptions>();
		Console.WriteLine("camera " + cam.transform.position + ", input " + (click.enabled ? "on" : "off") + ", LevelNumber " + click.LevelNumber);
		var now = Snapshot();
		Changes("active: ", now.shown, before.shown);
		Changes("inactive: ", before.shown, now.shown);
		var moved = before.places.Where(p => p.Key && !p.Key.transform.position.Equals(p.Value)).Select(p => p.Key.name + " " + p.Key.transform.position).ToList();
		if (moved.Count > 0) Console.WriteLine("moved: " + string.Join(", ", moved));
		var changed = now.prefs.Where(p => !before.prefs.TryGetValue(p.Key, out var v) || !v.Equals(p.Value)).Select(p => p.Key + " = " + p.Value)
			.Concat(before.prefs.Keys.Where(k => !now.prefs.ContainsKey(k)).Select(k => k + " deleted")).ToList();
		if (changed.Count > 0) Console.WriteLine("PlayerPrefs: " + string.Join(", ", changed));
	}

	// Objects in one set and not the other, leaving out those whose parent turned with them.
	static void Changes(string label, HashSet<GameObject> now, HashSet<GameObject> then)
	{
		var turned = now.Where(g => !then.Contains(g)).ToList();
		var top = turned.Where(g => !turned.Contains(g.transform.parent?.gameObject)).Select(g => g.name).ToList();
		if (top.Count > 0) Console.WriteLine(label + string.Join(", ", top));
	}
}
