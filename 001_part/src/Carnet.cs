using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The journal of the game shell. A page taken in a screen is recorded as collected in the profile
/// (SetCarnetData); once the page has flown to the journal icon the journal opens on it (InitData),
/// and it closes on the next click, which gives the input back.
/// </summary>
public class Carnet : MonoBehaviour
{
	public static Carnet main;
	/// <summary>True while a page is on its way to the journal or the journal is open; input waits.</summary>
	public static bool existCarnet;
	/// <summary>The page being collected.</summary>
	public static string geName;
	/// <summary>Whether each page, by its name, has been collected by the current profile.</summary>
	public static Dictionary<string, bool> pageStatus = new Dictionary<string, bool>();

	public GameObject carnetFond;
	public UILabel pageLabel;
	/// <summary>True while the journal is open on a page.</summary>
	public bool goToCarnetFond;

	public virtual void Awake()
	{
		main = this;
		pageStatus.Clear();
		sProfile profile = Save.data.profiles[Save.data.currentProfile];
		for (int i = 0; i < profile.pageGeName.Length; i++)
			pageStatus[profile.pageGeName[i]] = profile.pageStatus[i];
	}

	public virtual void SetCarnetData()
	{
		pageStatus[geName] = true;
		sProfile profile = Save.data.profiles[Save.data.currentProfile];
		int i = System.Array.IndexOf(profile.pageGeName, geName);
		if (i >= 0)
			profile.pageStatus[i] = true;
		Save.SaveData();
	}

	public virtual void InitData()
	{
		pageLabel.text = Loca.NameCodetoText(geName);
		carnetFond.SetActive(true);
		goToCarnetFond = true;
	}

	public virtual void CloseCarnet()
	{
		carnetFond.SetActive(false);
		existCarnet = false;
		geName = null;
	}

	public virtual void Update()
	{
		if (goToCarnetFond && Input.GetMouseButtonUp(0))
		{
			CloseCarnet();
			goToCarnetFond = false;
		}
	}
}
