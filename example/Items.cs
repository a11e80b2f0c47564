using System.Collections.Generic;
using UnityEngine;
using static Build;

/// <summary>
/// The items the player carries: prefabs made once, listed in the inventory's catalogue under the
/// name the profile saves.
/// </summary>
public static class Items
{
	static readonly Dictionary<string, Item> prefabs = new Dictionary<string, Item>();

	// Prefab name, then the name saved in the profile's inventory.
	static readonly string[,] catalogue =
	{
		{ "Key_MainGate_Item", "GATE_KEY" },
		{ "Fragment(H)_Wheelbarrow_Item", "INVENTORY_FRAG" },
		{ "Watering-PlumeBleue-GUI", "SPECIAL_BLUEFEATHER" },
		{ "marteau_Statue_Item", "TOOL_2" },
		{ "Key_Entrance_Item", "TOOL_1" },
		{ "Key_GardeningHouse_Item", "TOOL_3" },
		{ "Knife_GreenHouse_Item", "TOOL_4" },
		{ "Key_Mainroom_Item", "TOOL_5" },
		{ "Balai_Pond_Item", "TOOL_6" },
		{ "Planche_Pond_Item", "TOOL_7" },
		{ "Key_Trapdoor_Item", "TOOL_9" },
		{ "Key_Vestibule_Item", "TOOL_10" },
		{ "Corde_Well_Item", "TOOL_11" },
		{ "Seau_Well_Item", "TOOL_12" },
	};

	public static Item Get(string name)
	{
		Item item;
		if (prefabs.TryGetValue(name, out item))
			return item;
		GameObject go = Prefab(name, typeof(exSprite), typeof(Item));
		go.layer = LayerMask.NameToLayer("Item");
		Box(go, 60, 60);
		Go("Count", go, 20, -20, typeof(exSpriteFont)).GetComponent<exSpriteFont>().topColor = new Color(1, 1, 1, 0);
		return prefabs[name] = go.GetComponent<Item>();
	}

	public static ItemsList[] Catalogue()
	{
		ItemsList[] list = new ItemsList[catalogue.GetLength(0)];
		for (int i = 0; i < list.Length; i++)
			list[i] = new ItemsList { item = Get(catalogue[i, 0]), geName = catalogue[i, 1] };
		return list;
	}
}
