// Stand-in for the Unity 4.x engine: renderers, colliders, cameras, audio and animation keep
// their state; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Texture mainTexture { get; set; }
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(0, 0); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
	}

	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; } = new Mesh();
	}

	public class Texture : Object
	{
		public int width { get; set; } = 1;
		public int height { get; set; } = 1;
	}

	/// <summary>Missing art: a blank, opaque texture.</summary>
	public class Texture2D : Texture
	{
		/// <summary>
		/// Every pixel reads as white here, whatever the texture holds, while Unity returns the
		/// stored pixel.
		/// </summary>
		public Color GetPixel(int x, int y) { return Color.white; }
	}

	/// <summary>A box of size around the object's position (plus center), scaled with it.</summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Size and center sit on every Collider here, but in Unity only BoxCollider has them.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
	}

	public class BoxCollider : Collider { }

	/// <summary>Orthographic: orthographicSize is half the screen height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 384;
		public Color backgroundColor { get; set; }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.Live())
					if (g.activeInHierarchy && g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 p = transform.position;
			// Here the camera's rotation is ignored and every camera counts as orthographic, while
			// Unity uses the camera's transform and projection.
			return new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0));
			// The ray always points along +z here, while Unity's ray points where the camera
			// looks.
			return new Ray(origin, Vector3.forward);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public AudioClip clip { get; set; }
		/// <summary>The clips started, as the speaker would have played them.</summary>
		public readonly List<AudioClip> Played = new List<AudioClip>();
		public void Play() { Played.Add(clip); }
		public void PlayOneShot(AudioClip clip) { Played.Add(clip); }
	}

	/// <summary>Plays for length seconds (0 for a blank animation).</summary>
	public class Animation : Behaviour
	{
		public float length;
		float end = -1;
		public bool isPlaying { get { return Time.time < end; } }
		public bool Play() { end = Time.time + length; return length > 0; }
	}

	public class ParticleSystem : Component
	{
		public float startSize { get; set; }
	}

	public class GUIStyle { }

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		readonly Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		/// <summary>Straight lines between the keys.</summary>
		internal float Evaluate(float time)
		{
			if (keys.Length == 0) return time;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
				{
					float span = keys[i].time - keys[i - 1].time;
					// This blend is linear, but Unity's curve follows each key's tangents, so
					// values between keys can differ.
					return span <= 0 ? keys[i].value : Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / span);
				}
			return keys[keys.Length - 1].value;
		}
	}
}
