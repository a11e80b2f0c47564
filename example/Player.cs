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

	/// <summary>Whether NGUI's ray reaches the object: it takes only enabled colliders.</summary>
	static bool Touchable(GameObject go)
	{
		return go.activeInHierarchy && go.collider != null && go.collider.enabled;
	}

	/// <summary>A tap on the object: the mouse over it, the button down and up, NGUI's press and click.</summary>
	public static void Click(string name, float dx = 0, float dy = 0)
	{
		GameObject go = Find(name);
		bool ngui = Touchable(go);
		MouseOn(go, dx, dy);
		Host.MouseDown();
		if (ngui)
			UICamera.Press(go, true);
		Host.Frame();
		Host.MouseUp();
		if (ngui && go.activeInHierarchy)
		{
			UICamera.Press(go, false);
			UICamera.Click(go);
		}
		Host.Frame();
		Wait(40);
	}

	/// <summary>Presses on one object (offset by DX DY), moves to the other (offset) and lets go there; NGUI drags what it pressed.</summary>
	public static void Drag(string from, string to, float fromDx = 0, float fromDy = 0, float toDx = 0, float toDy = 0)
	{
		GameObject pressed = Find(from), target = Find(to);
		bool ngui = Touchable(pressed);
		MouseOn(pressed, fromDx, fromDy);
		Vector3 start = Input.mousePosition;
		Host.MouseDown();
		if (ngui)
			UICamera.Press(pressed, true);
		Host.Frame();
		MouseOn(target, toDx, toDy);
		if (ngui && pressed.activeInHierarchy)
			UICamera.Drag(pressed, Input.mousePosition - start);
		Host.Frame();
		Host.MouseUp();
		if (ngui && pressed.activeInHierarchy)
			UICamera.Press(pressed, false);
		Host.Frame();
		Wait(40);
	}

	/// <summary>
	/// Fingers on the screen at the points (one or two), moved over ten frames to the other
	/// points if given, then lifted; two taps in a row make a double tap.
	/// </summary>
	public static void Touch(Vector2[] from, Vector2[] to)
	{
		Input.Touches.Clear();
		foreach (Vector2 p in from)
			Input.Touches.Add(new Touch { position = p, phase = TouchPhase.Began });
		Host.Frame();
		for (int step = 1; to != null && step <= 10; step++)
		{
			for (int i = 0; i < from.Length; i++)
			{
				Vector2 p = (Vector3)from[i] + ((Vector3)to[i] - (Vector3)from[i]) * (step / 10f);
				Input.Touches[i] = new Touch { position = p, deltaPosition = (Vector3)p - (Vector3)Input.Touches[i].position, phase = TouchPhase.Moved };
			}
			Host.Frame();
		}
		for (int i = 0; i < from.Length; i++)
			Input.Touches[i] = new Touch { position = Input.Touches[i].position, phase = TouchPhase.Ended };
		Host.Frame();
		Input.Touches.Clear();
		Wait(10);
	}

	/// <summary>Points "X Y [X Y]" in screen pixels.</summary>
	static Vector2[] Points(string text)
	{
		float[] n = text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
		if (n.Length != 2 && n.Length != 4)
			throw new ArgumentException("one or two points are wanted: " + text);
		return Enumerable.Range(0, n.Length / 2).Select(i => new Vector2(n[2 * i], n[2 * i + 1])).ToArray();
	}

	/// <summary>A name with an optional offset "NAME [DX DY]".</summary>
	static string At(string text, out float dx, out float dy)
	{
		string[] at = text.Trim().Split(' ');
		if (at.Length >= 3 && float.TryParse(at[at.Length - 2], out dx) && float.TryParse(at[at.Length - 1], out dy))
			return string.Join(" ", at.Take(at.Length - 2));
		dx = dy = 0;
		return text.Trim();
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

	/// <summary>
	/// One line of the player's actions: click NAME [DX DY], drag FROM [DX DY] to TO [DX DY],
	/// touch X Y [X Y] [to X Y [X Y]], type NAME TEXT, key KEY, wait FRAMES.
	/// </summary>
	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click":
				float dx, dy;
				string name = At(rest, out dx, out dy);
				Click(name, dx, dy);
				break;
			case "drag":
				string[] ends = rest.Split(" to ");
				float fromDx, fromDy, toDx, toDy;
				string from = At(ends[0], out fromDx, out fromDy), to = At(ends[1], out toDx, out toDy);
				Drag(from, to, fromDx, fromDy, toDx, toDy);
				break;
			case "touch":
				string[] points = rest.Split(" to ");
				Touch(Points(points[0]), points.Length > 1 ? Points(points[1]) : null);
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
