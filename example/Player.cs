using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's side of the player: starts the game, runs the frames and passes the player's input
/// on as the engine and NGUI deliver it.
/// </summary>
public static class Player
{
	/// <summary>Starts the game on its first scene.</summary>
	public static void Boot()
	{
		Host.SceneLoader = Scenes.Load;
		Host.Start(Scenes.First);
	}

	public static void Wait(int frames)
	{
		for (int i = 0; i < frames; i++)
			Host.Frame();
	}

	public static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("nothing active is named " + name);
		return go;
	}

	/// <summary>The interface (under "GUI") is seen through its own camera, the rest through the main camera.</summary>
	static Camera CameraFor(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.name == "GUI")
				return Host.Active<Camera>().First(c => c.gameObject.tag != "MainCamera");
		return Camera.main;
	}

	static void MouseOn(GameObject go, float dx, float dy)
	{
		Host.MouseAt(Host.ScreenPoint(go, CameraFor(go)) + new Vector3(dx, dy, 0));
	}

	/// <summary>A tap on the object: the mouse over it, the button down and up, NGUI's press and click.</summary>
	public static void Click(string name, float dx = 0, float dy = 0)
	{
		GameObject go = Find(name);
		MouseOn(go, dx, dy);
		Host.MouseDown();
		UICamera.Press(go, true);
		Host.Frame();
		Host.MouseUp();
		if (go.activeInHierarchy)
		{
			UICamera.Press(go, false);
			UICamera.Click(go);
		}
		Host.Frame();
		Wait(40);
	}

	/// <summary>Presses on one object, moves to the other and lets go there.</summary>
	public static void Drag(string from, string to)
	{
		MouseOn(Find(from), 0, 0);
		Host.MouseDown();
		Host.Frame();
		MouseOn(Find(to), 0, 0);
		Host.Frame();
		Host.MouseUp();
		Host.Frame();
		Wait(40);
	}

	/// <summary>Text typed into a label (the name box of the profile popup).</summary>
	public static void Type(string name, string text)
	{
		Find(name).GetComponent<UILabel>().text = text;
		Host.Frame();
	}

	public static void Key(KeyCode key)
	{
		Host.KeyDown(key);
		Host.Frame();
		Host.KeyUp(key);
		Host.Frame();
		Wait(20);
	}

	/// <summary>The loaded scene and the texts of the active labels.</summary>
	public static string Screen()
	{
		var texts = Host.Active<UILabel>().Where(l => l.alpha > 0.01f).Select(l => l.name + ": " + l.text)
			.Concat(Host.Active<exSpriteFont>().Where(l => l.topColor.a > 0.01f).Select(l => l.name + ": " + l.text))
			.Where(t => !t.EndsWith(": "));
		return "[" + Application.loadedLevelName + (ScreenManager.currentScreen ? " / " + ScreenManager.currentScreenID : "") + "]\n  " + string.Join("\n  ", texts);
	}

	/// <summary>One line of the player's actions: click NAME [DX DY], drag FROM TO, type NAME TEXT, key KEY, wait FRAMES.</summary>
	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				string[] at = rest.Split(' ');
				float dx = 0, dy = 0;
				if (at.Length >= 3 && float.TryParse(at[at.Length - 2], out dx) && float.TryParse(at[at.Length - 1], out dy))
					rest = string.Join(" ", at.Take(at.Length - 2));
				Click(rest, dx, dy);
				break;
			case "drag":
				string[] ends = rest.Split(" to ");
				Drag(ends[0], ends[1]);
				break;
			case "type":
				string[] parts = rest.Split(' ', 2);
				Type(parts[0], parts.Length > 1 ? parts[1] : "");
				break;
			case "key":
				Key((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				break;
			case "wait":
				Wait(int.Parse(rest));
				break;
			default:
				throw new ArgumentException("unknown action: " + line);
		}
	}
}
