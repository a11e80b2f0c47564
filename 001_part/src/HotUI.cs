/*
 * Runs the status bar for the hot-list game. init empties every slot and refreshes the progress
 * label. When the current screen has a hotSlotSprite, init also rebuilds one marker sprite per
 * slot from it. Awake sets HotUI.main so other code can reach this instance.
 */
using System;
using UnityEngine;

[Serializable]
public class HotUI : MonoBehaviour
{
	public HotUI()
	{
	}

	public void Awake()
	{
		HotUI.main = this;
	}

	public void init()
	{
		for (int i = 0; i < this.slot.Length; i++)
		{
			this.slot[i].item = null;
			if (ScreenManager.currentScreen.hotSlotSprite)
			{
				// An earlier sprite is destroyed at once, so calling init again does not stack
				// copies on the same slot.
				if (this.slot[i].sprite)
				{
					UnityEngine.Object.DestroyImmediate(this.slot[i].sprite);
				}
				this.slot[i].sprite = (UnityEngine.Object.Instantiate(ScreenManager.currentScreen.hotSlotSprite, this.slot[i].go.transform.position, this.slot[i].go.transform.rotation) as GameObject);
				this.slot[i].sprite.transform.parent = gameObject.transform;
				Vector3 localPosition = this.slot[i].sprite.transform.localPosition;
				localPosition.z = -2f;
				this.slot[i].sprite.transform.localPosition = localPosition;
				if (ScreenManager.currentScreenID == ScreenID.Kidroom)
				{
					localPosition.x -= 3f;
					this.slot[i].sprite.transform.localPosition = localPosition;
				}
			}
		}
		this.updateHotLabel();
		GUIManager.destroyAllItems(gameObject);
	}

	/// <summary>
	/// Returns the first slot without an item. When every slot is filled, the result is also 0, the
	/// same as when slot 0 is free.
	/// </summary>
	public int getEmptySlotID()
	{
		int result = 0;
		for (int i = 0; i < this.slot.Length; i++)
		{
			if (!this.slot[i].item)
			{
				result = i;
				i = this.slot.Length;
			}
		}
		return result;
	}

	public void updateHotLabel()
	{
		// Shows the first hot element's localized name, then found over total; with 2 of 5 found
		// it ends in " : 2/5".
		this.label.text = Loca.NameCodetoText((GameScreen.hot[0] as GameElement).geName) + " : " + GameScreen.hotFound + "/" + GameScreen.hot.length;
		this.label.topColor = Color.white;
		this.label.botColor = Color.white;
		this.label.UpdateMesh(((MeshFilter)this.label.gameObject.GetComponent(typeof(MeshFilter))).mesh);
	}

	public void Main()
	{
	}

	public int totalItem;

	public int foundItem;

	[NonSerialized]
	public static HotUI main;

	public exSpriteFont label;

	public xSlot[] slot;
}
