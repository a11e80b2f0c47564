/*
 * Holds the player's collected items as an ordered list of catalogue entries, loaded from the
 * current save profile by name and written back after each change once the screen is loaded. The
 * slot row shows every item left to right or, when items outnumber slots, a window that ends at
 * itemIDInLastSlot and wraps around the list, scrolled by two arrow buttons. addItem, removeItem
 * and the arrow handlers adjust itemIDInLastSlot, then call updateInventoryDisplay, which rebuilds
 * every slot from scratch. Update turns mouse releases on the arrows or the open panel into
 * actions.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// One displayed position: go supplies the world position for an item, and item is the instance
/// placed there, or null.
/// </summary>
[Serializable]
public class Slot
{
	public GameObject go;

	public Item item;
}

/// <summary>
/// Inventory slot with a tab shown when in use, a number label, and the list index it displays, -1
/// when unused.
/// </summary>
[Serializable]
public class iSlot : Slot
{
	public GameObject tab;

	public exSpriteFont label;

	public int itemInventoryID;
}

/// <summary>
/// Catalogue entry pairing a saved name with an item prefab; loadInventory matches on geName,
/// addItem and removeItem on item.
/// </summary>
[Serializable]
public class ItemsList
{
	public string geName;

	public Item item;
}

[Serializable]
public class Inventory : MonoBehaviour
{
	public Inventory()
	{
	}

	static Inventory()
	{
	}

	/// <summary>
	/// Sets Inventory.main and loads the saved list, then caches the rectangles that Update tests
	/// clicks against.
	/// </summary>
	public void Start()
	{
		Inventory.main = this;
		this.loadInventory();
		// Adding half the screen size shifts the button's world position into the space
		// Input.mousePosition is tested in; the size comes from the sprite.
		this.boundingRectButtonLeft.x = this.buttonLeft.transform.position.x + (float)(Screen.width / 2);
		this.boundingRectButtonLeft.y = this.buttonLeft.transform.position.y + (float)(Screen.height / 2);
		this.boundingRectButtonLeft.width = ((exSprite)this.buttonLeft.GetComponent(typeof(exSprite))).width;
		this.boundingRectButtonLeft.height = ((exSprite)this.buttonLeft.GetComponent(typeof(exSprite))).height;
		this.boundingRectButtonRight.x = this.buttonRight.transform.position.x + (float)(Screen.width / 2);
		this.boundingRectButtonRight.y = this.buttonRight.transform.position.y + (float)(Screen.height / 2);
		this.boundingRectButtonRight.width = ((exSprite)this.buttonRight.GetComponent(typeof(exSprite))).width;
		this.boundingRectButtonRight.height = ((exSprite)this.buttonRight.GetComponent(typeof(exSprite))).height;
		this.boundingRectBag = ((exPlane)((exSprite)GUIManager.main.Bag.GetComponent(typeof(exSprite)))).boundingRect;
		this.boundingRectInventory = ((exPlane)((exSprite)GUIManager.main.inventory.GetComponent(typeof(exSprite)))).boundingRect;
		// Only the panel rectangle's x is shifted; its y keeps the sprite's own value.
		this.boundingRectInventory.x = this.boundingRectInventory.x + (float)(Screen.width / 2);
	}

	public void loadInventory()
	{
		// Starts from an empty list, so with missing save data the inventory stays empty but the
		// display is still rebuilt.
		this.itemsInInventory = new UnityScript.Lang.Array();
		if (Save.data == null)
		{
			Debug.LogError("No Save data at GameScreen " + ScreenManager.currentScreenID);
		}
		else if (Save.data.profiles == null)
		{
			Debug.LogError("No Profile at GameScreen " + ScreenManager.currentScreenID);
		}
		else
		{
			// Each saved name takes the first catalogue entry with that name; names without an
			// entry are dropped.
			for (int i = 0; i < Save.data.profiles[Save.data.currentProfile].inventory.Length; i++)
			{
				for (int j = 0; j < this.itemsList.Length; j++)
				{
					if (Save.data.profiles[Save.data.currentProfile].inventory[i] == this.itemsList[j].geName)
					{
						this.itemsInInventory.Push(this.itemsList[j]);
						j = this.itemsList.Length;
					}
				}
			}
		}
		// Capping at the last slot shows the first items in order: with 8 items and 6 slots the
		// value is 5, so the slots hold items 0 to 5 from left to right.
		this.itemIDInLastSlot = this.itemsInInventory.length - 1;
		if (this.itemIDInLastSlot > this.slot.Length - 1)
		{
			this.itemIDInLastSlot = this.slot.Length - 1;
		}
		this.updateInventoryDisplay(false);
	}

	public void saveInventory()
	{
		// Replaces the profile's name array as a whole, keeping the list order.
		Save.data.profiles[Save.data.currentProfile].inventory = new string[this.itemsInInventory.length];
		for (int i = 0; i < this.itemsInInventory.length; i++)
		{
			Save.data.profiles[Save.data.currentProfile].inventory[i] = (this.itemsInInventory[i] as ItemsList).geName;
		}
	}

	/// <summary>
	/// Returns the first slot whose placed instance has this object name, or -1 when none does.
	/// </summary>
	public int getFragOrPlumeSlotID(string prefabName)
	{
		int result = -1;
		for (int i = 0; i < this.slot.Length; i++)
		{
			if (this.slot[i].item != null && this.slot[i].item.gameObject.name == prefabName)
			{
				result = i;
				break;
			}
		}
		return result;
	}

	public void Update()
	{
		// Nothing is handled before a screen exists or while its mode is None.
		if (!ScreenManager.currentScreen)
		{
			return;
		}
		if (ScreenManager.currentScreen.gameMode == GameMode.None)
		{
			return;
		}
		// Clicks reach the inventory in Exploration and Complete modes, and in any mode while the
		// profile's isLightUp is false.
		if (ScreenManager.currentScreen.gameMode == GameMode.Exploration || ScreenManager.currentScreen.gameMode == GameMode.Complete || !Save.data.profiles[Save.data.currentProfile].isLightUp)
		{
			if (Input.GetMouseButtonUp(0))
			{
				bool handled = false;
				// The handled flag makes one click trigger at most one action: left button, then
				// right, then dropping a held item.
				if (Inventory.buttonsActive && this.buttonLeft.activeSelf)
				{
					if (this.boundingRectButtonLeft.Contains(Input.mousePosition))
					{
						// Clearing the count keeps inventory clicks from adding to
						// InputDetection's lockout count.
						InputDetection.instance.ResetClickCount();
						this.moveInventoryToLeft();
						handled = true;
					}
				}
				if (!handled)
				{
					if (Inventory.buttonsActive && this.buttonRight.activeSelf)
					{
						if (this.boundingRectButtonRight.Contains(Input.mousePosition))
						{
							this.moveInventoryToRight();
							InputDetection.instance.ResetClickCount();
							handled = true;
						}
					}
				}
				if (!handled)
				{
					// A held item released inside the open panel's rectangle is sent back to the
					// inventory.
					if (Item.inHand)
					{
						if (GUIManager.main.inventory.activeSelf)
						{
							if (this.boundingRectInventory.Contains(Input.mousePosition))
							{
								Item.inHand.backToInventory();
								InputDetection.instance.ResetClickCount();
								handled = true;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends the catalogue entry whose prefab matches item.prefab and returns its new index: 3
	/// when three items were held. Returns -1 with an error log when the prefab is not catalogued.
	/// </summary>
	public int addItem(Item item)
	{
		int id = -1;
		for (int i = 0; i < this.itemsList.Length; i++)
		{
			if (item.prefab == this.itemsList[i].item)
			{
				id = this.itemsInInventory.length;
				this.itemsInInventory.Push(this.itemsList[i]);
				i = this.itemsList.Length;
			}
		}
		if (id == -1)
		{
			Debug.LogError("addItem. Item " + item.prefab.name + " is not in the items list of the Inventory. Check in the inspector!");
		}
		else
		{
			// Pointing the last slot at the new item keeps it visible even when the list overflows
			// the slots.
			this.itemIDInLastSlot = id;
		}
		// When the item did not come from a slot, its slot gets its tab and number but no
		// instance.
		this.updateInventoryDisplay(!item.inSlot);
		// Changes made before the screen has loaded stay in memory and are not written to the
		// profile.
		if (ScreenManager.currentScreenLoaded)
		{
			this.saveInventory();
		}
		return id;
	}

	/// <summary>
	/// Removes only the first entry with the same prefab; after a removal the view jumps back to
	/// the end of the list.
	/// </summary>
	public void removeItem(Item item)
	{
		bool removed = false;
		for (int i = 0; i < this.itemsInInventory.length; i++)
		{
			if (item.prefab == (this.itemsInInventory[i] as ItemsList).item)
			{
				this.itemsInInventory.RemoveAt(i);
				i = this.itemsInInventory.length;
				removed = true;
			}
		}
		if (!removed)
		{
			Debug.LogError("removeItem. Item " + item.gameObject.name + " is not in the items of the player's Inventory!");
		}
		else
		{
			// An emptied list gives -1 here, and the display then shows no items.
			this.itemIDInLastSlot = this.itemsInInventory.length - 1;
			this.updateInventoryDisplay(false);
		}
		if (ScreenManager.currentScreenLoaded)
		{
			this.saveInventory();
		}
	}

	public void moveToInventoryID(int id)
	{
	}

	public void moveInventoryToLeft()
	{
		// Scrolling wraps: left from 0 goes to the last item, and moveInventoryToRight goes from
		// the last item back to 0.
		this.itemIDInLastSlot--;
		if (this.itemIDInLastSlot < 0)
		{
			this.itemIDInLastSlot = this.itemsInInventory.length - 1;
		}
		this.updateInventoryDisplay(false);
	}

	public void moveInventoryToRight()
	{
		this.itemIDInLastSlot++;
		if (this.itemIDInLastSlot >= this.itemsInInventory.length)
		{
			this.itemIDInLastSlot = 0;
		}
		this.updateInventoryDisplay(false);
	}

	/// <summary>
	/// Every slot is cleared and every slot-placed instance under inventoryItems destroyed before
	/// new copies are made, so each refresh starts from fresh instances.
	/// </summary>
	public void updateInventoryDisplay(bool keepLastEmpty)
	{
		for (int slotID = 0; slotID < this.slot.Length; slotID++)
		{
			this.slot[slotID].item = null;
			this.slot[slotID].itemInventoryID = -1;
			this.slot[slotID].tab.SetActive(false);
			this.slot[slotID].label.text = string.Empty;
			this.slot[slotID].label.UpdateMesh(((MeshFilter)this.slot[slotID].label.gameObject.GetComponent(typeof(MeshFilter))).mesh);
		}
		Item[] array = GUIManager.main.inventoryItems.GetComponentsInChildren<Item>();
		foreach (Item item in array)
		{
			if (item.inSlot)
			{
				UnityEngine.Object.Destroy(item.gameObject);
			}
		}
		this.buttonLeft.SetActive(false);
		this.buttonRight.SetActive(false);
		if (this.itemsInInventory.length <= this.slot.Length)
		{
			for (int itemID = 0; itemID < this.itemsInInventory.length; itemID++)
			{
				// keepLastEmpty skips the instance for itemIDInLastSlot's slot, but that slot
				// still shows its tab and one-based number.
				if (!keepLastEmpty || itemID != this.itemIDInLastSlot)
				{
					this.slot[itemID].item = (UnityEngine.Object.Instantiate((this.itemsInInventory[itemID] as ItemsList).item) as Item);
					this.slot[itemID].item.gameObject.transform.parent = GUIManager.main.inventoryItems.gameObject.transform;
					this.slot[itemID].item.gameObject.transform.position = this.slot[itemID].go.transform.position;
					// Each copy records its prefab and a new GameElement named after the entry;
					// addItem and removeItem match items on the prefab.
					this.slot[itemID].item.prefab = (this.itemsInInventory[itemID] as ItemsList).item;
					this.slot[itemID].item.inSlot = true;
					this.slot[itemID].item.gameElement = new GameElement();
					this.slot[itemID].item.gameElement.geName = (this.itemsInInventory[itemID] as ItemsList).geName;
				}
				this.slot[itemID].itemInventoryID = itemID;
				this.slot[itemID].tab.SetActive(true);
				this.slot[itemID].label.text = (itemID + 1).ToString();
				this.slot[itemID].label.UpdateMesh(((MeshFilter)this.slot[itemID].label.gameObject.GetComponent(typeof(MeshFilter))).mesh);
			}
		}
		else
		{
			// Fills from the rightmost slot leftwards, stepping back through the list with
			// wrapping. With 8 items, 6 slots and itemIDInLastSlot 1, the slots hold items 4, 5,
			// 6, 7, 0, 1, labelled 5, 6, 7, 8, 1, 2.
			int itemID = this.itemIDInLastSlot;
			for (int slotID = this.slot.Length - 1; slotID >= 0; slotID--)
			{
				if (!keepLastEmpty || itemID != this.itemIDInLastSlot)
				{
					this.slot[slotID].item = (UnityEngine.Object.Instantiate((this.itemsInInventory[itemID] as ItemsList).item) as Item);
					this.slot[slotID].item.gameObject.transform.parent = GUIManager.main.inventoryItems.gameObject.transform;
					this.slot[slotID].item.gameObject.transform.position = this.slot[slotID].go.transform.position;
					this.slot[slotID].item.prefab = (this.itemsInInventory[itemID] as ItemsList).item;
					this.slot[slotID].item.inSlot = true;
					this.slot[slotID].item.gameElement = new GameElement();
					this.slot[slotID].item.gameElement.geName = (this.itemsInInventory[itemID] as ItemsList).geName;
				}
				this.slot[slotID].itemInventoryID = itemID;
				this.slot[slotID].tab.SetActive(true);
				this.slot[slotID].label.text = (itemID + 1).ToString();
				this.slot[slotID].label.UpdateMesh(((MeshFilter)this.slot[slotID].label.gameObject.GetComponent(typeof(MeshFilter))).mesh);
				itemID--;
				if (itemID < 0)
				{
					itemID = this.itemsInInventory.length - 1;
				}
			}
			this.buttonLeft.SetActive(true);
			this.buttonRight.SetActive(true);
			// Tutorial entry 6 is opened only while its index is still -1, so later refreshes
			// leave it alone.
			if (Save.data.profiles[Save.data.currentProfile].tutoIndex[6] == -1)
			{
				Save.data.profiles[Save.data.currentProfile].openTuto[6] = true;
				Save.data.profiles[Save.data.currentProfile].tutoIndex[6] = 63;
				Save.data.profiles[Save.data.currentProfile].isBigTuto[6] = true;
			}
			Inventory.buttonsActive = true;
		}
	}

	/// <summary>
	/// Returns the index of the first null entry; returns 0 both for an empty list and when no
	/// entry is null.
	/// </summary>
	public int getEmptyInventoryID()
	{
		int result = 0;
		for (int i = 0; i < this.itemsInInventory.length; i++)
		{
			if (this.itemsInInventory[i] == null)
			{
				result = i;
				i = this.itemsInInventory.length;
			}
		}
		return result;
	}

	/// <summary>
	/// Rightmost slot in use: count minus one while everything fits, -1 for an empty list,
	/// otherwise the last slot.
	/// </summary>
	public int getLastSlotID()
	{
		int result = -1;
		if (this.itemsInInventory.length <= this.slot.Length)
		{
			result = this.itemsInInventory.length - 1;
		}
		else
		{
			result = this.slot.Length - 1;
		}
		return result;
	}

	/// <summary>
	/// Scans slots left to right, stops at the first slot without an instance, and matches on the
	/// game object's name. With no match it falls back to the rightmost slot in use.
	/// </summary>
	public int getSlotID(Item item)
	{
		int slotID = -1;
		for (int i = 0; i < this.slot.Length; i++)
		{
			if (this.slot[i].item == null)
			{
				break;
			}
			if (this.slot[i].item.gameObject.name == item.gameObject.name)
			{
				slotID = i;
				i = this.slot.Length;
			}
		}
		if (slotID == -1)
		{
			if (this.itemsInInventory.length < this.slot.Length)
			{
				slotID = this.itemsInInventory.length - 1;
			}
			else
			{
				slotID = this.slot.Length - 1;
			}
		}
		return slotID;
	}

	public void Main()
	{
	}

	public GameObject buttonLeft;

	public GameObject buttonRight;

	public iSlot[] slot;

	/// <summary>
	/// Ordered entries the player holds; each slot label shows its entry's index plus one.
	/// </summary>
	public UnityScript.Lang.Array itemsInInventory;

	/// <summary>
	/// Catalogue of every item that can be stored, matched by name on load and by prefab on add and
	/// remove.
	/// </summary>
	public ItemsList[] itemsList;

	[NonSerialized]
	public static Inventory main;

	private Slot emptySlot;

	/// <summary>
	/// List index shown in the rightmost slot while the list overflows; it also picks the slot that
	/// keepLastEmpty leaves without an instance.
	/// </summary>
	private int itemIDInLastSlot;

	private Rect boundingRectButtonLeft;

	private Rect boundingRectButtonRight;

	private Rect boundingRectBag;

	private Rect boundingRectInventory;

	/// <summary>
	/// Gates arrow-button clicks in Update; set when the row overflows the slots.
	/// </summary>
	[NonSerialized]
	public static bool buttonsActive;
}
