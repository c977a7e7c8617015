/*
 * Base class for the xUnit tests. Each instance points the program's prefs at a per-process temp
 * file, empties it, and resets the engine, the log writer and the game's static flags. The helpers
 * then drive the program with text commands and read back scene objects, drawn items and the
 * current level. Parallel runs are disabled for the assembly because every test shares those
 * statics and the one prefs file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh: known prefs, engine, time and the game's statics.
public abstract class GameTest
{
	/// <summary>
	/// The process id in the name keeps two test processes running at once from sharing one file.
	/// </summary>
	static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "racing-prefs-" + Environment.ProcessId + ".txt");
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", PrefsFile);
		File.Delete(PrefsFile);
		Engine.Reset();
		Engine.Output = Log;
		GameControl.PlayerCar = null;
		GameGUI.gameOver = GameGUI.gameWin = false;
		PlayerCar_Script.Race = PlayerCar_Script.Boost = false;
		Levels_GUI.levelCompleteFlag = false;
	}

	/// <summary>
	/// Each call appends a key=value line, so writing one key twice leaves both lines; the Loading
	/// test expects the later value to take effect on the next Start.
	/// </summary>
	protected static void Pref(string key, object value)
	{
		File.AppendAllText(PrefsFile, key + "=" + value + "\n");
	}

	protected static void Start(string scene)
	{
		Program.Start(scene);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	// A canvas button pressed once the scene runs; its scene loads at the frame's end.
	protected static void AssertPressLoads(string scene, string button, int level)
	{
		Start(scene);
		Run("frames 1", "press " + button, "frames 1");
		Assert.Equal(level, Application.loadedLevel);
	}

	protected static GameObject Find(string name)
	{
		// First throws when no object has this name, so a misspelt name fails the test rather than
		// returning null.
		return Engine.Objects.First(o => o.name == name);
	}

	protected static T Script<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	protected static bool Drawn(string what)
	{
		return Engine.Drawn.Any(d => d.What == what);
	}

	protected static void Place(string name, float x, float z)
	{
		Find(name).transform.position = new Vector3(x, 1, z);
	}
}
