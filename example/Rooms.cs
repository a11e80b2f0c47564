using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using static Build;

/// <summary>
/// The screens, each loaded additively into the shell, built from their classes' fields: elements
/// named as the scripts find them, nav boxes to the screens their names give, the hot and
/// hidden-object lists, and the puzzles' items and scripted states.
/// </summary>
public static class Rooms
{
	// Screens with a hot phase and with a hidden-object phase; the hidden objects' key prefix.
	static readonly Dictionary<ScreenID, string> hiddenKeys = new Dictionary<ScreenID, string>
	{
		{ ScreenID.Attic, "ATTHIDDEN_" }, { ScreenID.Boothstand, "IKHIDDEN_" }, { ScreenID.Bottom, "BPONDHIDDEN_" },
		{ ScreenID.Cellar, "CAVEHIDDEN_" }, { ScreenID.Dresser, "DRHIDDEN_" }, { ScreenID.ElectricMeter, "EMHIDDEN_" },
		{ ScreenID.Entrance, "ITHIDDEN_" }, { ScreenID.Flowers, "FPHIDDEN_" }, { ScreenID.Garden, "KGHIDDEN_" },
		{ ScreenID.GardeningHouse, "SHEDHIDDEN_" }, { ScreenID.GlassRoof, "IGHIDDEN_" }, { ScreenID.GreenHouse, "OGHIDDEN_" },
		{ ScreenID.InsideHut, "ISHEDHIDDEN_" }, { ScreenID.Kidroom, "NURSEHIDDEN_" }, { ScreenID.Kitchen, "KITCHHIDDEN_" },
		{ ScreenID.Library, "BOOKHIDDEN_" }, { ScreenID.Livingroom, "BUFFHIDDEN_" }, { ScreenID.Mainroom, "BEDHIDDEN_" },
		{ ScreenID.Patio, "TERHIDDEN_" }, { ScreenID.Pavilion, "OKHIDDEN_" }, { ScreenID.Playground, "PGHIDDEN_" },
		{ ScreenID.Pond, "PONDHIDDEN_" }, { ScreenID.Sandbox, "SBHIDDEN_" }, { ScreenID.Sink, "SINKHIDDEN_" },
		{ ScreenID.Stairs, "STAIRHIDDEN_" }, { ScreenID.Statue, "SFHIDDEN_" }, { ScreenID.SwimmingPool, "SPHIDDEN_" },
		{ ScreenID.Swing, "SWGHIDDEN_" }, { ScreenID.Table, "GTHIDDEN_" }, { ScreenID.Trapdoor, "TDHIDDEN_" },
		{ ScreenID.Vestibule, "VESTHIDDEN_" }, { ScreenID.Wardrobe, "CSHIDDEN_" }, { ScreenID.Watering, "WSHIDDEN_" },
		{ ScreenID.Well, "WELLHIDDEN_" }, { ScreenID.Wheelbarrow, "WHHIDDEN_" }, { ScreenID.Workbench, "WBHIDDEN_" },
	};

	// The journal page of each screen that has one.
	public static readonly Dictionary<ScreenID, string> pages = new Dictionary<ScreenID, string>
	{
		{ ScreenID.MainGate, "GTDIARY_1" }, { ScreenID.Cellar, "WSDIARY_1" }, { ScreenID.Dresser, "DRDIARY_1" },
		{ ScreenID.GlassRoof, "IGDIARY_1" }, { ScreenID.InsideHut, "ISHEDDIARY_1" }, { ScreenID.Kidroom, "NURSEDIARY_1" },
		{ ScreenID.Sink, "SINKDIARY_1" }, { ScreenID.Wardrobe, "CSDIARY_1" }, { ScreenID.Entrance, "ITDIARY_1" },
		{ ScreenID.Flowers, "FPDIARY_1" }, { ScreenID.Livingroom, "BOOKDIARY_1" }, { ScreenID.Mainroom, "BEDDIARY_1" },
		{ ScreenID.Pavilion, "OKDIARY_1" }, { ScreenID.Pond, "PONDDIARY_1" }, { ScreenID.Vestibule, "VESTDIARY_1" },
	};

	// Object names the scripts look up by path, where they differ from the field name.
	static readonly Dictionary<string, string> names = new Dictionary<string, string>
	{
		{ "MainGate.mailBox", "MailBox" }, { "MainGate.gateLock", "GateLock" }, { "MainGate.key", "Key" },
		{ "Library.tv", "Library-tv" }, { "Workbench.Secateur", "Workbench-Secateur" }, { "Wardrobe.page", "Wardrobe-Page" },
		{ "Pavilion.page", "Pavilion_page" }, { "Mainroom.feuille", "Mainroom-feuille" }, { "Mainroom.TiroirFerme", "Mainroom-TiroirFerme" },
		{ "Livingroom.page", "Livingroom-page" }, { "Livingroom.HorlogeF", "Livingroom-Horloge" }, { "Kidroom.page", "Kidroom-journal" },
		{ "InsideHut.page", "InsideHut-Page" }, { "Glassroof.page", "Glassroof-Page" }, { "GardeningHouse.porte_Cabane", "GardeningHouse-Porte Cabane" },
		{ "Flowers.Roseaux", "Flowers-Roseaux" }, { "Flowers.page", "Flowers-Page" }, { "Entrance.porte", "Entrance-porte" },
		{ "Entrance.page", "Entrance-page" }, { "ElectricMeter.computerON", "ElectricMeter-interrupteur" },
		{ "Attic.Gants", "Attic-Gants" }, { "Attic.puzzleParticale", "PuzzlePar" }, { "Cellar.bouteille", "Cellar-bouteille" },
		{ "Cellar.bouteillecasse", "Cellar-bouteillecasse" },
	};

	const string Fragment = "Fragment(H)_Wheelbarrow_Item", Feather = "Watering-PlumeBleue-GUI";

	// The item an element takes (its first state's itemRequired).
	static readonly Dictionary<string, string> requires = new Dictionary<string, string>
	{
		{ "MainGate.gateLock", "Key_MainGate_Item" }, { "Entrance.porte", "Key_Entrance_Item" },
		{ "GardeningHouse.porte_Cabane", "Key_GardeningHouse_Item" }, { "GreenHouse.corde", "Knife_GreenHouse_Item" },
		{ "Mainroom.TiroirFerme", "Key_Mainroom_Item" }, { "Pond.Pond_feuilles", "Balai_Pond_Item" },
		{ "Pond.Pond_ponton", "Planche_Pond_Item" }, { "Trapdoor.Trappe", "Key_Trapdoor_Item" },
		{ "Vestibule.porteF", "Key_Vestibule_Item" }, { "Well.Well_Corde", "Corde_Well_Item" }, { "Well.Well_Seau", "Seau_Well_Item" },
		{ "Puzzle.Table", Fragment }, { "Puzzle.plumeDroite", Feather }, { "Puzzle.plumeGauche", Feather },
	};

	// The item an element gives when it is taken.
	static readonly Dictionary<string, string> gives = new Dictionary<string, string>
	{
		{ "MainGate.key", "Key_MainGate_Item" }, { "Flowers.fragment", Fragment }, { "Livingroom.Fragment8", Fragment },
		{ "Well.Well_Fragment", Fragment }, { "Library.tv", Feather }, { "Watering.Watering_PlumeBleue", Feather },
	};

	// What finding a screen's hidden objects gives; the screens not listed give a fragment.
	static readonly Dictionary<ScreenID, string> rewards = new Dictionary<ScreenID, string>
	{
		{ ScreenID.Garden, "Key_Entrance_Item" }, { ScreenID.Playground, "Key_GardeningHouse_Item" },
		{ ScreenID.Pavilion, "Knife_GreenHouse_Item" }, { ScreenID.Kidroom, "Key_Mainroom_Item" },
		{ ScreenID.Patio, "Balai_Pond_Item" }, { ScreenID.Wheelbarrow, "Planche_Pond_Item" },
		{ ScreenID.Workbench, "Key_Trapdoor_Item" }, { ScreenID.Kitchen, "Key_Vestibule_Item" },
		{ ScreenID.GreenHouse, "Corde_Well_Item" }, { ScreenID.Sandbox, "Seau_Well_Item" }, { ScreenID.Bottom, "marteau_Statue_Item" },
	};

	// What an element that takes an item or a tool says: its description, then its success, as
	// "describe/success" keys; the wrong-item texts are the same everywhere.
	static readonly Dictionary<string, string> texts = new Dictionary<string, string>
	{
		{ "Cellar.bouteille", "/CAVEDIALOGUE_1" }, { "Cellar.bouteillecasse", "/CAVEDIALOGUE_2" },
		{ "Entrance.porte", "ITINTERACTIVE_1/ITDIALOGUE_1,ITDIALOGUE_2" }, { "Flowers.Roseaux", "FPINTERACTIVE_1/FPDIALOGUE_1,FPDIALOGUE_2" },
		{ "GardeningHouse.porte_Cabane", "SHEDINTERACTIVE_1/SHEDDIALOGUE_1,SHEDDIALOGUE_2" }, { "GreenHouse.corde", "OGINTERACTIVE_1/OGDIALOGUE_1,OGDIALOGUE_2" },
		{ "Library.tv", "BOOKINTERACTIVE_1/BOOKDIALOG_1,BOOKDIALOG_2" }, { "Livingroom.HorlogeF", "/" },
		{ "Mainroom.TiroirFerme", "BEDINTERACTIVE_1/BEDDIALOGUE_1,BEDDIALOGUE_2" }, { "Pavilion.Pavilion_lierre", "OKINTERACTIVE_1,OKINTERACTIVE_2/OKDIALOGUE_1,OKDIALOGUE_2" },
		{ "Pond.Pond_feuilles", "PONDINTERACTIVE_1/PONDDIALOGUE_1" }, { "Pond.Pond_Roseaux", "PONDINTERACTIVE_2/PONDDIALOGUE_2" },
		{ "Pond.Pond_ponton", "PONDINTERACTIVE_3/PONDDIALOGUE_3" }, { "Puzzle.Table", "/" }, { "Puzzle.plumeDroite", "/" }, { "Puzzle.plumeGauche", "/" },
		{ "Trapdoor.Trappe", "TRAP_LOCK_0,TRAP_LOCK_1,TRAP_LOCK_2/TRAP_LOCK_3" }, { "Vestibule.porteF", "VESTINTERACTIVE_1/VESTDIALOGUE_1,VESTDIALOGUE_2,VESTDIALOGUE_3" },
		{ "Well.Well_Corde", "WELLINTERACTIVE_1/WELLDIALOGUE_1" }, { "Well.Well_Seau", "WELLINTERACTIVE_1/WELLDIALOGUE_2" },
		{ "Workbench.Secateur", "WBINTERACTIVE_1/WBDIALOGUE_1,WBDIALOGUE_2" },
	};

	// Elements that do not start Idle.
	static readonly Dictionary<string, GameElementStateID> initial = new Dictionary<string, GameElementStateID>
	{
		{ "MainGate.mailBox", GameElementStateID.CanTake }, { "Watering.Watering_PlumeBleue", GameElementStateID.Empty },
	};

	// What is not there until an item or a tool brings it: the pond's page, the well's bucket, the
	// broken bottle (the hammer) and the empty one (the page).
	static readonly string[] unseen = { "Pond.page", "Well.Well_Seau", "Cellar.bouteillecasse", "Cellar.bouteillevide" };

	// Where an item is laid, its sprite starts transparent: the bridge, the rope and the bucket.
	static readonly string[] unlaid = { "Pond.Pond_ponton_Sprite", "Well.Well_Corde", "Well.Well_Seau" };

	// Objects that fly away as items: the pages to the journal, the tools to the bag.
	static readonly string[] flying = { "goPage", "goPage_2", "tool" };

	static readonly Dictionary<ScreenID, string> othersNames = new Dictionary<ScreenID, string>
	{
		{ ScreenID.MainGate, "Others" }, { ScreenID.Library, "library_Others" }, { ScreenID.Well, "Well_Others" },
		{ ScreenID.Pavilion, "Pavilion_Others" }, { ScreenID.GreenHouse, "Greenhouse-Others" }, { ScreenID.GlassRoof, "Glassroof_Others" },
		{ ScreenID.MainMap, "MainMap_Others" },
	};

	public static void Load(ScreenID id)
	{
		Type type = Type.GetType(id + ", Game");
		if (type == null || !typeof(GameScreen).IsAssignableFrom(type))
			type = id == ScreenID.GlassRoof ? typeof(Glassroof) : typeof(HiddenObjectsScreen);
		ScreenID target;
		Camera("Main Camera", true);
		GameObject root = Go(id == ScreenID.MainGate ? "MainGate_Screen" : id == ScreenID.Puzzle ? "Puzzle-screen" : id + "_Screen");
		GameScreen screen = (GameScreen)root.AddComponent(type);
		Add<AudioSource>(root);
		screen.background = Go("Background", root);
		Add<Girl>(Go("Girl", root, 0, 0, typeof(AudioSource))).girlPrefab = Shell.GirlPrefab();
		screen.navigationNode = Go("Navigation", root);
		string others;
		screen.othersNode = Go(othersNames.TryGetValue(id, out others) ? others : id + "-Others", root);
		string hidden;
		screen.gameMode = GameMode.Exploration;
		if (hiddenKeys.TryGetValue(id, out hidden))
		{
			bool hot = type.GetField("PlayHotSound") != null;
			bool ho = type.GetField("PlayHocSound") != null || type == typeof(HiddenObjectsScreen);
			if (ho)
			{
				screen.HiddenObjectsNode = Go(id + "-HiddenObjects", root);
				for (int i = 0; i < 4; i++)
					Found(Element("Hidden" + (i + 1), screen.HiddenObjectsNode, -600 + 400 * i, 0, hidden + (i % 3 + 1)));
				screen.gameMode = GameMode.HiddenObjects;
				string reward;
				screen.itemObtainedOnCompleteHO = Items.Get(rewards.TryGetValue(id, out reward) ? reward : Fragment);
			}
			if (hot)
			{
				screen.HotNode = Go(id + "-Hot", root);
				for (int i = 0; i < 3; i++)
					Found(Element("Hot" + (i + 1), screen.HotNode, -600 + 400 * i, -300, hidden + "THEME"));
				screen.gameMode = GameMode.Hot;
			}
		}
		if (id == ScreenID.MainMap)
			screen.gameMode = GameMode.Map;
		int placed = 0, navs = 0;
		for (Type t = type; t != typeof(GameScreen); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				string name;
				if (!names.TryGetValue(type.Name + "." + f.Name, out name))
					name = f.Name.Trim();
				if (f.FieldType == typeof(GameElement))
				{
					if (Target(f.Name, id == ScreenID.MainMap, out target))
						f.SetValue(screen, Nav(screen, target, navs++));
					else
						f.SetValue(screen, Element(name, screen.othersNode, -800 + 300 * (placed % 6), 300 - 250 * (placed++ / 6), null));
				}
				else if (f.FieldType == typeof(GameObject))
				{
					GameObject go = Go(name, screen.othersNode, 0, 0, typeof(exSprite));
					if (Array.IndexOf(flying, f.Name) >= 0)
						Inactive(Add<Item>(go).gameObject);
					f.SetValue(screen, go);
				}
				else if (f.FieldType == typeof(exSprite))
					f.SetValue(screen, Go(name, screen.othersNode, 0, 0, typeof(exSprite)).GetComponent<exSprite>());
				else if (f.FieldType == typeof(AudioClip))
					f.SetValue(screen, new AudioClip { name = f.Name });
			}
		// A screen with no class of its own leads back to each screen that has a way to it.
		if (type == typeof(HiddenObjectsScreen))
			foreach (Type t in type.Assembly.GetTypes())
				if (t.IsSubclassOf(typeof(GameScreen)) && t.GetFields().Any(f => f.FieldType == typeof(GameElement) && Target(f.Name, false, out target) && target == id))
					Nav(screen, (ScreenID)Enum.Parse(typeof(ScreenID), t.Name, true), navs++);
		foreach (FieldInfo f in type.GetFields())
		{
			string key = type.Name + "." + f.Name, item;
			GameElement ge = f.GetValue(screen) as GameElement;
			if (requires.TryGetValue(key, out item))
				ge.state[0].itemRequired = Items.Get(item);
			if (gives.TryGetValue(key, out item))
				ge.state[(int)GameElementStateID.Taken].itemObtained = Items.Get(item);
			GameElementStateID state;
			if (initial.TryGetValue(key, out state))
				ge.CurrentState = state;
			if ((f.Name == "page" || f.Name == "feuille") && pages.ContainsKey(id))
				ge.geName = pages[id];
			if (texts.TryGetValue(key, out item))
			{
				string[] blocks = item.Split('/');
				ge.state[0].topTextOnSelect = Block(blocks[0]).Concat(Block(blocks[1])).Concat(new[] { "BADOBJECT_1", "BADOBJECT_2", "BADOBJECT_3", "BADOBJECT_4" }).ToArray();
			}
			Component part = f.GetValue(screen) as Component;
			if (unlaid.Contains(key))
			{
				exSprite sprite = part.GetComponent<exSprite>();
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
			}
			if (unseen.Contains(key))
				Inactive(part.gameObject);
		}
		if (id == ScreenID.MainGate)
			MainGate((MainGate)screen);
		if (id == ScreenID.Attic)
			((Attic)screen).nav_Puzzle.transform.position += new Vector3(0, 0, 10);
		if (id == ScreenID.Vestibule)
			Vestibule((Vestibule)screen);
		if (id == ScreenID.Puzzle)
			Puzzle((Puzzle)screen);
	}

	/// <summary>A nav box to the target screen, the n-th of its screen.</summary>
	static GameElement Nav(GameScreen screen, ScreenID target, int n)
	{
		GameElement nav = Element("NavBox_" + target, screen.navigationNode, -800 + 400 * (n % 5), 600 - 200 * (n / 5), null, true);
		Add<GameNavigation>(nav.gameObject).targetScreen = target;
		return nav;
	}

	/// <summary>One block of four lines of an element's texts, the unused lines empty.</summary>
	static IEnumerable<string> Block(string keys)
	{
		return keys.Split(',').Concat(new[] { "", "", "" }).Take(4);
	}

	/// <summary>
	/// The hall in the dark shows only its darkness and the way out: what it hides are the
	/// screen's own lists, others and nav boxes.
	/// </summary>
	static void Vestibule(Vestibule hall)
	{
		hall.ThisHotNode = hall.HotNode;
		hall.ThisHocNode = hall.HiddenObjectsNode;
		hall.ThisothersNode = hall.othersNode;
		hall.Thisnavigation_Entrance = hall.NavBox_Entrance.gameObject;
		hall.Thisnavigation_Kitchen = hall.NavBox_Kitchen.gameObject;
		hall.Thisnavigation_Livingroom = hall.NavBox_Livingroom.gameObject;
		hall.Thisnavigation_Stairs = hall.NavBox_Stairs.gameObject;
		hall.lights.transform.parent = hall.transform;
		hall.Black_Sprite.transform.parent = hall.transform;
	}

	/// <summary>A nav box's target: the screen its field is named after (the map's fields are all nav boxes).</summary>
	static bool Target(string field, bool map, out ScreenID target)
	{
		target = ScreenID.MainMap;
		if (!map && !field.StartsWith("nav", StringComparison.OrdinalIgnoreCase))
			return false;
		string name = field.Replace("navBox", "").Replace("NavBox", "").Replace("nav", "").Replace("_", "");
		foreach (ScreenID id in Enum.GetValues(typeof(ScreenID)))
			if (string.Equals(id.ToString(), name, StringComparison.OrdinalIgnoreCase))
			{
				target = id;
				return true;
			}
		return false;
	}

	/// <summary>
	/// An element with its twelve states, one a GameElementStateID, touched through its mask (a nav
	/// box through its own box).
	/// </summary>
	public static GameElement Element(string name, GameObject parent, float x, float y, string geName, bool nav = false)
	{
		GameObject go = Go(name, parent, x, y, typeof(AudioSource), typeof(GameElement));
		if (nav)
			Box(go, 120, 120);
		else
		{
			GameObject mask = Go("Mask", go, 0, 0, typeof(MeshRenderer));
			mask.tag = "Mask";
			mask.GetComponent<MeshRenderer>().material.mainTexture = new Texture2D { name = name + "Mask" };
			Box(mask, 120, 120);
		}
		GameElement ge = go.GetComponent<GameElement>();
		ge.geName = geName ?? name;
		ge.state = new GameElementState[12];
		for (int i = 0; i < ge.state.Length; i++)
			ge.state[i] = new GameElementState { sprite = new SpriteDef(), topTextOnSelect = new string[0] };
		return ge;
	}

	/// <summary>A found object flies to its list as an item.</summary>
	static void Found(GameElement ge)
	{
		ge.state[(int)GameElementStateID.Found].itemObtained = Items.Get(ge.name + "_Item");
	}

	static void Scripted(GameElement ge, GameElementStateID state, string function)
	{
		ge.state[(int)state].scriptOnChange = "GEBehaviour";
		ge.state[(int)state].functionOnStartScript = function;
	}

	/// <summary>
	/// The jigsaw: four fragments in a square, each next to two others; once they are all put
	/// together the closing movie plays.
	/// </summary>
	static void Puzzle(Puzzle puzzle)
	{
		PuzzleFragment jigsaw = Add<PuzzleFragment>(Inactive(puzzle.puzzleFragment));
		jigsaw.puzzleOverall = puzzle.puzzleOverall;
		jigsaw.puzzlePlume = new[] { puzzle.puzzlePlumeDroite, puzzle.puzzlePlumeGauche };
		jigsaw.Movie = Inactive(Go("Movie", puzzle.gameObject, 0, 0, typeof(MemoriesExtro)));
		jigsaw.fragments = new global::Fragment[4];
		for (int i = 0; i < 4; i++)
			jigsaw.fragments[i] = new global::Fragment
			{
				obj = Go("Fragment" + i, puzzle.puzzleFragment, 100 * (i % 2), -100 * (i / 2)),
				mask = new Texture2D { width = 100, height = 100 },
				adjacentFragments = new[] { new AdjacentFragment { index = i ^ 1 }, new AdjacentFragment { index = i ^ 2 } },
			};
	}

	/// <summary>The mailbox holds the page; taking the page frees the key; the key opens the gate.</summary>
	static void MainGate(MainGate gate)
	{
		foreach (GameElement tip in new[] { gate.tips_MailBox, gate.tips_Lock, gate.tips_Key })
			UnityEngine.Object.DestroyImmediate(tip.gameObject);
		gate.tips_MailBox = gate.mailBox;
		gate.tips_Lock = gate.gateLock;
		gate.tips_Key = gate.key;
		Scripted(gate.page, GameElementStateID.Taken, "activate_MainGate_Key");
		gate.key.state[(int)GameElementStateID.Taken].render = false;
		gate.gateLock.state[0].topTextOnSelect = new[] { "LOCK_0", "LOCK_1", "LOCK_2", "" };
		Scripted(gate.gateLock, GameElementStateID.Open, "openMainGate");
	}
}
