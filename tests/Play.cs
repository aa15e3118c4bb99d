using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the start's scene, with its own PlayerPrefs file, plays input lines as
/// the start reads them and reads what was printed.</summary>
public abstract class Play : IDisposable
{
	private readonly TextWriter console = Console.Out;
	private readonly StringWriter printed = new StringWriter();
	private readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Console.SetOut(printed);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected static void Load(string scene) { Scenes.Build(scene); }

	protected static void Input(params string[] lines)
	{
		foreach (string line in lines) Assert.True(Program.Play(line), line);
	}

	protected static void Tap(float x, float y) { Input("began " + x + " " + y, "ended " + x + " " + y); }

	/// <summary>What was printed since the last call.</summary>
	protected string Printed()
	{
		string text = printed.ToString();
		printed.GetStringBuilder().Clear();
		return text;
	}

	protected static Transform At(string name) { return Scenes.Objects[name].transform; }
}
