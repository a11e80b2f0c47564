// Stand-in for the Unity 4.x engine: the player loop. These are the few calls the host (example/)
// and the tests use to drive the engine: load scenes, run frames, pass input on, quit. Messages
// (Awake, OnEnable, Start, Update, OnGUI, OnDisable, OnApplicationQuit) are called by name as
// the engine calls them; coroutines, Destroy and level loads are run at their place in a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<(string scene, bool additive, AsyncOperation op)> toLoad = new List<(string, bool, AsyncOperation)>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Action> later = new List<Action>();
		static int loading;

		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> SceneLoader;
		/// <summary>Exceptions thrown by the game's messages and coroutines, as the console would show them.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static readonly List<string> OpenedURLs = new List<string>();
		public static readonly List<string> JavaCalls = new List<string>();
		public static bool QuitRequested;
		public static SystemLanguage SystemLanguage = SystemLanguage.English;
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>The scene's objects; callers that destroy while they go through it take a copy.</summary>
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed); }

		/// <summary>What a plugin answers from the device, delivered before the next frame's scripts run.</summary>
		internal static void Later(Action answer) { later.Add(answer); }

		internal static void Register(GameObject go) { objects.Add(go); }

		/// <summary>Makes a prefab of go: it leaves the scene and is only copied by Instantiate.</summary>
		public static GameObject Asset(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren(typeof(Transform), true))
			{
				objects.Remove(t.gameObject);
				t.gameObject.isAsset = true;
				foreach (Component c in t.gameObject.components) if (c is MonoBehaviour mb) { behaviours.Remove(mb); toAwake.Remove(mb); }
			}
			return go;
		}

		/// <summary>Loads the first scene at once, as the player does at launch.</summary>
		public static void Start(string scene)
		{
			Application.loadedLevel = scene;
			Load(scene);
		}

		static void Load(string scene)
		{
			loading++;
			try { SceneLoader(scene); }
			finally { loading--; }
			AwakePending();
		}

		static void AwakePending()
		{
			if (loading > 0) return;
			foreach (MonoBehaviour mb in toAwake.ToArray())
			{
				toAwake.Remove(mb);
				if (!mb.destroyed && !mb.awoken && mb.go.activeInHierarchy) Wake(mb);
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.go.isAsset) return;
			behaviours.Add(mb);
			if (loading > 0) toAwake.Add(mb);
			else if (c.go.activeInHierarchy) Wake(mb);
		}

		/// <summary>The scripts on go and below it that are active now.</summary>
		internal static MonoBehaviour[] Scripts(GameObject go)
		{
			return go.InChildren(typeof(MonoBehaviour), false).Cast<MonoBehaviour>().ToArray();
		}

		/// <summary>After go was (de)activated or moved: the scripts that came in or went out of the active scene.</summary>
		internal static void ActiveChanged(GameObject go, MonoBehaviour[] before)
		{
			if (go.isAsset) return;
			MonoBehaviour[] after = Scripts(go);
			foreach (MonoBehaviour mb in before.Except(after, ReferenceEqualityComparer.Instance))
				if (!mb.destroyed && mb.awoken)
				{
					if (mb.enabled) Call(mb, "OnDisable");
					StopCoroutines(mb);
				}
			foreach (MonoBehaviour mb in after.Except(before, ReferenceEqualityComparer.Instance))
			{
				if (mb.destroyed) continue;
				if (loading > 0 && !mb.awoken) { if (!toAwake.Contains(mb)) toAwake.Add(mb); }
				else if (!mb.awoken) Wake(mb);
				else if (mb.enabled) Call(mb, "OnEnable");
			}
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in SafeTypes(a))
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			return null;
		}

		static Type[] SafeTypes(Assembly a)
		{
			try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
		}

		internal static bool IsNamed(Type t, string name) { return t.Name == name; }

		/// <summary>Finds an active object by name, or by a path of names "a/b/c" down the hierarchy.</summary>
		internal static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in Live())
			{
				if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform;
				int i = parts.Length - 2;
				for (; i >= 0 && t.parent != null && t.parent.gameObject.name == parts[i]; i--) t = t.parent;
				if (i < 0 && (!name.StartsWith("/") || t.parent == null)) return g;
			}
			return null;
		}

		static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethod);
			return methods[key] = found;
		}

		/// <summary>Calls a message by name, with its argument where the method takes one.</summary>
		internal static object Call(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = (hasArg ? Method(mb.GetType(), name, 1) : null) ?? Method(mb.GetType(), name, 0);
			if (m == null) return null;
			try
			{
				object[] args = m.GetParameters().Length == 0 ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.Parse(type, value.ToString());
			try { return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture); } catch { return value; }
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e.ToString());
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && Call(mb, name, value, hasValue) is IEnumerator routine) StartCoroutine(mb, routine);
		}

		/// <summary>The engine's quit: OnApplicationQuit to every active script.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.awoken && mb.go.activeInHierarchy) Call(mb, "OnApplicationQuit");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Report(e); c.done = true; return; }
			c.waitFor = c.routine.Current;
			if (c.waitFor is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
		}

		static bool Ready(Coroutine c)
		{
			if (c.waitFor is WaitForSeconds) return Time.time >= c.resumeAt;
			if (c.waitFor is Coroutine inner) return inner.done;
			return true;
		}

		static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)mb) c.done = true;
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null)) toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) Remove(c);
				go.transform.parentTransform?.children.Remove(go.transform);
				objects.Remove(go);
				go.destroyed = true;
			}
			else if (obj is Component c && !(c is Transform)) { Remove(c); c.go.components.Remove(c); }
			else if (!(obj is Component)) obj.destroyed = true;
		}

		static void Remove(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken && mb.enabled && mb.go.activeInHierarchy) Call(mb, "OnDisable");
				StopCoroutines(mb);
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}

		internal static AsyncOperation LoadLevel(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			toLoad.Add((name, additive, op));
			return op;
		}

		/// <summary>Runs one frame of dt seconds: Start, Update, coroutines, OnGUI, then Destroy and level loads.</summary>
		public static void Frame(float dt = 1f / 60)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			// Time.fixedTime simply follows Time.time here. In Unity, fixedTime moves in steps of
			// Time.fixedDeltaTime and gives the time the latest FixedUpdate began.
			Time.fixedTime = Time.time;
			foreach (Action a in later.ToArray())
			{
				later.Remove(a);
				try { a(); } catch (Exception e) { Report(e); }
			}
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour mb in list)
				if (Runs(mb) && !mb.started)
				{
					mb.started = true;
					if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
				}
			// This loop calls only Start, Update and OnGUI, never LateUpdate or FixedUpdate. Unity
			// calls LateUpdate after every script's Update and FixedUpdate on its fixed timestep,
			// so code in those methods never runs here.
			foreach (MonoBehaviour mb in list) if (Runs(mb) && mb.started) Call(mb, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
				else if (Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour mb in list) if (Runs(mb) && mb.started) Call(mb, "OnGUI");
			// Destroy calls that are due take effect only here, after OnGUI, so an object
			// destroyed during Update still gets OnGUI in that frame. Unity carries out
			// destruction after the Update loop and before rendering, so a destroyed object gets
			// no OnGUI there.
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
				if (d.Value <= Time.time) { toDestroy.Remove(d); DestroyNow(d.Key); }
			foreach ((string scene, bool additive, AsyncOperation op) in toLoad.ToArray())
			{
				toLoad.RemoveAt(0);
				if (!additive)
				{
					foreach (GameObject g in Live().ToArray()) if (g.transform.parent == null && !g.keptOnLoad) DestroyNow(g);
					Application.loadedLevel = scene;
				}
				Load(scene);
				op.progress = 1;
			}
			Input.EndFrame();
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.go.activeInHierarchy; }

		/// <summary>Clears the scene, the time and the records, for a new run in the same process.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Live().ToArray()) if (g.transform.parent == null) DestroyNow(g);
			objects.Clear(); behaviours.Clear(); toAwake.Clear(); coroutines.Clear(); toDestroy.Clear(); toLoad.Clear(); later.Clear();
			Errors.Clear(); OpenedURLs.Clear(); JavaCalls.Clear();
			QuitRequested = false;
			SystemLanguage = SystemLanguage.English;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Time.time = 0;
			Input.Clear();
		}

		/// <summary>The mouse (and so the touch) position, in screen pixels.</summary>
		public static void MouseAt(Vector3 position) { Input.position = position; }

		public static void MouseDown() { Input.held = true; Input.down = true; }

		public static void MouseUp() { Input.held = false; Input.up = true; }

		public static void KeyDown(KeyCode key) { Input.keysDown.Add(key); }

		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }

		/// <summary>The components of the given type on active objects, in the order the objects were made.</summary>
		public static T[] Active<T>() where T : Component
		{
			return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToArray();
		}

		/// <summary>Where an object stands on the screen, through the camera that sees its layer.</summary>
		public static Vector3 ScreenPoint(GameObject go, Camera camera)
		{
			Vector3 p = go.transform.position - camera.transform.position;
			float unit = Screen.height / (2 * camera.orthographicSize);
			return new Vector3(p.x * unit + Screen.width / 2f, p.y * unit + Screen.height / 2f, 0);
		}

		/// <summary>The first live script of the named class, as the Java side finds its receiver.</summary>
		internal static MonoBehaviour Script(string className)
		{
			return behaviours.FirstOrDefault(b => !b.destroyed && b.GetType().Name == className);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!(original is GameObject) && !(original is Component))
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			loading++;
			GameObject root;
			try
			{
				root = CopyTree(source, null, map);
				foreach (KeyValuePair<object, object> pair in map.ToArray())
					if (pair.Value is Component c && !(c is Transform)) CopyFields(c, map);
			}
			finally { loading--; }
			root.name = source.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			AwakePending();
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			g.active = source.activeSelf;
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.rotation = source.transform.rotation;
			g.transform.localScale = source.transform.localScale;
			if (parent != null) { g.transform.parentTransform = parent; parent.children.Add(g.transform); }
			foreach (Component c in source.components.Skip(1).ToArray())
			{
				if (c.destroyed) continue;
				Component copy = (Component)c.ShallowCopy();
				if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				g.Attach(copy);
				map[c] = copy;
				Added(copy);
			}
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static readonly HashSet<Type> engineTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		static void CopyFields(object target, Dictionary<object, object> map)
		{
			// Clone copies every instance field down to the engine base types, private fields
			// included, and an IDictionary stays shared with the original. Unity's Instantiate
			// copies only serialized fields. A private field without SerializeField, or any
			// dictionary, therefore holds its default or initializer value in a Unity clone.
			for (Type t = target.GetType(); t != null && !engineTypes.Contains(t) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(target, Copy(f.GetValue(target), map));
		}

		/// <summary>References into the copied hierarchy point at the copies; lists and serializable data are copied.</summary>
		static object Copy(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (value is Object) return map.TryGetValue(value, out object mapped) ? mapped : value;
			if (value is Delegate) return null;
			if (map.TryGetValue(value, out object done)) return done;
			if (value is System.Array array)
			{
				System.Array copy = (System.Array)array.Clone();
				map[value] = copy;
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Copy(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().GetConstructor(Type.EmptyTypes) != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				map[value] = copy;
				foreach (object item in list) copy.Add(Copy(item, map));
				return copy;
			}
			if (value.GetType().IsSerializable && !(value is IDictionary))
			{
				object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
				map[value] = copy;
				CopyFields(copy, map);
				return copy;
			}
			return value;
		}
	}
}
