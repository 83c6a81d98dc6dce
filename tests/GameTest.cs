using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes as the program does, with PlayerPrefs of the test's own and what was printed kept.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Console.SetOut(output);
		UnityEngine.Random.InitState(3);
		Time.timeScale = AudioListener.volume = 1;
		Scenes.Register();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}

	protected string Printed => output.ToString();
	protected int Count(string printed) => Regex.Matches(Printed, Regex.Escape(printed)).Count;

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	/// <summary>
	/// level1 as after the first play, the monster landed on the island; calm keeps the spawners idle.
	/// </summary>
	protected static void Level(bool calm = false)
	{
		PlayerPrefs.SetInt("isFirstPlay", 1);
		Load("level1");
		GameController.isFirstGameStart = calm;
		Do("wait 2");
	}

	/// <summary>
	/// Off the island into the water, then past the game-over delay.
	/// </summary>
	protected static void Die()
	{
		Monster.transform.position = new Vector2(8, 0);
		Do("wait 3");
	}

	protected static GameObject Drop(GameObject prefab, float x, float y) =>
		UnityEngine.Object.Instantiate(prefab, new Vector2(x, y), Quaternion.identity);

	/// <summary>
	/// Runs the game for some seconds, and tells which of the named objects were in the scene at some frame.
	/// </summary>
	protected static HashSet<string> Watch(float seconds, params string[] names)
	{
		var seen = new HashSet<string>();
		for (int i = 0; i < seconds / Time.fixedDeltaTime; i++) {
			Engine.Frame();
			seen.UnionWith(names.Where(n => GameObject.Find(n) != null));
		}
		return seen;
	}

	protected static Spawner LeftSpawner => Find<Spawner>("left spawner");

	protected static void Do(params string[] commands)
	{
		foreach (var c in commands) Scenes.Command(c);
	}

	protected static GameObject Monster => GameObject.FindGameObjectWithTag("Player");
	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
