// Starts a game's scene as Unity would, then reads the player's commands, one a line, and prints the
// screen after each: dotnet run --project example -- crown|brain|cubes
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 1 || Array.IndexOf(new[] { "crown", "brain", "cubes" }, args[0]) < 0)
		{
			Console.Error.WriteLine("usage: example crown|brain|cubes");
			return 2;
		}
		Engine.output = line => Console.WriteLine("| " + line);
		Host host = new Host(args[0]);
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
