// The start: a console host that does Unity's part. It builds the scenes, loads SceneLobby, then takes one
// command a line from standard input until quit or the end of input. The first argument, if any, is the save folder.
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Application.persistentDataPath = args.Length > 0 ? args[0]
			: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PocketHunter");
		Console.WriteLine("Pocket Hunter host. Save folder: " + Application.persistentDataPath);
		Console.WriteLine(Commands.Help);
		Scenes.Register();
		Commands.Run("scene SceneLobby");

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			if (!Commands.Run(line)) break;
		}

		// The game closes: every object is destroyed, so the scenes save as they do on leaving.
		Engine.Reset();
	}
}
