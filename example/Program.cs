// The start: plays the game from a terminal, one command a line, printing the screen after each.
// Saved progress goes to the folder given as the first argument, or in SHEEPDOG_SAVE, or ./save.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		string saveFolder = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SHEEPDOG_SAVE") ?? "save";
		GameHost host = new GameHost(saveFolder);
		Console.WriteLine(host.Screen());
		string line;
		while (!host.ended && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line.Trim());
			Console.WriteLine(host.Run(line));
		}
		if (host.ended) Console.WriteLine("The game has quit.");
	}
}
