// The start: `dotnet run --project Play [--prefs FILE] [--seed N]`, then one command per line.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "playerprefs.txt";
		int? seed = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--prefs") prefs = args[i + 1];
			else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
		}
		Session.Start(prefs, seed);
		string line;
		while ((line = Console.ReadLine()) != null && Session.Command(line)) { }
		return 0;
	}
}
