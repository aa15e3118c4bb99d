using System;
using System.IO;
using System.Linq;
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
		// No Start resets these, so each test begins with them as a new start of the app has them.
		UpdaterScript.backwards = false;
		UpdaterScript.backwardsattacking = false;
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

	protected static T Script<T>(string name) where T : Component { return Scenes.Objects[name].Get<T>(); }

	protected static void Frames(int n) { Input("wait " + n); }

	/// <summary>Runs frames until done holds, at most max of them.</summary>
	protected static bool RunUntil(Func<bool> done, int max)
	{
		for (int i = 0; i < max && !done(); i++) Frames(1);
		return done();
	}

	protected static void StartRun()
	{
		Load("Game");
		Frames(1);
		Tap(400, 200);
	}

	/// <summary>A finger from (400, 200) that moves by dx, dy in one frame, then lifts.</summary>
	protected static void Swipe(int dx, int dy)
	{
		string end = (400 + dx) + " " + (200 + dy);
		Input("began 400 200", "moved " + end, "ended " + end);
	}

	/// <summary>A copy of a scene template placed ahead of the player, as UpdaterScript spawns them.</summary>
	protected static GameObject Spawn(string template, float x, float y, float ahead)
	{
		var at = new Vector3(x, y, At("Player").position.z + ahead);
		return (GameObject)UnityEngine.Object.Instantiate(Scenes.Objects[template], at, Quaternion.identity);
	}

	protected static int Count(string printed, string line)
	{
		return printed.Split('\n').Count(l => l.TrimEnd() == line);
	}
}
