// The start: loads LEVEL (Mainmenu when none is given), then plays it from commands on standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Engine.SceneBuilder = Scenes.Build;
		Console.Write(Host.Load(args.Length > 0 ? args[0] : "Mainmenu"));
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Host.Run(line.Trim()));
	}
}
