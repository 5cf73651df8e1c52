// The example host: it does Unity's part for the game's scripts. It names the scenes, lets the engine's
// stand-in run frames, reads the player's commands from standard input and prints what the game shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static int shownLoads;
	static string shownGUI;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : Directory.CreateTempSubdirectory().FullName);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
	}

	public static void Start(string dataPath)
	{
		Engine.Reset();
		Engine.scenes = Scenes.Names;
		Engine.fill = name => { Console.WriteLine("scene " + Application.loadedLevel + " " + name); Scenes.Fill(name); };
		Application.persistentDataPath = dataPath;
		Application.LoadLevel(0);
		shownLoads = Engine.loads;
		shownGUI = "";
		Engine.Frame();
		Show();
	}

	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.FirstOrDefault())
			{
				case "aim": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2])); Input.Hold("Fire", true); Engine.Frame(); break;
				case "release": Input.Hold("Fire", false); Engine.Frame(); break;
				case "wait": for (int i = 0; i < Math.Max(1, Math.Round(Number(w[1]) / Time.deltaTime)) && !Engine.quit; i++) Engine.Frame(); break;
				case "key": Input.Hold(w[1], true); Engine.Frame(); Input.Hold(w[1], false); break;
				case "click": GUI.click = new Vector2(Number(w[1]), Number(w[2])); Engine.Frame(); break;
				default: throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("commands: aim X Y | release | wait S | key K | click X Y");
			return;
		}
		Show();
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The screen pixel (from the bottom left, as Unity's pointer) to aim at an object.
	public static Vector2 Pixel(GameObject g)
	{
		Camera camera = Camera.main;
		Vector3 p = g.transform.position - camera.transform.position;
		float aspect = (float)Screen.width / Screen.height;
		return new Vector2((float)Math.Round((p.x / (camera.orthographicSize * aspect) + 1) * Screen.width / 2), (float)Math.Round((p.y / camera.orthographicSize + 1) * Screen.height / 2));
	}

	// After a scene load, one frame runs so that its scripts have started; then its objects are listed.
	static void Show()
	{
		while (shownLoads != Engine.loads && !Engine.quit)
		{
			shownLoads = Engine.loads;
			Engine.Frame();
			foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
			{
				Vector2 p = Pixel(g);
				Text text = g.GetComponent<Text>();
				SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
				Console.WriteLine("  " + g.name + " at " + p.x + " " + p.y + (text ? " \"" + text.text + "\"" : "") + (sprite ? " [" + sprite.sprite.name + "]" : ""));
			}
		}
		string gui = string.Concat(GUI.drawn.Select(d => "  " + d.kind + " " + (int)d.rect.x + " " + (int)d.rect.y + " " + (int)d.rect.width + "x" + (int)d.rect.height + " " + d.text?.Replace("\r\n", " | ") + "\n"));
		if (gui != shownGUI) Console.Write("gui:\n" + (gui == "" ? "  (nothing)\n" : gui));
		shownGUI = gui;
	}
}
