// Small working replacement for ex2D v1: sprites, fonts and animations keep their state; nothing
// is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Play only stores the name; no frame of the clip is ever shown, unlike ex2D, whose Play steps the
/// clip on the sprite.
/// </summary>
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class exPlane : MonoBehaviour
{
	public float width = 1, height = 1;
	public Rect boundingRect { get { return new Rect(-width / 2, -height / 2, width, height); } }
	public void Commit() { }
}

public class exSprite : exPlane
{
	public Color color = Color.white;
	public exAtlas atlas;
	public int index;

	public void SetSprite(exAtlas atlas, int index, bool useTextureOffset) { this.atlas = atlas; this.index = index; }
}

public class exSpriteFont : exPlane
{
	public string text = "";
	public Color topColor = Color.white, botColor = Color.white;
	public void UpdateMesh(Mesh mesh) { }
}

public class exAtlas : ScriptableObject
{
	public List<string> spriteNames = new List<string>();
	public int GetIndexByName(string name) { return spriteNames.IndexOf(name); }
}

public class exSpriteAnimClip : ScriptableObject { }

public class exSpriteAnimState
{
	public exSpriteAnimClip clip;
}

public class exSpriteAnimation : MonoBehaviour
{
	public List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();
	public string playing;

	public exSpriteAnimState GetAnimation(string name)
	{
		exSpriteAnimClip clip = animations.Find(c => c.name == name);
		return clip == null ? null : new exSpriteAnimState { clip = clip };
	}

	public void Play(string name) { playing = name; }

	public void Stop() { playing = null; }
}
