using System;
using System.Linq;
using UnityEngine;

// The start: does the engine's part for the game's scripts. It builds the scenes (Scenes.cs), runs the
// frames and feeds them the commands typed on standard input, one a line.
public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "0");
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start(string scene)
	{
		Engine.SceneNames = Scenes.Names;
		Engine.BuildScene = Scenes.Build;
		Engine.Load(SceneIndex(scene));
	}

	static int SceneIndex(string scene)
	{
		int index;
		return int.TryParse(scene, out index) ? index : Array.IndexOf(Scenes.Names, scene);
	}

	static GameObject Named(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	/// <summary>Runs one command: frames, click, touch, release, tilt, key, press, load, screen, show or quit.</summary>
	public static void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		switch (w[0])
		{
			case "frames":
				for (int i = int.Parse(w[1]); i > 0 && !Engine.Quitted; i--)
					Engine.Frame();
				break;
			case "click":
				Engine.Click(float.Parse(w[1]), float.Parse(w[2]));
				break;
			case "touch":
				Engine.Touch(float.Parse(w[1]), float.Parse(w[2]));
				break;
			case "release":
				Engine.Release();
				break;
			case "tilt":
				Engine.Tilt(float.Parse(w[1]));
				break;
			case "key":
				Engine.Key(w[1]);
				break;
			case "press":
				if (Named(w[1]) != null)
					Engine.Send(Named(w[1]), w[2]);
				break;
			case "load":
				Engine.Load(SceneIndex(w[1]));
				break;
			case "screen":
				foreach (Drawing d in Engine.Drawn)
					Engine.Write("  " + d);
				break;
			case "show":
				GameObject obj = Named(w[1]);
				Engine.Write(obj == null ? "no " + w[1] : obj.name + (obj.activeSelf ? " active at " : " inactive at ") + obj.transform.position
					+ (obj.rigidbody ? " moving " + obj.rigidbody.velocity : ""));
				break;
			case "quit":
				Engine.Quitted = true;
				break;
			default:
				Engine.Write("unknown command: " + line);
				break;
		}
	}
}
