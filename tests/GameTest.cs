using System;
using System.IO;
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
		Time.timeScale = 1;
		Scenes.Register();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}

	protected string Printed => output.ToString();

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	/// <summary>
	/// level1 as after the first play, the monster landed on the island.
	/// </summary>
	protected static void Level()
	{
		PlayerPrefs.SetInt("isFirstPlay", 1);
		Load("level1");
		Do("wait 2");
	}

	protected static void Do(params string[] commands)
	{
		foreach (var c in commands) Scenes.Command(c);
	}

	protected static GameObject Monster => GameObject.FindGameObjectWithTag("Player");
	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
