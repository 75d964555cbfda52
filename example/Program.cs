// Starts a game's scene as Unity would, then reads the player's commands, one a line, and prints the
// screen after each: dotnet run --project example -- crown|brain|cubes [offline]
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1 || Array.IndexOf(new[] { "crown", "brain", "cubes" }, args[0]) < 0 || args.Length > 1 && args[1] != "offline")
		{
			Console.Error.WriteLine("usage: example crown|brain|cubes [offline]");
			return 2;
		}
		Engine.output = line => Console.WriteLine("| " + line);
		// offline: a phone without a connection, so no highscore server
		Host host = new Host(args[0], args.Length > 1 ? _ => Engine.servers.Clear() : null);
		Console.Write(host.Screen());
		for (string line; (line = Console.ReadLine()) != null;)
		{
			if (line.Trim().Length == 0) continue;
			try
			{
				if (!host.Do(line)) break;
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("? " + e.Message);
				continue;
			}
			Console.Write(host.Screen());
		}
		return 0;
	}
}
