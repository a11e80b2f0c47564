using System;
using UnityEngine;

/// <summary>
/// The start: boots the game, then reads the player's actions from standard input, one a line,
/// and after each prints the loaded scene and the texts of the active labels. At the end of the
/// input the game quits as the engine quits it.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Player.Boot();
		Player.Wait(1);
		Console.WriteLine(Player.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			try
			{
				Player.Do(line);
			}
			catch (ArgumentException e)
			{
				Console.WriteLine("  " + e.Message);
			}
			Console.WriteLine(Player.Screen());
		}
		Host.Quit();
		Console.WriteLine(Host.QuitRequested ? "quit" : "closed");
	}
}
