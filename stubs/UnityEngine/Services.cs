// Stand-in for the Unity 4.x engine: Application, Time, Input, Screen, PlayerPrefs (kept in a
// file so data outlives a run), Physics, Resources, Debug, Random and the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English, French, German, Italian, Spanish, Unknown }
	public enum KeyCode { None, Escape, Space, F12, Mouse0 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
	}

	public static class Application
	{
		internal static string loadedLevel;
		public static string loadedLevelName { get { return loadedLevel; } }
		public static void LoadLevel(string name) { Host.LoadLevel(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return Host.LoadLevel(levelName, true); }
		/// <summary>
		/// This only records the link and nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Host.OpenedURLs.Add(url); }
		/// <summary>
		/// This only raises a flag for the host, while Unity's Quit ends the player.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; }
		/// <summary>
		/// This is always Android, wherever it runs, while Unity reports the real platform.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return Host.SystemLanguage; } }
		public static NetworkReachability internetReachability { get { return Host.Reachability; } }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		public static int targetFrameRate { get; set; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedTime { get; internal set; }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Vector3 position;
		internal static bool held, down, up;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		/// <summary>The fingers on the screen, set by the host.</summary>
		public static readonly List<Touch> Touches = new List<Touch>();

		internal static void EndFrame() { down = up = false; keysDown.Clear(); keysUp.Clear(); }

		internal static void Clear() { EndFrame(); held = false; Touches.Clear(); position = Vector3.zero; }

		public static Vector3 mousePosition { get { return position; } }
		/// <summary>
		/// Only button 0 is tracked here, so buttons 1 and 2 always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key) || key == KeyCode.Mouse0 && down; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key) || key == KeyCode.Mouse0 && up; }
		public static int touchCount { get { return Touches.Count; } }
		public static Touch GetTouch(int index) { return Touches[index]; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	/// <summary>Kept in the file named by Path, written on every change.</summary>
	public static class PlayerPrefs
	{
		public static string Path = System.IO.Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values()
		{
			if (values != null && loadedFrom == Path) return values;
			loadedFrom = Path;
			values = new Dictionary<string, string>();
			if (File.Exists(Path))
				foreach (string line in File.ReadAllLines(Path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
				}
			return values;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			var b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllLines(Path, values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }

		public static string GetString(string key) { return Values().TryGetValue(key, out string v) ? v : ""; }

		public static void SetString(string key, string value) { Set(key, value); }
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "ActiveGE", "GUI", "Item" };

		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector2 textureCoord { get; internal set; }
	}

	/// <summary>Rays run along z, as an orthographic camera casts them; colliders are boxes.</summary>
	public static class Physics
	{
		/// <summary>
		/// Every layer is hit here (mask -1), while Unity's default mask skips the Ignore Raycast
		/// layer.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, -1); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			float nearest = float.PositiveInfinity;
			foreach (GameObject g in Host.Live())
			{
				if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
				Collider c = g.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				Vector3 size = Vector3.Scale(c.size, g.transform.lossyScale);
				Vector3 min = g.transform.position + c.center - size * 0.5f;
				float u = (ray.origin.x - min.x) / size.x, v = (ray.origin.y - min.y) / size.y;
				float along = min.z - ray.origin.z;
				// A box whose z span holds the ray's origin still counts as a hit here, while
				// Unity's raycast ignores colliders it starts inside.
				if (u < 0 || u > 1 || v < 0 || v > 1 || along + size.z < 0 || along > distance || along >= nearest) continue;
				nearest = along;
				// Here textureCoord is where the hit falls across the box, as a fraction, while
				// Unity fills it only for mesh colliders and gives zero otherwise.
				hitInfo = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, ray.origin.y, min.z), textureCoord = new Vector2(u, v) };
			}
			return hitInfo.collider != null;
		}
	}

	public sealed class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Loads text resources shipped beside the program in Resources/; art is not shipped.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
		}

		public static void UnloadAsset(Object assetToUnload) { }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1 }; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Random
	{
		/// <summary>
		/// With the fixed seed 1, every run draws the same sequence, while Unity seeds differently
		/// each run.
		/// </summary>
		static readonly System.Random random = new System.Random(1);

		/// <summary>Max exclusive; with max below min the result lies in (max, min].</summary>
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			return min < max ? random.Next(min, max) : random.Next(max + 1, min + 1);
		}
	}

	/// <summary>The Android bridge: each call is recorded; the game's own Java classes are in stubs/Android.</summary>
	public class AndroidJavaObject
	{
		internal readonly string className;

		internal AndroidJavaObject(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Host.JavaCalls.Add(className + "." + methodName);
			// The args are neither recorded nor passed on, while Unity hands them to the Java
			// method.
			JavaSide.Call(className, methodName);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Host.JavaCalls.Add(className + "." + fieldName);
			// Any field type but AndroidJavaObject reads as its default here, while Unity reads
			// the Java field's value.
			return typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject(className + "." + fieldName) : default(FieldType);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
