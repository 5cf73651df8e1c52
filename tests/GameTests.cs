using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes through its host, as a player would.
public class GameTests
{
	static string Start() { string data = Directory.CreateTempSubdirectory().FullName; Host.Start(data); return data; }
	static void Run(params string[] commands) { foreach (string c in commands) Host.Command(c); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	static void Aim(string name) { Vector2 p = Host.Pixel(Find(name)); Run("aim " + p.x + " " + p.y); }
	static void Step(string name) { Aim(name); Run("release", "wait 1"); }
	static void Load(string scene) { Application.LoadLevel(scene); Run("wait 0.1"); }
	static bool Logged(string text) { return Engine.log.Any(l => l.Contains(text)); }
	static string[] Drawn() { return GUI.drawn.Select(d => d.text).ToArray(); }
	static void Click(string text)
	{
		Rect r = GUI.drawn.Last(d => d.kind == "Button" && d.text == text).rect;
		Run("click " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2));
	}

	[Fact]
	public void StartButtonSendsTheMenuItemsOutAndBack()
	{
		Start();
		Run("wait 0.5");
		Assert.Equal(Find("LevelsPlace").transform.position, Find("Levels").transform.position);
		Assert.True(Logged("Start plays menu open"));
		Aim("Menu");
		Run("wait 0.02");
		Assert.Equal(9, Find("Menu").layer);
		Aim("CloudPlace");
		Run("wait 0.02");
		Assert.Equal(10, Find("Menu").layer);
		Run("release", "wait 1");
		Assert.True(Logged("Start plays menu close"));
		Assert.Equal(-1, Find("Start").GetComponent<AudioSource>().pitch);
		Assert.Equal(Find("Start").transform.position, Find("Levels").transform.position);
		PlayerPrefs.SetFloat("upd", 1);
		PlayerPrefs.SetInt("Level", 7);
		Load("MainMenu");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1.01f, PlayerPrefs.GetFloat("upd"));
	}

	[Fact]
	public void FireAimsAndReleaseStepsEveryMover()
	{
		Start();
		Load("1-1");
		int steps = PlayerPrefs.GetInt("Total steps");
		Run("aim 2560 -720");
		Assert.Equal(new Vector3(10.1f, -5.3f), Find("PlayerTarget").transform.position);
		Run("release", "wait 2");
		Assert.Equal(new Vector3(10.1f, -5.3f), Find("Player").transform.position);
		Assert.Equal(Find("EnemyTarget").transform.position, Find("Enemy").transform.position);
		Assert.Equal(1, EnableMoving.score);
		Assert.Equal(steps + 1, PlayerPrefs.GetInt("Total steps"));
		Assert.True(Logged("Sound Holder plays step start") && Logged("Sound Holder plays step stop"));
	}

	[Fact]
	public void AimRulesAndMoverFunctions()
	{
		Start();
		Load("1-1");
		PlayerPrefs.SetInt("Total steps", 498);
		Run("aim 2560 -720", "wait 10.1");
		Assert.True(Logged("Achievement 1 reported"));
		Run("release", "wait 0.1", "aim 640 -720", "release");
		Assert.Equal(1, EnableMoving.score);
		Assert.False(Logged("Achievement 9 reported"));
		Run("wait 2", "aim 640 -720", "release");
		Assert.Equal(2, EnableMoving.score);
		Assert.True(Logged("Achievement 9 reported"));
		foreach (MoveToTarget.FunctionOption function in Enum.GetValues<MoveToTarget.FunctionOption>())
		{
			Load("1-1");
			MoveToTarget mover = Find("Enemy").GetComponent<MoveToTarget>();
			mover.function = function;
			mover.speed = 0.5f;
			Run("aim 2560 -720", "release", "wait 3");
			Assert.Equal(Find("EnemyTarget").transform.position, Find("Enemy").transform.position);
		}
	}

	[Fact]
	public void TouchingAnEnemyReloadsTheLevel()
	{
		Start();
		Load("1-1");
		PlayerPrefs.SetInt("attempts1-1", 51);
		int loads = Engine.loads;
		Step("Enemy");
		Assert.True(Logged("Sound Holder plays hit") && Logged("Achievement 6 reported"));
		Assert.Equal(loads + 1, Engine.loads);
		Assert.Equal(52, PlayerPrefs.GetInt("attempts1-1"));
		Step("Finish");
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void ReachingTheFinishOpensTheNextLevel()
	{
		Start();
		Load("1-1");
		Step("Finish");
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("1-1"));
		Assert.True(Logged("Finish plays finish") && Logged("Ходов на уровень / 1-1 / 1") && Logged("Achievement 7 reported"));
		Assert.Equal(new[] { "REPLAY", "NEXT", "LAST:1", "BEST:1", "POSSIBLE IN:1" }, Drawn().Skip(2));
		Click("NEXT");
		Assert.Equal("1-2", Application.loadedLevelName);
	}

	[Fact]
	public void FinishRulesCountAttemptsAndUnlockAchievements()
	{
		Start();
		PlayerPrefs.SetInt("attempts1-2", 14);
		Load("1-2");
		Assert.True(Logged("1-2 / от 15 до 25 попыток"));
		Step("Finish");
		Assert.True(Logged("Achievement 2 reported"));
		Click("REPLAY");
		Assert.Equal(16, PlayerPrefs.GetInt("attempts1-2"));
		PlayerPrefs.SetInt("attempts1-3", 2);
		Load("1-3");
		EnableMoving.score = 15;
		Step("Finish");
		Assert.True(Logged("Achievement 4 reported") && Logged("Achievement 5 reported"));
		for (int i = 2; i < 42; i++) PlayerPrefs.SetInt(Scenes.Names[i], Finish.BestPossible[i]);
		PlayerPrefs.SetInt("4-10", Finish.BestPossible[41] + 1);
		PlayerPrefs.SetInt("IntGodlike", 2);
		Load("1-1");
		Step("Finish");
		Assert.True(Logged("Achievement 3 reported"));
		Assert.False(Logged("Achievement 8 reported"));
		PlayerPrefs.SetInt("4-10", Finish.BestPossible[41]);
		Load("1-1");
		Step("Finish");
		Assert.True(Logged("Achievement 8 reported"));
	}

	[Fact]
	public void LevelSelectOpensOnlyOpenLevels()
	{
		Start();
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("1-1", 1);
		Load("LevelSelect");
		Step("Select");
		Assert.Contains("1/1", Drawn());
		Assert.Equal(8, Drawn().Count(t => t == "lock"));
		Click("1-3");
		Run("wait 1");
		Assert.True(Logged("Select plays click"));
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Click("1-2");
		Run("wait 0.3");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.Equal("1-2", Application.loadedLevelName);
	}

	[Fact]
	public void PiecesAndEscapeNavigate()
	{
		Start();
		PlayerPrefs.SetInt("Level", 3);
		Run("wait 0.5");
		Step("Levels");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Step("Back");
		Run("wait 0.5");
		Step("Continue");
		Assert.Equal("1-2", Application.loadedLevelName);
		Input.Hold("Escape", true);
		Run("wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Engine.quit);
		Input.Hold("Escape", false);
		Run("wait 0.02", "key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HintMenuSpendsAHintAndKeepsItsState()
	{
		string data = Start();
		Assert.True(File.Exists(data + "/RefreshFiles/1-1.dat"));
		Load("1-2");
		Run("key M", "wait 1");
		Assert.False(Find("Player").GetComponent<Player>().enabled);
		Assert.Contains("HINTS LEFT: 5", Drawn());
		Click("USE HINT");
		Run("wait 1");
		Assert.True(Find("Hint step") && Find("Player").GetComponent<Player>().enabled);
		Load("1-2");
		Assert.True(Find("Hint step"));
		Run("key M", "wait 1");
		Click("HIDE\r\nHINTS");
		Assert.Null(Find("Hint step"));
		Click("BACK");
		Load("1-2");
		Assert.Null(Find("Hint step"));
		VirtualGoodsStorage.SetBalance(ConsumableItems.Hint, 0);
		Load("MainMenu");
		Assert.Equal(4, VirtualGoodsStorage.GetBalance(ConsumableItems.Hint));
	}

	[Fact]
	public void NoHintLeftOrAForeignLevelFile()
	{
		string data = Start();
		VirtualGoodsStorage.SetBalance(ConsumableItems.Hint, 0);
		Load("1-2");
		Run("key M", "wait 1");
		Click("USE HINT");
		Assert.Contains("USE HINT", Drawn());
		Assert.Null(Find("Hint step"));
		File.Copy(data + "/RefreshFiles/1-2.dat", data + "/RefreshFiles/1-3.dat");
		Load("1-3");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HelpPointShowsItsText()
	{
		Start();
		Run("wait 0.5");
		Step("Help");
		Assert.Equal(new[] { "HOW TO PLAY", "Hold Fire to aim.\r\nLet go: every piece makes one step.\r\nReach the finish, keep off the enemies." }, Drawn());
		Step("CloudPlace");
		Assert.Empty(Drawn());
	}

	[Fact]
	public void ShopOpensTheStorePage()
	{
		Start();
		Load("1-2");
		Run("key M", "wait 1");
		Click("GET HINTS");
		Assert.Equal("Shop", Application.loadedLevelName);
		Assert.True(Logged("Analytics screen: Shop entered"));
		int loads = Engine.loads;
		Step("Full");
		Assert.True(Logged("Application.OpenURL https://play.google.com/store/apps/details?id=com.WeltaLio.Refresh") && Logged("Analytics screen: GetFull"));
		Assert.Equal(loads + 1, Engine.loads);
	}

	[Fact]
	public void FacesFollowAndPiecesMove()
	{
		Start();
		Run("wait 5");
		Assert.Equal(Find("CloudPlace").transform.position, Find("Cloud").transform.position);
		Assert.NotEqual(4.5f, Find("Title").transform.position.y);
		Load("1-1");
		GameObject enemy = Find("Enemy");
		Assert.Same(Find("Player"), enemy.GetComponentInChildren<Eye>().target);
		Assert.NotEqual(Find("UpNormal").transform.position, Find("Upbrow").transform.position);
		Assert.Equal(Quaternion.Euler(0, 0, Mathf.Atan2(-3, -6) * Mathf.Rad2Deg).z, enemy.transform.rotation.z, 3);
		Assert.True(Find("Dot").transform.position.x > -3);
		Run("aim 2560 360", "wait 0.2");
		Assert.True(Find("Apple").transform.position.x > Find("Eye").transform.position.x);
		Run("wait 4");
		Assert.Null(Find("Dot"));
	}

	[Fact]
	public void LevelViewFitsSortsAndPlaysMusicOnce()
	{
		Start();
		Load("1-1");
		Assert.True(Camera.main.ScreenToWorldPoint(Vector3.zero).x <= -10.1f);
		Assert.Equal(1, Find("Enemy").GetComponent<SpriteRenderer>().sortingOrder);
		Assert.NotEqual(0, Find("Bottom").GetComponent<SpriteRenderer>().sortingOrder);
		Assert.True(Logged("Main Camera plays level music"));
		Engine.log.Clear();
		Load("1-1");
		Assert.False(Logged("level music"));
	}

	[Fact]
	public void RussianSwitchesTextsAndSprites()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		try
		{
			Start();
			Assert.Equal("start-ru", Find("Start").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal("menu-ru", Find("Menu").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal("УРОВНИ", Find("Levels").GetComponent<Text>().text);
			Assert.Equal("ПОМОЩЬ", Find("Help").GetComponent<Text>().text);
			Run("wait 0.5");
			Step("Help");
			Assert.Contains("КАК ИГРАТЬ", Drawn());
			Load("LevelSelect");
			Step("Select");
			Assert.Contains("РЕЗУЛЬТАТЫ: ВАШ ЛУЧШИЙ/ЛУЧШИЙ ВОЗМОЖНЫЙ", Drawn());
			Load("1-2");
			Run("key M", "wait 1");
			Assert.Contains("ОСТАЛОСЬ ПОДСКАЗОК: 5", Drawn());
			Click("НАЗАД");
			Run("wait 1");
			Step("Finish");
			Assert.Contains("ХОДОВ СДЕЛАНО: 1", Drawn());
		}
		finally { CultureInfo.CurrentUICulture = culture; }
	}

	[Fact]
	public void TheLastSceneReportsAchievementZero()
	{
		Start();
		Load("Last");
		Assert.True(Logged("Achievement 0 reported at 100%"));
	}
}
