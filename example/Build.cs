/*
 * Builds scene objects for the example host. Go makes a GameObject with its components, and Add
 * returns the component GetComponent finds, or else adds one. The other helpers (Label, Button,
 * Box, Camera, Music, Prefab) are built from these two, so they can add to an object that already
 * has some of their components.
 */
using System;
using UnityEngine;

/// <summary>
/// Blank scene objects: a name, a place, the components the scripts look up.
/// </summary>
public static class Build
{
	public static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, params Type[] types)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		// Position is set after parenting, so x and y are relative to the parent, or world
		// coordinates when there is no parent.
		go.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type t in types)
			go.AddComponent(t);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return (T)(go.GetComponent(typeof(T)) ?? go.AddComponent(typeof(T)));
	}

	public static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	public static UILabel Label(string name, GameObject parent, float x = 0, float y = 0)
	{
		return Add<UILabel>(Go(name, parent, x, y));
	}

	/// <summary>A button: a collider of the given size, a sprite, and the scripts.</summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, params Type[] types)
	{
		GameObject go = Go(name, parent, x, y, types);
		Add<UISprite>(go).spriteName = "Profil_Bouton";
		Box(go, 160, 40);
		return go;
	}

	public static BoxCollider Box(GameObject go, float width, float height)
	{
		BoxCollider box = Add<BoxCollider>(go);
		box.size = new Vector3(width, height, 1);
		return box;
	}

	public static Camera Camera(string name, bool main)
	{
		GameObject go = Go(name);
		// Set after Go, which placed the object at z 0, so the camera sits 100 units back from
		// objects built at z 0.
		go.transform.position = new Vector3(0, 0, -100);
		if (main)
			go.tag = "MainCamera";
		return Add<Camera>(go);
	}

	/// <summary>A prefab: out of the scene, copied by Instantiate.</summary>
	public static GameObject Prefab(string name, params Type[] types)
	{
		return Host.Asset(Go(name, null, 0, 0, types));
	}

	public static AudioSource Music(string name, GameObject parent = null)
	{
		GameObject go = Go(name, parent, 0, 0, typeof(music));
		AudioSource source = Add<AudioSource>(go);
		// The music component's bn field is this source, and its voice list starts as an empty
		// array rather than null.
		go.GetComponent<music>().bn = source;
		go.GetComponent<music>().voice = new AudioSource[0];
		return source;
	}
}
