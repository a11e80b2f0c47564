using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new launch of the game: an empty scene, the statics as a new process has them,
/// and its own PlayerPrefs file (kept across the boots of one test).
/// </summary>
public abstract class Fresh
{
	static readonly List<(FieldInfo field, object value)> statics = Statics();

	static List<(FieldInfo, object)> Statics()
	{
		var fields = new List<(FieldInfo, object)>();
		foreach (Assembly a in new[] { typeof(Save).Assembly, typeof(GoogleIAB).Assembly })
			foreach (Type t in a.GetTypes().Where(t => !t.IsGenericTypeDefinition && t.Namespace == null))
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
					fields.Add((f, f.GetValue(null)));
		return fields;
	}

	protected Fresh()
	{
		PlayerPrefs.Path = Path.GetTempFileName();
		File.Delete(PlayerPrefs.Path);
	}

	/// <summary>Quits the game if it runs, then launches it on the data saved so far; setup runs before the boot.</summary>
	protected static void Launch(Action setup = null)
	{
		Host.Quit();
		Host.Reset();
		foreach ((FieldInfo f, object value) in statics)
		{
			if (!f.IsInitOnly)
				f.SetValue(null, value);
			else if (value is IList list && !(value is System.Array))
				list.Clear();
		}
		setup?.Invoke();
		Player.Boot();
	}

	/// <summary>Launches and waits out the splash.</summary>
	protected static void ToMenu()
	{
		Launch();
		Player.Wait(400);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	protected static string Text(string name)
	{
		return Player.Find(name).GetComponent<UILabel>().text;
	}

	/// <summary>Makes a profile from the profile screen and selects it.</summary>
	protected static void NewProfile(int slot, string name)
	{
		Player.Click("Slot" + slot + "/AddPlayer");
		Player.Type("Input", name);
		Player.Click("AddOk");
	}

	/// <summary>A new profile is made and chosen, and Begin pressed.</summary>
	protected static void NewGame()
	{
		ToMenu();
		Player.Click("Begin");
		NewProfile(0, "Ann");
		Player.Click("Slot0/PlayerName");
		Player.Click("Begin");
	}

	/// <summary>A new game: the first screen, once loaded, with the guide and tutorials dismissed.</summary>
	protected static void BeginGame()
	{
		NewGame();
		Player.Wait(300);
		Dismiss();
	}

	/// <summary>Launches again and continues the game where the profile left it.</summary>
	protected static void Continue()
	{
		ToMenu();
		if (GameObject.Find("PopUpBox") != null)
			Player.Click("MenuNoSprite");
		Player.Click("Continuer");
		Player.Wait(300);
		Dismiss();
	}

	protected static sProfile Profile { get { return Save.data.profiles[Save.data.currentProfile]; } }

	/// <summary>
	/// A new game whose profile is then arranged and continued on the given screen, its lists
	/// already found.
	/// </summary>
	protected static void Explore(ScreenID screen, Action<sProfile> arrange = null)
	{
		BeginGame();
		Profile.currentScreen = screen;
		Profile.screens[(int)screen].gameMode = GameMode.Exploration;
		if (arrange != null)
			arrange(Profile);
		Save.SaveData();
		Continue();
		Assert.Equal(screen, ScreenManager.currentScreenID);
	}

	/// <summary>Goes through the nav box and waits out the loading, the guide and the tutorials.</summary>
	protected static void Go(string navBox)
	{
		Player.Click(navBox);
		Player.Wait(300);
		Dismiss();
	}

	/// <summary>Taps each object still shown until it is found (a first tap may only open a tutorial).</summary>
	protected static void FindAll(params string[] names)
	{
		foreach (string name in names)
			for (int i = 0; i < 3; i++)
			{
				GameObject go = GameObject.Find(name);
				if (go == null || go.GetComponent<GameElement>().currentState != GameElementStateID.Hidden)
					break;
				Player.Click(name);
				Dismiss();
			}
		Player.Wait(300);
		Dismiss();
	}

	protected static readonly string[] Hot = { "Hot1", "Hot2", "Hot3" }, Hidden = { "Hidden1", "Hidden2", "Hidden3", "Hidden4" };

	/// <summary>Opens the tool bag if it is shut (again, if the first tap only opened a tutorial).</summary>
	protected static void OpenBag()
	{
		if (HUDTool.instance.IsOpen)
			return;
		Player.Click("HUDMask");
		Dismiss();
		if (!HUDTool.instance.IsOpen)
			Player.Click("HUDMask");
	}

	/// <summary>Opens the tool bag, takes the tool and drops it on the target.</summary>
	protected static void UseTool(string tool, string target)
	{
		OpenBag();
		Player.Drag(tool, target);
		Dismiss();
	}

	/// <summary>Drags the item from the inventory onto the target (again, if the tutorial sent it back).</summary>
	protected static void UseItem(string item, string target)
	{
		for (int i = 0; i < 2 && GameObject.Find(item + "(Clone)") != null; i++)
		{
			Player.Drag(item + "(Clone)", target);
			Dismiss();
		}
	}

	/// <summary>Takes the page and lets the journal close.</summary>
	protected static void TakePage(string page)
	{
		Dismiss();
		Player.Click(page);
		Player.Wait(200);
		Player.Click(ScreenManager.currentScreen.name + "/Background");
		Dismiss();
	}

	/// <summary>Sends the guide away and closes the tutorial bubbles, as the player does.</summary>
	protected static void Dismiss()
	{
		for (int i = 0; i < 20; i++)
		{
			Player.Wait(60);
			if (!Girl.existGirl && !TutoBulle.existBulle)
				return;
			Player.Click(Girl.existGirl ? "exit" : "Close");
		}
	}

	protected static void NoErrors()
	{
		Assert.Empty(Host.Errors);
	}
}
