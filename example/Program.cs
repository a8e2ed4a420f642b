using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game's scene and plays it from commands typed on standard input, one a line, until
/// the input ends or "quit". Saved files go under save/ (or the folder given as the argument).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Commands game = new Commands(Path.GetFullPath(args.Length > 0 ? args[0] : "save"));
		string line;
		while ((line = Console.ReadLine()) != null && game.Run(line))
		{
		}
		Host.Quit();
	}
}
