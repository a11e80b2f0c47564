/*
 * Builds the whole MainScreen shell in code: MainScreen makes the GUI root and its camera, then
 * the loading overlay, the GUIManager with its music, particles, UI panels, inventory,
 * hidden-object and hot lists, then the bag, the hint dog, the HUD tools, the journal, input
 * handling, eight tutorial bubbles and the menu popup. Each step fills the component fields that
 * later scripts read, so those scripts find their objects without scene data. ReturnButton,
 * Tutorial and Bubble build repeated pieces for MainScreen. GirlPrefab builds the guide once and
 * caches it in the static girl field.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The game shell (MainScreen): screen manager, loading overlay, game interface, inventory, tool
/// bag, hint dog, tutorials, journal and in-game menu. The screens load into it one by one.
/// </summary>
public static class Shell
{
	public static void MainScreen()
	{
		GameObject gui = Go("GUI", null, 0, 0, typeof(Loca));
		Camera guiCamera = Camera("GUICamera", false);
		// The GUI camera is parented under the GUI root, so it sits in the same hierarchy as the
		// panels it draws.
		guiCamera.transform.parent = gui.transform;
		GameObject ngui = Go("ScreenNGUI", gui);
		GameObject guiObjects = Go("GUIgameObjects", gui);
		GameObject node = Go("GUINode", guiObjects);

		LoadingScreen loading = Add<LoadingScreen>(Go("Loading", gui));
		loading.load = Go("LoadIcon", loading.gameObject);
		loading.loadBack = Go("LoadBack", loading.gameObject);
		// InGameBorder is created directly under the GUI root rather than under Loading; only the
		// reference is handed to the overlay.
		loading.InGameBorder = Go("InGameBorder", gui, 0, 0, typeof(InGameBorder));

		GUIManager g = Add<GUIManager>(Go("GUIManager", gui, 0, 0, typeof(AudioSource)));
		g.GUICamera = guiCamera;
		g.GUINode = node;
		g.sound = new SoundList { itemSound = new AudioClip { name = "ItemSound" } };
		// These are empty arrays, not null, so their Length is 0 and a loop over them runs no
		// times.
		g.label = new exSpriteFont[0];
		g.GameUI = new GameObject[0];
		g.hintNavigation = new Component[0];
		g.TipSignIntervalTime = 2;
		// The two buttons differ only in their x position (-400 and 400) and in the back flag.
		// Each button's label comes back through the out parameter into returnText or exitText.
		g.returnButton = ReturnButton("ReturnButton", node, -400, true, out g.returnText);
		g.exitButton = ReturnButton("ExitButton", node, 400, false, out g.exitText);
		g.AdventureMusic = Music("MusicAdventure", gui).gameObject;
		g.HotMusic = Music("MusicHot_Hoc", gui).gameObject;
		Add<BackgroundMusic>(Music("Ambience").gameObject);
		g.green_backgound = Inactive(Go("GreenBackground", gui, 0, 0, typeof(UISprite), typeof(green_background)));
		g.rightItemSign = Prefab("RightItemSign");
		g.TipSign = Prefab("TipSign");
		g.particles = new GameObject[7];
		g.particles[0] = Prefab("ItemParticle", typeof(ParticleSystem));
		g.particles[1] = Prefab("Prrticle_highlight", typeof(ParticleSystem));
		// Slots 2 to 6 take lightTip names numbered from 1, because the name uses i - 1. For
		// example, i = 2 gives "Prrticle_lightTip_1" and i = 6 gives "Prrticle_lightTip_5".
		for (int i = 2; i < g.particles.Length; i++)
			g.particles[i] = Prefab("Prrticle_lightTip_" + (i - 1), typeof(ParticleSystem));
		g.cursorMove = new GameObject[8];
		for (int i = 0; i < 8; i++)
			g.cursorMove[i] = Prefab("CursorMove_" + (Orientation)i);
		g.UIElement = new UIElementS[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject panel = Go("UIElement_" + (UIID)i, node, 0, 330);
			// Each UIElementS takes its eName from UIID 0 or 1. Its label and background start
			// inactive.
			g.UIElement[i] = new UIElementS { eName = ((UIID)i).ToString(), panel = panel, label = Add<UILabel>(Inactive(Go("Text", panel))), background = Add<UISprite>(Inactive(Go("Background", panel))) };
		}

		g.inventory = Go("Inventory", node, 0, -339, typeof(exSprite));
		g.inventory.GetComponent<exSprite>().width = 700;
		g.inventory.GetComponent<exSprite>().height = 90;
		g.inventoryItems = Go("InventoryItems", g.inventory);
		g.inventoryScript = Add<Inventory>(g.inventory);
		Inventory inventory = g.inventoryScript;
		inventory.buttonLeft = Go("InventoryLeft", g.inventory, -380, 0, typeof(exSprite));
		inventory.buttonRight = Go("InventoryRight", g.inventory, 380, 0, typeof(exSprite));
		// There are six slots spaced 120 apart from -300, giving x = -300, -180, -60, 60, 180,
		// 300. That is symmetric about 0 and inside the arrow buttons at ±380.
		inventory.slot = new iSlot[6];
		for (int i = 0; i < inventory.slot.Length; i++)
		{
			GameObject slot = Go("Slot" + i, g.inventory, -300 + 120 * i, 0);
			inventory.slot[i] = new iSlot { go = slot, tab = Go("Tab", slot), label = Add<exSpriteFont>(Go("Number", slot)) };
		}
		inventory.itemsList = Items.Catalogue();

		// It is passed the same 0, -339 as the inventory and the hot list.
		g.hiddenObjects = Go("HiddenObjectsList", node, 0, -339);
		g.hiddenObjectsItems = Go("HiddenObjectsItems", g.hiddenObjects);
		HiddenObjectsUI list = Add<HiddenObjectsUI>(g.hiddenObjects);
		// Eight cells at -350 + 100 * i run from -350 to 350.
		list.cells = new Cell[8];
		for (int i = 0; i < list.cells.Length; i++)
		{
			GameObject cell = Go("Cell" + i, g.hiddenObjects, -350 + 100 * i, 0);
			list.cells[i] = new Cell { label = Add<exSpriteFont>(Go("Name", cell)), stroke = Add<exSprite>(Go("Stroke", cell)) };
		}

		g.hot = Go("HotList", node, 0, -339, typeof(Animation));
		g.hotItems = Go("HotItems", g.hot);
		HotUI hot = Add<HotUI>(g.hot);
		hot.label = Add<exSpriteFont>(Go("Theme", g.hot, 0, 40));
		// The hot slots use the same six x values as the inventory slots.
		hot.slot = new xSlot[6];
		for (int i = 0; i < hot.slot.Length; i++)
			hot.slot[i] = new xSlot { go = Go("HotSlot" + i, g.hot, -300 + 120 * i, 0) };

		g.Bag = Go("Bag", node, -470, -339, typeof(exSprite));
		g.Dog = Go("Dog", node, 470, -339, typeof(exSpriteAnimation), typeof(AudioSource), typeof(SmartDog));
		Box(g.Dog, 80, 80).gameObject.layer = LayerMask.NameToLayer("GUI");
		SmartDog dog = g.Dog.GetComponent<SmartDog>();
		dog.UICamera = guiCamera;
		// The Hint_FX prefab is assembled here, then handed to the dog as its particleprefab.
		HintFx hint = Add<HintFx>(Prefab("Hint_FX"));
		hint.Fx_1 = Go("Fx_1", hint.gameObject);
		hint.Fx_2 = Go("Fx_2", hint.gameObject);
		hint.FadeTime = 300;
		hint.AlphaValue = 1;
		hint.Mat = new Material();
		dog.particleprefab = hint.gameObject;
		dog.Tipback = Add<exSprite>(Go("DogTip", g.Dog, 0, 80));
		dog.Tiptex_1 = Label("DogTipText1", dog.Tipback.gameObject);
		dog.Tiptex_2 = Label("DogTipText2", dog.Tipback.gameObject, 0, -20);
		// Unity throws when assigning a tag that is not defined in the project's tag list, so
		// "dogclose", "HUD" and "HoT" must exist there.
		Add<UISprite>(Go("DogTipClose", dog.Tipback.gameObject, 60, 20)).gameObject.tag = "dogclose";
		Go("Icone_Carnet", node, -470, 330);

		// HUDTool and an extra AudioSource go on the GUI camera's own object, not on a new one.
		HUDTool hud = Add<HUDTool>(guiCamera.gameObject);
		Add<AudioSource>(guiCamera.gameObject);
		g.hud = hud;
		// The HUD hangs under GUIgameObjects, not under GUINode like the other panels.
		hud.HUD = Go("HUD", guiObjects, -470, -339);
		hud.HudEffect = Go("HudEffect", hud.HUD);
		GameObject mask = Go("HUDMask", hud.HUD, 0, 0, typeof(MeshRenderer));
		mask.tag = "HUD";
		mask.layer = LayerMask.NameToLayer("GUI");
		mask.GetComponent<MeshRenderer>().material.mainTexture = new Texture2D { name = "HUDMask" };
		Box(mask, 80, 80);
		Go("ArcEnCiel", hud.HUD);
		GameObject tools = Go("Outil", hud.HUD);
		string[] toolNames = { "Tool1_TourneVis", "Tool2_Marteau", "Tool3_Gant", "Tool4_Secateur" };
		hud.Tools = new Item[4];
		hud.toolAnimations = new GameObject[4];
		// For the four tools, 100 * i - 150 gives x = -150, -50, 50, 150. hud.Tools[i] and
		// hud.toolAnimations[i] follow the order of toolNames.
		for (int i = 0; i < 4; i++)
		{
			// Out of the bag until the profile owns it.
			GameObject tool = Inactive(Go(toolNames[i], tools, 100 * i - 150, 150, typeof(exSprite), typeof(Item)));
			tool.tag = "HoT";
			tool.layer = LayerMask.NameToLayer("GUI");
			Box(tool, 60, 60);
			hud.Tools[i] = tool.GetComponent<Item>();
			hud.toolAnimations[i] = Go(toolNames[i] + "_Anim", tool);
		}

		Carnet carnet = Add<Carnet>(Go("Carnet", gui));
		// CarnetFond is a sibling of Carnet under the GUI root, not its child.
		carnet.carnetFond = Inactive(Go("CarnetFond", gui));
		carnet.pageLabel = Label("Page", carnet.carnetFond);

		GameObject punish = Inactive(Go("ClickPunishment", node, 0, 0, typeof(UISprite), typeof(ClickPunishment)));
		// The punishment overlay starts inactive and is reached only through InputDetection.tem.
		Add<InputDetection>(Go("InputDetection", gui)).tem = punish;
		Go("CameraControl", gui, 0, 0, typeof(TouchCameraControl));
		ToolNavTriger nav = Add<ToolNavTriger>(Go("ToolNav", gui));
		nav.GaemNavs = new GameObject[8];
		for (int i = 0; i < 8; i++)
			nav.GaemNavs[i] = Prefab("ToolNav_" + (Orientation)i);

		// This makes one bubble for each tutorial type, 0 to 7.
		for (int i = 0; i < 8; i++)
			Tutorial(node, i);

		GameObject menuButton = Go("MenuButton", node, -430, 330, typeof(MenuBoutonOnclick));
		Box(menuButton, 100, 40);
		MenuBoutonOnclick menu = menuButton.GetComponent<MenuBoutonOnclick>();
		menu.menuBoutin = menuButton;
		menu.HUDBoutonMenuText = Label("MenuLabel", menuButton);
		menu.popBox = Inactive(Go("MenuPopup", gui));
		menu.popText = Label("Question", menu.popBox, 0, 60);
		menu.yesText = Label("YesLabel", Button("YesSprite", menu.popBox, -100, 0, typeof(PopupOnclick)));
		menu.noText = Label("NoLabel", Button("NoSprite", menu.popBox, 100, 0, typeof(PopupOnclick)));
		// popBox was made inactive above, so the includeInactive argument true is needed. Without
		// it GetComponentsInChildren skips both buttons and their popBox stays unset.
		foreach (PopupOnclick p in menu.popBox.GetComponentsInChildren(typeof(PopupOnclick), true))
			p.popBox = menu.popBox;

		// Last, so that the shell's scripts have started when it loads the first screen.
		GameObject manager = Go("ScreenManager", null, 0, 0, typeof(ScreenManager), typeof(GameScore));
		manager.GetComponent<ScreenManager>().GUIgameObjects = guiObjects;
		manager.GetComponent<GameScore>().decreaseScore = 1;
		manager.GetComponent<GameScore>().intervalTime = 5;
	}

	/// <summary>
	/// Builds a top-bar button at y 330 with a 100 by 40 collider. A UISprite child becomes the
	/// highlight, shared by the handler and ReturnButtonOnclick, and a UISprite on the button
	/// itself becomes exit. The label is stored both in handler.text and in the out parameter.
	/// </summary>
	static ReturnOrExitButtonHandler ReturnButton(string name, GameObject parent, float x, bool back, out UILabel text)
	{
		GameObject button = Go(name, parent, x, 330, typeof(ReturnOrExitButtonHandler), typeof(ReturnButtonOnclick));
		Box(button, 100, 40);
		ReturnOrExitButtonHandler handler = button.GetComponent<ReturnOrExitButtonHandler>();
		handler.highlight = Add<UISprite>(Go("Highlight", button));
		handler.exit = Add<UISprite>(button);
		handler.text = text = Label("Label", button);
		button.GetComponent<ReturnButtonOnclick>().returnOrExit = back;
		button.GetComponent<ReturnButtonOnclick>().highlight = handler.highlight;
		return handler;
	}

	/// <summary>
	/// Each tutorial bubble gets a small and a big variant, both built inactive by Bubble.
	/// </summary>
	static void Tutorial(GameObject parent, int type)
	{
		GameObject bubble = Go("TutoBulle" + type, parent);
		TutoBulle t = Add<TutoBulle>(bubble);
		t.type = type;
		t.tutoSmall = Bubble("TutoSmall", bubble);
		t.tutoBig = Bubble("TutoBig", bubble);
	}

	/// <summary>
	/// Builds one inactive variant. Its TutoClose receives the same background, face and text
	/// objects stored in the TUTOOBJECT, so the close button can reach them.
	/// </summary>
	static TUTOOBJECT Bubble(string name, GameObject parent)
	{
		GameObject o = Inactive(Go(name, parent));
		TUTOOBJECT t = new TUTOOBJECT { @object = o };
		t.background = Go("Background", o, 0, 0, typeof(UISprite));
		t.face = Go("Face", o, -200, 0, typeof(UISprite));
		t.text = Label("Text", o);
		t.close = Go("Close", o, 200, 60, typeof(UISprite), typeof(TutoClose));
		Box(t.close, 40, 40);
		TutoClose close = t.close.GetComponent<TutoClose>();
		close.background = t.background;
		close.face = t.face;
		close.label = t.text;
		return t;
	}

	static GameObject girl;

	/// <summary>The guide: she comes in, says her caption, and goes when her exit is clicked.</summary>
	public static GameObject GirlPrefab()
	{
		// Unity's Object bool conversion is false for null and for a destroyed object, so a
		// destroyed cached prefab is rebuilt here.
		if (girl)
			return girl;
		girl = Prefab("girlPrefab", typeof(ActiveGirl));
		Go("background", girl);
		foreach (string simone in new[] { "Simone_1", "Simone_2" })
		{
			GameObject s = Go(simone, girl);
			Go(simone + "_Come", s, 0, 0, typeof(Animation));
			Go(simone + "_Back", s, 0, 0, typeof(Animation));
		}
		GameObject bubble = Go("bulleAndText", girl, 0, 200, typeof(UILabel), typeof(TelravelText), typeof(Bullet));
		Box(bubble, 600, 100);
		Box(Go("exit", girl, 360, 300, typeof(Exit)), 40, 40);
		GirlAndText caption = Add<GirlAndText>(girl);
		// These FindChild paths depend on the names built in the loop above. If those names
		// change, FindChild returns null and .gameObject throws. The Simone_2 children are never
		// referenced here.
		caption.girl = girl.transform.FindChild("Simone_1/Simone_1_Come").gameObject;
		// The caption and the exit watcher both point textBox and text at the same bubble object.
		caption.textBox = caption.text = bubble;
		exit_1 leave = Add<exit_1>(Go("exitWatcher", girl));
		leave.girl_pre = caption.girl;
		leave.girl_back = girl.transform.FindChild("Simone_1/Simone_1_Back").gameObject;
		leave.textBox = leave.text = bubble;
		return girl;
	}
}
