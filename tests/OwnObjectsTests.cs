using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class OwnObjectsTests
{
	static GameObject Make(string name, Vector3 at)
	{
		var g = new GameObject(name);
		g.transform.position = at;
		return g;
	}

	[Theory]
	[InlineData(1920, 1080, 6.7f)]
	[InlineData(1024, 768, 6.4f)]
	[InlineData(1080, 2340, 6.7f)]
	public void Job1_StartFitsTheScreen(int width, int height, float size)
	{
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		var cam = Make("Main Camera", new Vector3());
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraController>();
		Engine.Frame(1 / 60f);
		Assert.Equal(size, Camera.main.orthographicSize);
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void Job18_AtMostOneSimulateButtonShowsActive()
	{
		Engine.Reset();
		var g = Make("SimulateMenu", new Vector3());
		var menu = g.AddComponent<simulateMenu>();
		menu.play1 = Make("play", new Vector3()).transform;
		menu.play2 = Make("play2", new Vector3()).transform;
		menu.play3 = Make("play3", new Vector3()).transform;
		menu.step = Make("step", new Vector3()).transform;
		var all = new[] { menu.play1, menu.play2, menu.play3, menu.step };
		foreach (var t in all) t.gameObject.AddComponent<SpriteRenderer>();
		menu.play1Active = new Sprite(); menu.play2Active = new Sprite(); menu.play3Active = new Sprite(); menu.stepActive = new Sprite();
		menu.play1Inactive = new Sprite(); menu.play2Inactive = new Sprite(); menu.play3Inactive = new Sprite(); menu.stepInactive = new Sprite();
		var active = new[] { menu.play1Active, menu.play2Active, menu.play3Active, menu.stepActive };
		System.Func<int> lit = () => System.Linq.Enumerable.Count(all, t => System.Array.IndexOf(active, t.GetComponent<SpriteRenderer>().sprite) >= 0);
		Engine.Frame(1 / 60f);
		Assert.Equal(0, lit());
		g.SendMessage("Play2Active");
		Assert.Equal(1, lit());
		Assert.Same(menu.play2Active, menu.play2.GetComponent<SpriteRenderer>().sprite);
		g.SendMessage("StepActive");
		Assert.Same(menu.stepActive, menu.step.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1, lit());
		g.SetActive(false);
		Assert.Equal(0, lit());
	}

	[Fact]
	public void Job19_InitBarStartsAndFinishesOnOne()
	{
		Engine.Reset();
		var bar = Make("InitBar", new Vector3());
		var animator = bar.AddComponent<Animator>();
		bar.AddComponent<initBar>().TextWriter = Make("TextWriter", new Vector3()).transform;
		Engine.Frame(1 / 60f);
		Assert.True(animator.GetBool("initStart"));
		bar.SendMessage("initBarFinish", 2);
		Assert.False(animator.GetBool("initFinish"));
		bar.SendMessage("initBarFinish", 1);
		Assert.True(animator.GetBool("initFinish"));
		Assert.False(animator.GetBool("initStart"));
	}

	[Fact]
	public void Job20_DecorationsFollowTurnAndSort()
	{
		Engine.Reset();
		var target = Make("Main Camera", new Vector3(5, 7, -10));
		var fade = Make("FadeSprite", new Vector3(2, 7, -9));
		fade.AddComponent<LockRot>().target2 = target.transform;
		fade.transform.rotation.eulerAngles = new Vector3(0, 0, 30);
		var gear = Make("Gear", new Vector3()).AddComponent<rot_inside>();
		var text = Make("Counter", new Vector3());
		text.AddComponent<TextMesh>();
		var renderer = text.AddComponent<Renderer>();
		text.AddComponent<textMeshOrder>();
		Engine.Frame(1 / 60f);
		target.transform.position = new Vector3(-8, 1, -10);
		for (int i = 0; i < 60; i++) Engine.Frame(1 / 60f);
		Assert.Equal(new Vector3(-11, 1, -9), fade.transform.position);
		Assert.Equal(new Vector3(0, 0, 0), fade.transform.rotation.eulerAngles);
		Assert.InRange(gear.transform.rotation.eulerAngles.z, 358.9f, 359.1f);
		Assert.Equal(1, renderer.sortingLayerID);
	}
}
