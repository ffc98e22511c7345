// The start: creates the boot scene, then runs the engine stand-in's frame loop until the game quits or the time limit
// (seconds, first argument; 30 by default) passes. The log goes to the console.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 30f;
		BootScene.Create();
		EngineLoop.RunUntil(() => EngineLoop.Quitting, seconds);
		Console.WriteLine(EngineLoop.Quitting ? "The game quit." : "Time limit reached: " + Application.loadedLevelName);
		return 0;
	}
}
