// The example's scenes in build order: what Unity's scene files would hold, built from the game's own components.
// Sprites, textures, clips and the GUI skin are blank placeholders that carry only a name.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The build order is MainMenu (0), LevelSelect (1), forty levels, then Last (42) and Shop
	/// (43). Level i is named (i / 10 + 1) + "-" + (i % 10 + 1), so i = 13 gives "2-4" at index 15.
	/// </summary>
	public static readonly string[] Names = new[] { "MainMenu", "LevelSelect" }
		.Concat(Enumerable.Range(0, 40).Select(i => (i / 10 + 1) + "-" + (i % 10 + 1)))
		.Concat(new[] { "Last", "Shop" }).ToArray();

	/// <summary>
	/// Builds the named scene's objects. Host passes this method to Engine.fill, so it runs once
	/// for each scene load. Every call makes a fresh skin with nine empty custom styles, so no skin
	/// is shared between scenes.
	/// </summary>
	public static void Fill(string name)
	{
		GUISkin skin = Asset<GUISkin>("skin");
		skin.customStyles = Enumerable.Range(0, 9).Select(i => new GUIStyle()).ToArray();
		int index = System.Array.IndexOf(Names, name);
		if (name == "MainMenu") Make("Language", 0, 0).AddComponent<LanguageControl>().AllLanguages = true;
		GameObject camera = Make("Main Camera", 0, 0, null, "MainCamera");
		camera.AddComponent<Camera>();
		// Indices 0 and 1 take the menu music, Last takes the final music, and every other scene,
		// Shop included, takes the level music.
		AddSound(camera, index < 2 ? "menu music" : name == "Last" ? "final music" : "level music");
		// The Host screen is 1280x720 and the camera's orthographicSize is 5, so the view spans x
		// from -8.89 to 8.89. At -10.1, Visible sits off the left edge.
		camera.AddComponent<EnableMoving>().visible = Make("Visible", -10.1f, 0);
		// Last gets only the camera and its parts.
		if (name == "Last") return;
		// Sound Holder gets an AudioSource with no clip.
		AddSound(Make("Sound Holder", 0, 0), null);
		if (name == "MainMenu") MainMenu(skin);
		else if (name == "LevelSelect")
		{
			MakePlayer(-6, -3);
			GameObject select = Touchable("Select", 0, -3, 0.8f);
			SelectLevel s = select.AddComponent<SelectLevel>();
			s.startindex = 2;
			// These are the ten names "1-1" to "1-10", and startindex 2 is the position of the
			// first of them in Names.
			s.names = Names.Skip(2).Take(10).ToArray();
			s.lockImage = Asset<Texture2D>("lock");
			s.scoreImage = Asset<Texture2D>("score");
			s.skin = skin;
			AddSound(select, "click");
		}
		else if (name == "Shop")
		{
			MakePlayer(-6, 0);
			Touchable("Full", 3, 0, 0.8f).AddComponent<BuyFull>();
		}
		else Level(index, skin);
		// The Back button is added after the branches, so it sits on top of the LevelSelect and
		// Shop scenes only.
		if (name == "LevelSelect" || name == "Shop") Touchable("Back", -8, 3, 0.6f).AddComponent<GoToLevel>().LevelName = "MainMenu";
	}

	static void MainMenu(GUISkin skin)
	{
		Make("Hints", 0, 0).AddComponent<HintsControl>();
		MakePlayer(-1.4f, 0);
		GameObject start = Touchable("Start", 0, 0, 1.2f);
		AddSprite(start, "start");
		StartButton button = start.AddComponent<StartButton>();
		button.rusImg = Asset<Sprite>("start-ru");
		AddSound(start, "menu open");
		AddSound(start, "menu close");
		GameObject levels = Item(start, "Levels"), next = Item(start, "Continue"), menu = Item(start, "Menu");
		button.children = new[] { levels, next, menu };
		// This array is read in step with children: Levels goes to LevelsPlace, Continue to
		// ContinuePlace and Menu to MenuPlace.
		button.childrenTargets = new[] { Make("LevelsPlace", 4, 2), Make("ContinuePlace", 4, -2), Make("MenuPlace", -4, 2) };
		levels.AddComponent<GoToLevel>().LevelName = "LevelSelect";
		levels.AddComponent<Text>().text = "LEVELS";
		levels.AddComponent<LevelLabelText>().RussianText = "УРОВНИ";
		next.AddComponent<ContinueButton>();
		AddSprite(next, "continue");
		menu.layer = 10;
		AddSprite(menu, "menu");
		menu.AddComponent<MenuButton>().rusImg = Asset<Sprite>("menu-ru");
		GameObject help = Touchable("Help", -4, -2, 0.6f);
		Help h = help.AddComponent<Help>();
		h.skin = skin;
		h.rusHelp = help.AddComponent<Text>();
		h.rusHelp.text = "HELP";
		h.title = "HOW TO PLAY";
		h.mainText = new[] { "Hold Fire to aim.", "Let go: every piece makes one step.", "Reach the finish, keep off the enemies." };
		h.rusTitle = "КАК ИГРАТЬ";
		// The Russian lines follow the English ones above, one for one.
		h.rusMainText = new[] { "Зажмите Fire, чтобы прицелиться.", "Отпустите: каждая фигура сделает шаг.", "Дойдите до финиша, не касаясь врагов." };
		h.rusHeightof = 200;
		GameObject title = Make("Title", 0, 4.5f);
		title.AddComponent<Text>().text = "REFRESH";
		title.AddComponent<Shaker>();
		GameObject cloud = Make("Cloud", -9, 4);
		AddSprite(cloud, "cloud");
		cloud.AddComponent<MoveInTime>().target = Make("CloudPlace", -6, 4);
	}

	/// <summary>
	/// Each item is a child of start and sits at the origin with it. Its mover points back at start
	/// and starts disabled, so it doesn't move until something enables it.
	/// </summary>
	static GameObject Item(GameObject start, string name)
	{
		GameObject item = Touchable(name, 0, 0, 0.5f, "Untagged", start);
		MoveToTarget mover = item.AddComponent<MoveToTarget>();
		mover.target = start;
		mover.speed = 0.2f;
		mover.enabled = false;
		return item;
	}

	/// <summary>
	/// index is the scene's place in Names, and the finish leads to the next name. For example,
	/// "1-1" (index 2) leads to "1-2", and "4-10" (index 41) leads to "Last".
	/// </summary>
	static void Level(int index, GUISkin skin)
	{
		GameObject player = MakePlayer(-6, 0);
		GameObject enemy = Touchable("Enemy", 0, 3, 0.8f, "Enemy");
		AddSprite(enemy, "enemy").color = new Color(1, 0.3f, 0.3f, 1);
		enemy.AddComponent<Enemy>();
		MoveToTarget mover = enemy.AddComponent<MoveToTarget>();
		mover.target = Make("EnemyTarget", 0, 4.5f);
		mover.speed = 0.03f;
		mover.enabled = false;
		enemy.AddComponent<FaceControl>();
		// The enemy's facing follows the player made above.
		enemy.AddComponent<ElementFacing>().facingTo = player;
		MakeEye(enemy, 0, 3);
		GameObject brow = Make("EyeBrow", 0, 3.5f, enemy);
		Eyebrow e = brow.AddComponent<Eyebrow>();
		e.ThisColor = enemy.GetComponent<SpriteRenderer>();
		AddSprite(e.Upbrow = Make("Upbrow", 0, 3.6f, brow), "brow");
		AddSprite(e.Downbrow = Make("Downbrow", 0, 3.4f, brow), "brow");
		// The brow anchors are made as children of enemy, not brow: two for the normal pose and
		// two for the angry pose.
		e.upNormalBrow = Make("UpNormal", 0, 3.6f, enemy).transform;
		e.downNormalBrow = Make("DownNormal", 0, 3.4f, enemy).transform;
		e.upAngryBrow = Make("UpAngry", 0.1f, 3.5f, enemy).transform;
		e.downAngryBrow = Make("DownAngry", -0.1f, 3.5f, enemy).transform;
		AddSprite(Make("Bottom", 0, 2.5f, enemy), "bottom");
		GameObject finish = Touchable("Finish", 6, 0, 0.8f, "Finish");
		Finish f = finish.AddComponent<Finish>();
		f.levelName = Names[index + 1];
		f.guiSkin = skin;
		AddSound(finish, "finish");
		DotScript dot = Touchable("Dot", -3, 0, 0.1f).AddComponent<DotScript>();
		dot.target = finish;
		dot.targetName = "Finish";
		dot.MethodName = "Linear";
		// Only the first level ("1-1", index 2) skips the HintsShow object.
		if (index == 2) return;
		HintsShow hints = Make("Hints", 0, 0).AddComponent<HintsShow>();
		hints.guiSkin = skin;
		hints.steps = new[] { Make("Hint step", 0, -2) };
		// The single hint step starts inactive.
		hints.steps[0].SetActive(false);
	}

	/// <summary>
	/// The player and its target start at the same point. The target is tagged Target and has a
	/// small radius.
	/// </summary>
	static GameObject MakePlayer(float x, float y)
	{
		GameObject target = Touchable("PlayerTarget", x, y, 0.1f, "Target");
		GameObject player = Touchable("Player", x, y, 0.4f, "Player");
		AddSprite(player, "player");
		player.AddComponent<MoveToTarget>();
		AddSound(player, "hit");
		Player p = player.AddComponent<Player>();
		p.playerTarget = target;
		p.startmove = Asset<AudioClip>("step start");
		p.endMove = Asset<AudioClip>("step stop");
		p.aim = AddSprite(Make("Aim", x, y, player), "aim");
		// An alpha of 0 makes the aim sprite start invisible.
		p.aim.color = new Color(1, 1, 1, 0);
		// The eye's target is the player's target object.
		MakeEye(player, x, y).target = target;
		return player;
	}

	/// <summary>
	/// x and y must be the face's own position, because positions are world coordinates. The eye
	/// and its apple sit 0.2 up and to the right of that point.
	/// </summary>
	static Eye MakeEye(GameObject face, float x, float y)
	{
		GameObject eye = Make("Eye", x + 0.2f, y + 0.2f, face);
		AddSprite(eye, "eye");
		Eye e = eye.AddComponent<Eye>();
		e.k = 0.1f;
		AddSprite(e.eyeApple = Make("Apple", x + 0.2f, y + 0.2f, eye), "apple");
		return e;
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent) g.transform.parent = parent.transform;
		// Position is set after parenting, so x and y stay world coordinates whatever the parent
		// is.
		g.transform.position = new Vector3(x, y);
		return g;
	}

	static GameObject Touchable(string name, float x, float y, float radius, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = Make(name, x, y, parent, tag);
		g.AddComponent<Collider2D>().radius = radius;
		return g;
	}

	/// <summary>
	/// Each call makes a new object, so two calls with the same name give two distinct assets.
	/// </summary>
	static T Asset<T>(string name) where T : Object, new() { return new T { name = name }; }
	/// <summary>
	/// A null clip gives a source that has no clip.
	/// </summary>
	static void AddSound(GameObject g, string clip) { g.AddComponent<AudioSource>().clip = clip == null ? null : Asset<AudioClip>(clip); }
	static SpriteRenderer AddSprite(GameObject g, string sprite)
	{
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		r.sprite = Asset<Sprite>(sprite);
		return r;
	}
}
