// Stands in for the engine's player: `dotnet run --project player [-- [--seed N] [--prefs FILE] [SCENE]]`, then one
// command a line on standard input (see Player).
using System;

class Program
{
	static void Main(string[] args)
	{
		int? seed = null;
		string prefs = "prefs.json", scene = "Boot";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--seed") seed = int.Parse(args[++i]);
			else if (args[i] == "--prefs") prefs = args[++i];
			else scene = args[i];
		}
		Player player = new Player(prefs, seed);
		player.Start(scene);
		string line;
		while ((line = Console.ReadLine()) != null && player.Run(line)) { }
	}
}
