using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: builds the scene that its argument names, then plays standard input, one line a
/// frame: one or more "PHASE X Y" touches (began, moved, stationary or ended, in screen pixels),
/// or "wait N" for N frames with no touch. At the end it prints the labels and the PlayerPrefs.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 1 || Array.IndexOf(Scenes.Names, args[0]) < 0)
		{
			Console.Error.WriteLine("usage: Example " + string.Join("|", Scenes.Names) + " < touches");
			return 2;
		}
		Scenes.Build(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Play(line)) Console.Error.WriteLine("not a frame: " + line);
		Console.WriteLine("-- screen");
		foreach (string label in Scenes.Screen()) Console.WriteLine(label);
		Console.WriteLine("-- PlayerPrefs");
		if (File.Exists(Engine.PrefsFile)) Console.WriteLine(File.ReadAllText(Engine.PrefsFile).TrimEnd());
		return 0;
	}

	/// <summary>Runs the frames of one line of input; false if it is not one.</summary>
	public static bool Play(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 2 && w[0] == "wait" && int.TryParse(w[1], out int frames))
		{
			Input.SetTouches();
			for (int i = 0; i < frames; i++) Engine.Frame();
			return true;
		}
		if (w.Length % 3 != 0) return false;
		var touches = new Touch[w.Length / 3];
		for (int i = 0; i < touches.Length; i++)
		{
			if (!Enum.TryParse(w[3 * i], true, out TouchPhase phase) || !float.TryParse(w[3 * i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
				|| !float.TryParse(w[3 * i + 2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) return false;
			touches[i] = new Touch { phase = phase, position = new Vector2(x, y) };
		}
		Input.SetTouches(touches);
		Engine.Frame();
		return true;
	}
}
