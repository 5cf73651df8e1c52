using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void FireAimsAndReleaseSteps()
	{
		Engine.Reset();
		Engine.scenes = new[] { "1-1" };
		Engine.fill = name =>
		{
			GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			camera.AddComponent<AudioSource>();
			camera.AddComponent<EnableMoving>().visible = new GameObject("Visible");
			GameObject player = new GameObject("Player") { tag = "Player" };
			player.AddComponent<MoveToTarget>();
			player.AddComponent<Collider2D>();
			Player p = player.AddComponent<Player>();
			p.playerTarget = new GameObject("PlayerTarget");
			p.aim = player.AddComponent<SpriteRenderer>();
			Eye eye = player.AddComponent<Eye>();
			eye.eyeApple = new GameObject("Apple");
			eye.target = p.playerTarget;
		};
		Application.LoadLevel(0);
		Engine.Frame();
		Engine.Frame();
		Input.mousePosition = new Vector3(Screen.width * 2, Screen.height / 2);
		Input.Hold("Fire", true);
		Engine.Frame();
		GameObject target = GameObject.Find("PlayerTarget");
		Assert.Equal(10.1f, target.transform.position.x, 3);
		Input.Hold("Fire", false);
		for (int i = 0; i < 60; i++) Engine.Frame();
		Assert.Equal(1, EnableMoving.score);
		Assert.Equal(10.1f, GameObject.Find("Player").transform.position.x, 3);
	}
}
