// The example host: it does the engine's part for the game's first screen, the main menu. It
// builds the menu as the scene would hold it (Buttons with its AudioSource, and the play, more and
// sound buttons on the screen with blank textures and clips: the art is not here), steps frames of
// 0.02 s through the engine stand-in and reads commands from standard input, one a line.
using System;
using UnityEngine;

public static class Host
{
	const float Frame = 0.02f;

	public static void Main ()
	{
		Engine.Reset ();
		Application.SetLoadedLevel ("MainMenu", 0);
		Buttons menu = MainMenu ();
		Console.WriteLine ("Main menu. Commands: tap play | tap more | tap sound | back | wait SECONDS | quit");
		int loads = 0, pages = 0;
		Engine.Step (Frame);
		Report (ref loads, ref pages);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words [0] == "quit")
				break;
			float seconds;
			if (words [0] == "tap" && words.Length == 2 && Button (menu, words [1]) != null)
				Tap (Button (menu, words [1]));
			else if (words [0] == "back" && words.Length == 1)
				Back ();
			else if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], out seconds) && seconds >= 0)
				Engine.Run (seconds, Frame);
			else {
				Console.WriteLine ("unknown command: " + line.Trim ());
				continue;
			}
			Report (ref loads, ref pages);
		}
	}

	static Buttons MainMenu ()
	{
		var menu = new GameObject ("MainMenu");
		menu.SetActive (false);
		menu.AddComponent<AudioSource> ();
		Buttons b = menu.AddComponent<Buttons> ();
		b.play = Picture ("play", 0.5f, 0.5f);
		b.more = Picture ("more", 0.5f, 0.3f);
		b.audiob = Picture ("sound", 0.1f, 0.85f);
		b.playSelectors = new Texture2D[] { new Texture2D (1, 1), new Texture2D (1, 1) };
		b.moreSelectors = new Texture2D[] { new Texture2D (1, 1), new Texture2D (1, 1) };
		b.audiobSelectors = new Texture2D[] { new Texture2D (1, 1), new Texture2D (1, 1) };
		b.button_click = new AudioClip ("click");
		menu.SetActive (true);
		return b;
	}

	/// <summary>A button whose centre sits at these screen fractions, a tenth of the screen wide.</summary>
	static GUITexture Picture (string name, float x, float y)
	{
		var g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, 0);
		g.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		return g.AddComponent<GUITexture> ();
	}

	static GUITexture Button (Buttons menu, string name)
	{
		return name == "play" ? menu.play : name == "more" ? menu.more : name == "sound" ? menu.audiob : null;
	}

	/// <summary>A touch that begins and ends over the button's centre.</summary>
	static void Tap (GUITexture button)
	{
		Vector3 p = button.transform.position;
		var touch = new Touch { fingerId = 0, position = new Vector2 (p.x * Screen.width, p.y * Screen.height) };
		touch.phase = TouchPhase.Began;
		Input.SetTouches (touch);
		Engine.Step (Frame);
		touch.phase = TouchPhase.Ended;
		Input.SetTouches (touch);
		Engine.Step (Frame);
	}

	/// <summary>The Android back key, pressed for a frame.</summary>
	static void Back ()
	{
		Input.SetKey (KeyCode.Escape, true);
		Engine.Step (Frame);
		Input.SetKey (KeyCode.Escape, false);
		Engine.Step (Frame);
	}

	static void Report (ref int loads, ref int pages)
	{
		for (; loads < Application.LevelLoads.Count; loads++)
			Console.WriteLine ("load level: " + Application.LevelLoads [loads]);
		for (; pages < Application.OpenedURLs.Count; pages++)
			Console.WriteLine ("open page: " + Application.OpenedURLs [pages]);
		Console.WriteLine ("sound setting ON = " + PlayerPrefs.GetInt ("ON") + (PlayerPrefs.GetInt ("ON") == 0 ? " (on)" : " (off)"));
	}
}
