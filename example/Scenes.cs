using System;
using UnityEngine;

/// <summary>
/// What the engine does from the scene files: builds the named scene.
/// </summary>
public static class Scenes
{
	public const string First = "Splash";

	public static void Load(string name)
	{
		switch (name)
		{
			case First: Menus.Splash(); break;
			case "MainMenu": Menus.MainMenu(); break;
			case "Profil": Menus.Profil(); break;
			case "Option": Menus.Option(); break;
			case "Credits": Menus.Credits(); break;
			case "MainStore": Menus.MainStore(); break;
			case "MainScreen": Shell.MainScreen(); break;
			default: Rooms.Load((ScreenID)Enum.Parse(typeof(ScreenID), name)); break;
		}
	}
}
