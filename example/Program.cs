// The host's part (what the engine does): starts at scene 0 and runs frames from typed commands,
// printing after each one the scene, the GUI calls of the last frame, the Player's position and
// the sprites shown.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.Open("PlayerPrefs.txt");
		Engine.builder = Builder(args);
		Engine.Load(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.Write(Report());
		}
	}

	/// <summary>The example's scenes; with the argument MissionsMenu, scene 1 is the sprite-button menu.</summary>
	public static Action<int> Builder(string[] args)
	{
		if (args.Length == 0 || args[0] != "MissionsMenu")
			return Scenes.Build;
		return index =>
		{
			if (index == 1)
				Scenes.MissionsMenuScene();
			else
				Scenes.Build(index);
		};
	}

	/// <summary>touch X Y [N]: the pointer held at GUI point X,Y for N frames; key K [N]: key K held
	/// for N frames, then one frame released; wait N: N frames with no input.</summary>
	public static void Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (word[0] == "touch")
			{
				Vector2 point = new Vector2(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
				for (int i = 0, frames = word.Length > 3 ? int.Parse(word[3]) : 1; i < frames; i++)
					Step(point, i == 0);
			}
			else if (word[0] == "key")
			{
				KeyCode key = Enum.Parse<KeyCode>(word[1]);
				for (int i = 0, frames = word.Length > 2 ? int.Parse(word[2]) : 1; i < frames; i++)
					Step(null, false, key);
				Step(null, false);
			}
			else if (word[0] == "wait")
			{
				for (int i = int.Parse(word[1]); i > 0; i--)
					Step(null, false);
			}
			else
				Usage();
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			Usage();
		}
	}

	static void Usage()
	{
		Console.WriteLine("commands: touch X Y [N], key K [N], wait N; keys: " + string.Join(" ", Enum.GetNames<KeyCode>()));
	}

	static void Step(Vector2? touch, bool press, params KeyCode[] keys)
	{
		if (Engine.quit)
			return;
		Input.Set(touch, press, keys);
		Engine.Frame();
	}

	static string Report()
	{
		string report = "scene " + Application.loadedLevel + "\n" + string.Join("", GUI.calls.ConvertAll(c => c + "\n"));
		GameObject player = GameObject.FindWithTag("Player");
		if (player != null)
			report += string.Format(CultureInfo.InvariantCulture, "Player ({0:0.##}, {1:0.##})\n", player.transform.position.x, player.transform.position.y);
		foreach (GameObject o in Engine.objects)
		{
			SpriteRenderer look = o.GetComponent<SpriteRenderer>();
			if (look != null && look.sprite != null)
				report += "Sprite " + o.name + " " + look.sprite.name + "\n";
		}
		return report;
	}
}
