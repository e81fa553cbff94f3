using System;

/// <summary>
/// dotnet run --project example [-- SCENE]: plays the engine's part for the game's scripts, reading
/// commands one a line and printing the state after each.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		Host.Start(args.Length > 0 ? args[0] : "MenuScene");
		Console.WriteLine(Host.State());
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0) continue;
			try {
				Console.WriteLine(Host.Command(line));
			}
			catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}
