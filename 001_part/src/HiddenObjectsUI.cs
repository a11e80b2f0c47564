/*
 * Fills the hidden-object list cells from GameScreen.hiddenObjects. init clears every cell, then
 * puts each element into the first empty cell, or into the cell whose first element has the same
 * geName, setting the element's slotID. Duplicates raise the count and show " xN"; for example
 * "key", "key", "coin" gives cell 0 "<key text> x2" and cell 1 "<coin text>". If no cell is free,
 * the element keeps its old slotID. Labels go through Loca.NameCodetoText, and UpdateMesh must
 * follow each text change.
 */
using System;
using UnityEngine;

[Serializable]
public class HiddenObjectsUI : MonoBehaviour
{
	public Cell[] cells;

	[NonSerialized]
	public static HiddenObjectsUI main;

	public HiddenObjectsUI()
	{
	}

	public virtual void Awake()
	{
		main = this;
	}

	public virtual void init()
	{
		for (int i = 0; i < cells.Length; i++)
		{
			cells[i].label.text = string.Empty;
			cells[i].label.topColor = Color.white;
			cells[i].label.botColor = Color.white;
			cells[i].label.UpdateMesh(((MeshFilter)cells[i].label.gameObject.GetComponent(typeof(MeshFilter))).mesh);
			cells[i].stroke.gameObject.SetActive(false);
			cells[i].firstGameElement = null;
			cells[i].count = 0;
		}
		for (int j = 0; j < GameScreen.hiddenObjects.length; j++)
		{
			GameElement gameElement = GameScreen.hiddenObjects[j] as GameElement;
			bool placed = false;
			for (int k = 0; k < cells.Length && !placed; k++)
			{
				if (string.IsNullOrEmpty(cells[k].label.text))
				{
					gameElement.slotID = k;
					cells[k].firstGameElement = gameElement;
					cells[k].label.text = Loca.NameCodetoText(gameElement.geName);
					cells[k].label.UpdateMesh(((MeshFilter)cells[k].label.gameObject.GetComponent(typeof(MeshFilter))).mesh);
					cells[k].count = 1;
					placed = true;
					continue;
				}
				if (cells[k].firstGameElement.geName != gameElement.geName)
				{
					continue;
				}
				gameElement.slotID = k;
				cells[k].count++;
				cells[k].label.text = Loca.NameCodetoText(gameElement.geName) + " x" + cells[k].count;
				cells[k].label.UpdateMesh(((MeshFilter)cells[k].label.gameObject.GetComponent(typeof(MeshFilter))).mesh);
				placed = true;
			}
		}
		GUIManager.destroyAllItems(gameObject);
	}

	public virtual void Main()
	{
	}
}
