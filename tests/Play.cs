using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test: its own PlayerPrefs file, the example's scenes, frames run from typed commands.</summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	protected Play()
	{
		PlayerPrefs.Open(prefs);
		Time.timeScale = 1f;
		Engine.quit = false;
		Engine.builder = Scenes.Build;
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>Runs the commands as typed into the example; returns the GUI calls of the last frame.</summary>
	protected static string Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
		return string.Join("\n", GUI.calls);
	}

	protected static PlayerControllerScript Tank
	{
		get { return GameObject.FindWithTag("Player").GetComponent<PlayerControllerScript>(); }
	}

	protected static GameObject[] With<T>() where T : Component
	{
		return Engine.objects.FindAll(o => o.GetComponent<T>() != null).ToArray();
	}

	protected static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key, -1);
	}

	protected static int Count(string text, string part)
	{
		return (text.Length - text.Replace(part, "").Length) / part.Length;
	}

	/// <summary>Sets the score as a caller would and the tank 5 before the flag, and drives it there.</summary>
	protected static string Win(int scene, float flagX, int score)
	{
		Engine.Load(scene);
		Tank.CurrentScore = score;
		Tank.transform.position = new Vector3(flagX - 5f, -2.25f, 0f);
		return Run("key D 30");
	}
}
