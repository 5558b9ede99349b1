// The start: plays Unity's part for the screens in src/. It builds each scene's objects on the engine
// stand-in, runs frames of 1/20 s, takes typed taps and kills, and follows the scene loads that the
// scripts ask for. The tests load, tap and run through the same members.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {

	/// <summary>
	/// Each scene: its script, carried by the camera, and its objects, tapped by name. The level grid
	/// adds its twelve tiles.
	/// </summary>
	static readonly (string name, Type script, string[] objects)[] scenes = new[] {
		("MenuPage", typeof(MenuPage), new[] { "PlayBtn", "SettingBtn", "StoreBtn", "MoregamesBtn" }),
		("UpgradePage", typeof(MissionSelectPage1), new[] { "homebtn", "moregames" }),
		("SettingPage", typeof(SettingPage), new[] { "Homebtn", "Moregamesbtn" }),
		("Store", typeof(StorePage), new[] { "homebtn", "Buybtn1", "Buybtn2", "moregamesbtn" }),
		("Loading", typeof(Loading), new string[0]),
		("LevelCompletePage", typeof(LevelCompletPage), new[] { "nextbtn", "homeBtn", "moregames", "sharebtn" }),
		("LevelFailPage", typeof(LevelFailPage), new[] { "Retrybtn", "homebtn", "moregames" }),
		("GameWin", typeof(GameWin), new[] { "LevelCompletBg", "Title", "BoardBg", "InnerBg", "Charactor", "ScoreTexts",
			"HomeBtn", "MoreGameBtn", "RetryBtn", "NextLevelBtn", "FbBtn" }),
	}.Concat(Enumerable.Range(1, 12).Select(i => ("level" + i, typeof(ZombieTarget), new string[0]))).ToArray();

	public static string scene;

	public static void Main(string[] args) {
		Load(args.Length > 0 ? args[0] : "MenuPage");
		Run();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			if (words[0] == "tap" && words.Length == 2)
				Tap(words[1].Trim());
			else if (words[0] == "kill")
				Kill();
			else if (words[0] != "")
				Console.WriteLine("commands: tap NAME, kill");
		}
	}

	/// <summary>Ends the scene and builds the one named, matched ignoring case; false if there is none.</summary>
	public static bool Load(string name) {
		var found = Array.Find(scenes, s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
		if (found.name == null) {
			Console.WriteLine("scene " + name + " is not in this game");
			return false;
		}
		Engine.Clear();
		scene = found.name;
		Console.WriteLine("scene " + scene);
		for (int i = 0; i < found.objects.Length; i++) {
			GameObject o = Place(found.objects[i], i + 1, 100);
			// GameWin leaves NextLevelBtn's inset to the scene; it sits right of RetryBtn, which it would lie under.
			if (found.script == typeof(GameWin))
				o.AddComponent<GUITexture>().pixelInset = new Rect(o.name == "NextLevelBtn" ? Screen.width / 8 : 0, 0, 64, 32);
		}
		if (found.script == typeof(MissionSelectPage1))
			for (int i = 1; i <= 12; i++) {
				GameObject tile = Place("lock" + i, i, 300);
				tile.AddComponent<SpriteRenderer>();
				Place("level" + i, i, 300).transform.parent = tile.transform;
			}
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		Component script = camera.AddComponent(found.script);
		// Public fields get what the inspector would give: the scene object of the field's name, else a blank one.
		foreach (FieldInfo field in found.script.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			string objectName = field.Name.TrimStart('_');
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Find(objectName) ?? new GameObject(objectName));
			if (field.FieldType == typeof(GameObject[]))
				field.SetValue(script, Enumerable.Range(1, 12).Select(i => Find("level" + i)).ToArray());
			if (field.FieldType == typeof(GUIStyle))
				field.SetValue(script, new GUIStyle());
		}
		if (script is ZombieTarget) {
			((ZombieTarget)script).ZombiesTarget = 3;
			Status.zombieCount = 0;
		}
		return true;
	}

	/// <summary>Presses the mouse button for one frame where the object shows: the middle of its
	/// GUITexture's screen rect, else its position.</summary>
	public static void Tap(string name) {
		GameObject o = Find(name);
		if (o == null) {
			Console.WriteLine("no " + name + " in scene " + scene);
			return;
		}
		Rect r = o.guiTexture != null ? o.guiTexture.GetScreenRect() : new Rect(o.transform.position.x, o.transform.position.y, 0, 0);
		Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		Input.mouseButtonDown = true;
		Run();
	}

	/// <summary>One zombie killed, standing in for the levels' gameplay.</summary>
	public static void Kill() {
		Status.zombieCount++;
		Run();
	}

	/// <summary>Runs frames until 3 s pass with no scene load, then prints the labels of the last frame.</summary>
	public static void Run() {
		for (int quiet = 0; quiet < 60; quiet++) {
			Engine.Frame(0.05f);
			Input.mouseButtonDown = false;
			string next = Application.requestedLevel;
			Application.requestedLevel = null;
			if (next != null && Load(next))
				quiet = -1;
		}
		foreach (var label in GUI.labels)
			Console.WriteLine("label " + label.text + " at " + label.place.x + ", " + label.place.y);
	}

	static GameObject Find(string name) {
		return Engine.objects.Find(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
	}

	static GameObject Place(string name, int column, float y) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(column * 100, y, 0);
		o.transform.localScale = new Vector3(50, 50, 1);
		o.AddComponent<BoxCollider>();
		return o;
	}
}
