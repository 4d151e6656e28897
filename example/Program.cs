using System;

/// <summary>
/// The start: dotnet run --project example [-- SCENE]. Each typed line runs frames and prints what
/// happened and the state.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		Console.WriteLine(Host.Usage);
		Console.Write(Host.Start(args.Length > 0 ? args[0] : "StartScreen"));
		string line;
		while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null) {
			Console.Write(Host.Run(line));
		}
	}
}
