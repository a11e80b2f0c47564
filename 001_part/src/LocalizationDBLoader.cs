using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The messages of one language, by id.
/// </summary>
public class LocalizationDB
{
	public string language;
	private Dictionary<int, string> messages = new Dictionary<int, string>();

	/// <summary>
	/// Reads the column of the language from the resource "Localization": one line per message, the
	/// id then one column per language, tab separated, with the language codes on the first line.
	/// An id the data lacks has an empty text.
	/// </summary>
	public LocalizationDB(string language)
	{
		this.language = language;
		TextAsset data = Resources.Load("Localization") as TextAsset;
		string[] lines = data.text.Replace("\r", "").Split('\n');
		int column = System.Array.IndexOf(lines[0].Split('\t'), language);
		if (column < 1)
			column = System.Array.IndexOf(lines[0].Split('\t'), "en");
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Split('\t');
			if (cells.Length > column)
				messages[int.Parse(cells[0])] = cells[column].Replace("\\n", "\n");
		}
	}

	public string GetMessage(int id)
	{
		string text;
		return messages.TryGetValue(id, out text) ? text : "";
	}
}

/// <summary>
/// Loads the messages of the language in use: the code PlayerPrefs "lan" holds, or the saved
/// language where "lan" is not written yet.
/// </summary>
public class LocalizationDBLoader : MonoBehaviour
{
	public LocalizationDB db;

	public void Awake()
	{
		LocCtrl.i = this;
	}

	public void LoadDB()
	{
		string lan = PlayerPrefs.GetString("lan");
		if (string.IsNullOrEmpty(lan))
			lan = Save.data.lan;
		if (db == null || db.language != lan)
			db = new LocalizationDB(lan);
	}
}
