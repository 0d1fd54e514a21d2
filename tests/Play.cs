using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts fresh: no saved PlayerPrefs, a new GameData, the network up, videos watched to
/// the end, and its scene loaded anew through the host's commands.
/// </summary>
public abstract class Play
{
	readonly StringWriter output = new StringWriter();

	protected Play(string scene)
	{
		File.Delete("PlayerPrefs.txt");
		NewGameData();
		Time.timeScale = 1;
		Console.SetOut(output);
		Program.Register();
		Run("net lan", "ad finished", "load " + scene, "wait 0.02");
	}

	/// <summary>
	/// GameData made anew, as in the next run of the game: it loads what was saved.
	/// </summary>
	protected static void NewGameData()
	{
		typeof(GameData).GetField("data", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}

	protected static GameData Data { get { return GameData.gData; } }

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	protected static GameObject Find(string name)
	{
		return Scene.objects.Find(g => g.name == name);
	}

	protected static bool Active(string name)
	{
		return Find(name).activeSelf;
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	protected static bool Playing(string name)
	{
		return Find(name).GetComponent<AudioSource>().isPlaying;
	}

	protected static bool Trigger(string name)
	{
		return Find(name).GetComponent<Collider2D>().isTrigger;
	}

	protected int Printed(string text)
	{
		return output.ToString().Split(text).Length - 1;
	}
}
