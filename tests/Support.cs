using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game on a scene the way the host does, with its own save folder, and drives it.</summary>
public static class Game
{
	public static string SaveFolder { get; private set; }

	/// <summary>A fresh temporary save folder unless one is given (to test a restart on the same save).</summary>
	public static void Start(string scene, string lang = "en", string saveFolder = null)
	{
		SaveFolder = saveFolder ?? Directory.CreateTempSubdirectory("game-test").FullName;
		UnityEngine.Random.InitState(1);
		Program.Start(scene, lang, SaveFolder);
	}

	public static void Wait(float seconds) { Engine.Wait(seconds); }
	public static void Tap(string name) { Assert.True(Engine.Tap(name), "no active button named " + name); }
	public static GameObject Find(string name) => Engine.Find(name);
	public static T Get<T>(string tag) where T : class => GameObject.FindGameObjectWithTag(tag)?.GetComponent<T>();
}
