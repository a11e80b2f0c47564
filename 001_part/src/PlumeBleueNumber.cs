using UnityEngine;
using System;

[System.Serializable]
public class PlumeBleueNumber : MonoBehaviour
{

	public virtual void Start()
	{
		// Only an item in a slot shows the count. Both gradient alphas become opaque, and the text
		// reads like "x3".
		if (((Item)transform.parent.GetComponent(typeof(Item))).inSlot)
		{
			float T_NEW_top_alpha = 1;
			// Color is a struct, so the copy is changed and then assigned back.
			Color tempcol_top = ((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).topColor;
			tempcol_top.a = T_NEW_top_alpha;
			((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).topColor = tempcol_top;

			float T_NEW_bottom_alpha = 1;
			Color tempcol_bottom = ((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).botColor;
			tempcol_bottom.a = T_NEW_bottom_alpha;
			((exSpriteFont)gameObject.GetComponent(typeof(exSpriteFont))).botColor = tempcol_bottom;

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
		// These flags are static on Item and cleared here, so the first instance to update
		// consumes them.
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
