/*
 * Runs the game from the console. It reads flag pairs for the first scene, the language and the
 * save folder, then resets the engine, registers the scene builders and loads that scene. After
 * that it reads one command per line from standard input and hands each to Engine, which advances
 * time, presses buttons, feeds touches or swaps scenes. Show prints the active objects as an
 * indented text tree, so the console shows what the screen holds.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the first scene, then reads commands (wait, tap, touch, show, load), one a line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string scene = "Opening", lang = "en", save = Path.Combine(Environment.CurrentDirectory, "save");
		// Flags are read in pairs, so a trailing flag with no value is ignored and a repeated flag
		// keeps its last value; for example "--scene Title --scene Town" starts in Town.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--scene") scene = args[i + 1];
			else if (args[i] == "--lang") lang = args[i + 1];
			else if (args[i] == "--save") save = args[i + 1];
		}
		Start(scene, lang, save);
		Console.WriteLine("scene " + Engine.SceneName + " (commands: wait S, tap NAME, touch down X Y, touch move X Y, touch up, show, load SCENE, quit)");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Dropping empty entries collapses runs of spaces, so "tap   btnShop" still splits
			// into the two words tap and btnShop.
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			switch (w[0])
			{
				case "wait": Engine.Wait(Number(w, 1)); break;
				// A button name may contain spaces, so every word after "tap" is joined back; a
				// false result prints a message and reading goes on.
				case "tap": if (!Engine.Tap(string.Join(" ", w.Skip(1)))) Console.WriteLine("no active button named " + string.Join(" ", w.Skip(1))); break;
				// Each touch event is followed by one Engine.Step so it is processed before the
				// next command; a missing coordinate reads as 0 through Number.
				case "touch" when w.Length > 1 && w[1] == "down": Engine.TouchDown(Number(w, 2), Number(w, 3)); Engine.Step(); break;
				case "touch" when w.Length > 1 && w[1] == "move": Engine.TouchMove(Number(w, 2), Number(w, 3)); Engine.Step(); break;
				case "touch" when w.Length > 1 && w[1] == "up": Engine.TouchUp(); Engine.Step(); break;
				case "show": Console.Write(Show()); break;
				case "load": Engine.LoadScene(w[1]); break;
				case "quit": return;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
	}

	/// <summary>Resets the engine onto a save folder and builds the first scene.</summary>
	public static void Start(string scene, string lang, string saveFolder)
	{
		Engine.Reset(saveFolder);
		// The language is set before the first scene is loaded; any value other than "ja" gives
		// English.
		Application.systemLanguage = lang == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
		Scenes.RegisterAll();
		Engine.LoadScene(scene);
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse with a dot on any machine locale.
	/// </summary>
	static float Number(string[] w, int i) => w.Length > i ? float.Parse(w[i], CultureInfo.InvariantCulture) : 0f;

	/// <summary>The screen as text: active objects that show something, indented by hierarchy.</summary>
	public static string Show()
	{
		var sb = new System.Text.StringBuilder("scene " + Engine.SceneName + "\n");
		foreach (var go in Engine.Objects.Where(g => g.transform.parent == null && g.activeInHierarchy)) Show(go.transform, 0, sb);
		return sb.ToString();
	}

	static void Show(Transform t, int depth, System.Text.StringBuilder sb)
	{
		var go = t.gameObject;
		// Builds one fragment for each component present and drops the nulls. A disabled Text,
		// Image or SpriteRenderer shows nothing, a Slider always shows, and a Button shows
		// "[button off]" when it is disabled or not interactable.
		string what = string.Join(" ", new[] {
			go.GetComponent<Text>() is Text x && x.enabled ? "text \"" + x.text?.Replace("\n", "\\n") + "\"" : null,
			go.GetComponent<Image>() is Image i && i.enabled ? "image " + i.sprite?.name : null,
			go.GetComponent<Slider>() is Slider s ? $"slider {s.value}/{s.maxValue}" : null,
			go.GetComponent<Button>() is Button b ? (b.enabled && b.interactable ? "[button]" : "[button off]") : null,
			go.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.enabled ? "sprite " + r.sprite?.name + " at " + t.position : null,
		}.Where(p => p != null));
		// An object with nothing to show prints no line, but its active children are still walked
		// one level deeper, at two spaces per level.
		if (what.Length > 0) sb.Append(new string(' ', depth * 2)).Append(go.name).Append(": ").Append(what).Append('\n');
		foreach (Transform c in t)
			if (c.gameObject.activeInHierarchy) Show(c, depth + 1, sb);
	}
}
