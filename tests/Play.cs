using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine, the loader's flags and the save are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example host from a known save, and reads what its scenes hold.
/// </summary>
static class Play
{
	public static void start(string tutorialMark = "1", string nickname = "")
	{
		Engine.objects.Clear();
		LevelLoader1.levelMap = LevelLoader1.restartLevel = true;
		LevelLoader1.fromLevelMap = LevelLoader1.mainMenu = LevelLoader1.submit = false;
		LevelLoader1.counterLevel = 1;
		LevelScores.totalScores = 0;
		Saver.getSaver().putKeyData("1tut", tutorialMark);
		Saver.getSaver().putKeyData("name", nickname);
		Environment.SetEnvironmentVariable("LEADERBOARD_STORE", Path.GetTempFileName());
		Host.start();
	}

	// Level1 after its first frame.
	public static void level()
	{
		start();
		run("frames 1");
		Host.load("Level1");
		run("frames 1");
	}

	// The scene that the loader picks with the flags that set gives.
	public static string route(Action set)
	{
		set();
		Host.load("LevelLoader");
		run("frames 1");
		return Host.scene;
	}

	public static void run(params string[] commands)
	{
		foreach (string command in commands)
			Host.command(command);
	}

	public static GameObject find(string name) { return GameObject.Find(name); }

	public static T get<T>(string name) where T : Component { return find(name).GetComponent<T>(); }

	public static string text(string name) { return get<UILabel>(name).text; }

	// What the game logs while the commands run.
	public static string log(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			run(commands);
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
