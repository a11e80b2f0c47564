using UnityEngine;

/// <summary>
/// Holds the game's one message loader: the one a scene holds while it exists, else one kept
/// across scenes.
/// </summary>
public static class LocCtrl
{
	private static LocalizationDBLoader loader;

	public static LocalizationDBLoader i
	{
		get
		{
			if (!loader)
			{
				GameObject go = new GameObject("LocCtrl");
				Object.DontDestroyOnLoad(go);
				loader = (LocalizationDBLoader)go.AddComponent(typeof(LocalizationDBLoader));
			}
			return loader;
		}
		set
		{
			if (loader && loader != value)
				Object.Destroy(loader.gameObject);
			loader = value;
		}
	}
}
