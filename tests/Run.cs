// Drives the player's scenes in process, as `dotnet run --project player` does, and keeps what the game prints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Run : IDisposable
{
	public readonly List<string> output = new List<string>();
	public readonly Player player;
	public readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");

	/// <summary>Starts SCENE with the given PlayerPrefs (key, value pairs) already saved.</summary>
	public Run(string scene, int seed = 1, params object[] prefsValues)
	{
		Engine.output = output.Add;
		player = new Player(prefs, seed);
		for (int i = 0; i < prefsValues.Length; i += 2)
		{
			object v = prefsValues[i + 1];
			if (v is int) PlayerPrefs.SetInt((string)prefsValues[i], (int)v);
			else if (v is float) PlayerPrefs.SetFloat((string)prefsValues[i], (float)v);
			else PlayerPrefs.SetString((string)prefsValues[i], (string)v);
		}
		player.Start(scene);
	}

	/// <summary>Runs command lines and gives back what they printed.</summary>
	public List<string> Do(params string[] commands)
	{
		int from = output.Count;
		foreach (string c in commands) player.Run(c);
		return output.Skip(from).ToList();
	}

	public static GameObject Find(string name) { return Player.Find(name); }

	public void Dispose()
	{
		Engine.output = Console.WriteLine;
		File.Delete(prefs);
	}
}
