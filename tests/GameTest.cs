using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's managers and the engine stand-in are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game through the start's scenes, as a player does, and plays it with the
/// start's commands.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		CarManager.Instance = null;
		PlayerManager.Instance = null;
		SetManager.Instance = null;
		MapManager.Instance = null;
		GameMgr.Instance = null;
		Console.SetOut(output);
		Program.Start();
	}

	protected static Player player { get { return PlayerManager.Instance.player; } }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Execute(command);
	}

	protected static string Text(string path) { return Program.Find(path).GetComponent<Text>().text; }

	// "Panel" stands for the panel's view, "Panel/part" for a part of it.
	protected static bool Shown(string path)
	{
		GameObject part = Program.Find(path.Contains("/") ? path : path + "/View");
		return part != null && part.activeInHierarchy;
	}

	protected void Printed(string text) { Assert.Contains(text, output.ToString()); }

	// From the car screen to the first race, mode One.
	protected static void StartRace()
	{
		Do("click Cars/btnNext", "click Map/btnNext", "click Map/btnPlay", "wait 0.2");
	}
}
