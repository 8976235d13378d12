using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh run: no PlayerPrefs, statics as at start, time running, and the log
/// kept. Scenes come from the example's builders and are driven with its commands.
/// </summary>
public abstract class GameTest
{
	protected StringWriter Log = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Time.time = 0;
		GameConstants.TotalLevel = 8;
		GameConstants.LevelNo = 0;
		GameConstants.LevelLockFrom = 1;
		Language.Texts.Clear();
		RCC_Settings.Instance = new RCC_Settings();
		Console.SetOut(Log);
		Scenes.Register();
	}

	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	protected static Transform Bus { get { return GameObject.FindGameObjectWithTag("PlayerCar").transform; } }

	protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
	{
		Assert.True(Vector3.Distance(expected, actual) <= within, "expected " + expected + " but was " + actual);
	}

	/// <summary>
	/// GamePlay on that level, with the objective dialogue acknowledged.
	/// </summary>
	protected static void Play(int level)
	{
		PlayerPrefs.SetInt("levelNo", level);
		Load("GamePlay");
		Run("wait 1.1", "tap GameController okClick");
	}
}
