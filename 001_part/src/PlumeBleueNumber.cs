/*
 * Shows x followed by the current profile's getPlumeNum on an exSpriteFont that sits under an
 * Item. Start sets the text with fully opaque top and bottom colours only when the parent Item is
 * inSlot. Update then polls the static flags Item.plumeBleme and Item.plumeBleme_1, re-commits or
 * refreshes the text and clears the flag, so each raised flag is used up by the first instance
 * whose Update sees it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PlumeBleueNumber : MonoBehaviour
{

	public virtual void Start()
	{
		if (((Item)transform.parent.GetComponent(typeof(Item))).inSlot)
		{
			// Color is a struct, so the copy is edited and then assigned back.
			Color topColor = ((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).topColor;
			topColor.a = 1;
			((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).topColor = topColor;

			Color bottomColor = ((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).botColor;
			bottomColor.a = 1;
			((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).botColor = bottomColor;

			if (Item.plumeBleme_1)
			{
				((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).text = "x" + Save.data.profiles[Save.data.currentProfile].getPlumeNum;
				((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).Commit();
				Item.plumeBleme_1 = false;
			}
			else
			{
				((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).text = "x" + Save.data.profiles[Save.data.currentProfile].getPlumeNum;
				((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).Commit();
			}
		}
	}
	public virtual void Update()
	{
		if (Item.plumeBleme_1)
		{
			((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).Commit();
			Item.plumeBleme_1 = false;
		}
		if (Item.plumeBleme)
		{
			((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).text = "x" + Save.data.profiles[Save.data.currentProfile].getPlumeNum;
			((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).Commit();
			Item.plumeBleme = false;
		}
	}
}
