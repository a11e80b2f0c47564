/*
 * Builds each menu scene in code, one static method per scene, and fills the scene script's fields
 * with the objects it makes. Every popup here starts inactive. Its click handlers are given the
 * popup through popBox, so a handler and the popup it shows or hides are the same object.
 * MenuMusicPrefab is shared by the main menu and the credits.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The scenes of the menus: the first scene, the main menu, profiles, options, credits and store.
/// </summary>
public static class Menus
{
	/// <summary>
	/// The first scene makes the Save and MiddleWare objects before the splash. MiddleWareManager
	/// keeps itself across scenes and starts the billing, ad and analytics services in its Awake.
	/// </summary>
	public static void Splash()
	{
		Go("Save", null, 0, 0, typeof(Save));
		Go("MiddleWare", null, 0, 0, typeof(MiddleWareManager));
		Camera("Main Camera", true);
		GameObject splash = Go("Splash", null, 0, 0, typeof(MeshRenderer), typeof(Splash_Beldenix));
		Splash_Beldenix script = splash.GetComponent<Splash_Beldenix>();
		// The two splash textures are empty textures that carry only a name.
		script.texture = new[] { new Texture2D { name = "Splash1" }, new Texture2D { name = "Splash2" } };
		script.downloadObb = Add<DownloadObbExample>(Go("DownloadObb"));
	}

	/// <summary>
	/// Builds a music prefab with its main AudioSource in bn and no voice sources, so voice is an
	/// empty array rather than null.
	/// </summary>
	static GameObject MenuMusicPrefab()
	{
		GameObject music = Prefab("MenuMusic", typeof(MenuMusic), typeof(music));
		music.GetComponent<music>().bn = Add<AudioSource>(music);
		music.GetComponent<music>().voice = new AudioSource[0];
		return music;
	}

	public static void MainMenu()
	{
		Camera("Main Camera", true);
		GameObject menu = Go("MainMenu", null, 0, 0, typeof(MainMenu), typeof(MiddleWareHandler));
		MainMenu m = menu.GetComponent<MainMenu>();
		// The quit popup is made inactive; its tip, yes and no labels are filled in by MainMenu.
		GameObject popup = Inactive(Go("PopUpBox", null, 0, 0));
		m.popUpBox = popup;
		m.textQuitTip = Label("QuitTip", popup, 0, 60);
		m.textQuitYes = Label("YesLabel", Button("MenuYesSprite", popup, -100, 0, typeof(PopupOnclick)));
		m.textQuitNo = Label("NoLabel", Button("MenuNoSprite", popup, 100, 0, typeof(PopupOnclick)));
		// The true argument includes inactive children; without it, nothing would be found here,
		// because the popup was just deactivated.
		foreach (PopupOnclick p in popup.GetComponentsInChildren(typeof(PopupOnclick), true))
			p.popBox = popup;
		string[] names = { "Profil", "Begin", "Continuer", "Options", "Store", "Quitter" };
		UILabel[] labels = new UILabel[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// The buttons stack downward 60 units apart, from y 200 for "Profil" (i 0) to y -100
			// for "Quitter" (i 5). Each gets a 200 by 40 box and the quit popup.
			GameObject button = Go(names[i], menu, 0, 200 - 60 * i, typeof(UILabel), typeof(Clicks));
			Box(button, 200, 40);
			button.GetComponent<Clicks>().popUpBox = popup;
			labels[i] = button.GetComponent<UILabel>();
		}
		m.textProfil = labels[0];
		m.textBegin = labels[1];
		m.textContinuer = labels[2];
		m.textOptions = labels[3];
		m.textCredits = labels[4];
		m.textQuitter = labels[5];
		m.userName = Label("UserName", menu, 0, 300);
		GameObject more = Go("MoreGame", Go("MoreGamePanel", menu, 300, -300, typeof(Animation)), 0, 0, typeof(MoreGame));
		Box(more, 160, 40);
		m.moreGame = Add<UILabel>(more);
		m.quitGo = Go("QuitGo", menu);
		m.music = MenuMusicPrefab();
	}

	public static void Profil()
	{
		Camera("Main Camera", true);
		GameObject players = Go("ProfilPlayer", null, 0, 0, typeof(ProfilPlayer));
		ProfilPlayer p = players.GetComponent<ProfilPlayer>();
		// There are six profile slots, spaced 120 apart, from x -300 for slot 0 to x 300 for slot
		// 5.
		p.gamePlayers = new GamePlayer[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject slot = Go("Slot" + i, players, -300 + 120 * i, 100);
			// The slot's index, as text, is stored as its tag.
			slot.tag = i.ToString();
			GamePlayer g = new GamePlayer();
			g.addPlayer = Button("AddPlayer", slot, 0, 0);
			g.deletePlayer = Inactive(Button("DeletePlayer", slot, 0, -60));
			g.deletePlayer.GetComponent<UISprite>().spriteName = "Profil_Croix";
			g.playerName = Go("PlayerName", slot, 0, 60, typeof(UILabel));
			Box(g.playerName, 100, 30);
			p.gamePlayers[i] = g;
		}
		GameObject popup = Inactive(Go("Popup"));
		// ProfilPop.ButtonClick reads this PopupBox through ProfilPlayer.main. It hides popAdd,
		// popDelete and popExist before showing the one it needs.
		p.popupBox = new PopupBox { popup = popup, popAdd = Inactive(Go("PopAdd", popup)), popDelete = Inactive(Go("PopDelete", popup)), popExist = Inactive(Go("PopExist", popup)) };
		p.backMenu = Button("RetourSprite", players, 0, -300);
		p.backLabel = Label("BackLabel", p.backMenu);
		p.profilLabel = Label("ProfilLabel", players, 0, 300);

		ProfilPop pop = Add<ProfilPop>(Go("ProfilPop"));
		pop.addLabel = Label("AddLabel", p.popupBox.popAdd, 0, 60);
		pop.inputLabel = Label("Input", p.popupBox.popAdd, 0, 20);
		// ButtonClick compares the clicked object with addSpriteOk and deleteSpriteOk. These
		// fields must therefore hold the buttons themselves, not their labels.
		pop.addSpriteOk = Button("AddOk", p.popupBox.popAdd, -100, -40);
		pop.addLabelOk = Label("AddOkLabel", pop.addSpriteOk);
		pop.addSpriteNO = Button("AddNo", p.popupBox.popAdd, 100, -40);
		pop.addLabelNO = Label("AddNoLabel", pop.addSpriteNO);
		pop.deleteLabel = Label("DeleteLabel", p.popupBox.popDelete, 0, 60);
		pop.deleteSpriteOk = Button("DeleteOk", p.popupBox.popDelete, -100, -40);
		pop.deleteLabelOk = Label("DeleteOkLabel", pop.deleteSpriteOk);
		pop.deleteSpriteNO = Button("DeleteNo", p.popupBox.popDelete, 100, -40);
		pop.deleteLabelNO = Label("DeleteNoLabel", pop.deleteSpriteNO);
		pop.existLabel = Label("ExistLabel", p.popupBox.popExist, 0, 60);
		pop.existSpriteOk = Button("ExistOk", p.popupBox.popExist, 0, -40);
		pop.existLabelOk = Label("ExistOkLabel", pop.existSpriteOk);
	}

	public static void Option()
	{
		Camera("Main Camera", true);
		GameObject screen = Go("Option", null, 0, 0, typeof(option));
		option o = screen.GetComponent<option>();
		// The loader's Awake sets LocCtrl.i to itself. This destroys any other loader kept across
		// scenes, so the options screen uses its own.
		o.lDB = Add<LocalizationDBLoader>(screen);
		o.bo = Label("Title", screen, 0, 300);
		o.sons = Label("SoundsLabel", screen, -200, 150);
		o.Sprite_son = Add<UISlider>(Go("SoundsSlider", screen, 100, 150));
		Box(o.Sprite_son.gameObject, 300, 30);
		o.mus = Label("MusicLabel", screen, -200, 80);
		o.Sprite_mus = Add<UISlider>(Go("MusicSlider", screen, 100, 80));
		Box(o.Sprite_mus.gameObject, 300, 30);
		GameObject language = Go("Language", screen, 0, 0, typeof(OptionOnclick));
		Box(language, 300, 60);
		o.language = Label("LanguageLabel", language);
		o.SpriteLan = Add<UISprite>(Go("LanguageArrows", language));
		o.back = Label("BackLabel", Button("BackButton", screen, -150, -250, typeof(OptionOnclick)));
		o.credits = Label("CreditsLabel", Button("CreditsButton", screen, 150, -250, typeof(OptionOnclick)));
	}

	public static void Credits()
	{
		Camera("Main Camera", true);
		GameObject screen = Go("Credits", null, 0, 0, typeof(CreditScript));
		CreditScript c = screen.GetComponent<CreditScript>();
		c.music = MenuMusicPrefab();
		// global:: names the Credits type, because inside Menus the name Credits means this
		// method.
		c.credits = new global::Credits[16];
		for (int i = 0; i < 16; i++)
		{
			// There are 16 rows, 50 apart, from y 300 for row 0 down to y -450 for row 15.
			GameObject row = Go("Row" + i, screen, 0, 300 - 50 * i);
			c.credits[i] = new global::Credits { credit = row, name = Label("Name", row, 0, 0), post = Label("Post", row, -300, 0) };
		}
		GameObject back = Button("Back", null, 400, -300, typeof(Click));
		back.GetComponent<Click>().back_text = Label("BackLabel", back);
		back.GetComponent<Click>().menuBoutin = back;
	}

	public static void MainStore()
	{
		Camera("Main Camera", true);
		GameObject screen = Go("MainStore", null, 0, 0, typeof(MainStore));
		MainStore s = screen.GetComponent<MainStore>();
		s.magasinLabel = Label("Title", screen, 0, 300);
		GameObject popup = Inactive(Go("StorePopup"));
		s.popupLabel = Label("Question", popup, 0, 60);
		s.yesLabel = Label("YesLabel", Button("StoreYesSprite", popup, -100, 0, typeof(PopupOnclick)));
		s.noLabel = Label("NoLabel", Button("StoreNoSprite", popup, 100, 0, typeof(PopupOnclick)));
		// The return button is told apart by its "Return" tag. It shares the store popup with the
		// yes and no buttons.
		GameObject back = Button("Sprite (Return)", screen, -400, -300, typeof(PopupOnclick));
		back.tag = "Return";
		back.GetComponent<UISprite>().spriteName = "Button_Return1";
		s.backLabel = Label("BackLabel", back);
		// FindChild looks only at direct children, so it finds the yes and no buttons because they
		// were made straight under the popup.
		foreach (PopupOnclick p in new[] { popup.transform.FindChild("StoreYesSprite").GetComponent<PopupOnclick>(), popup.transform.FindChild("StoreNoSprite").GetComponent<PopupOnclick>(), back.GetComponent<PopupOnclick>() })
			p.popBox = popup;
		s.titleLabel = new UILabel[4];
		s.descriptionLabel = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			// There are four store items, 200 apart, at x -300, -100, 100 and 300.
			GameObject item = Go("Item" + i, screen, -300 + 200 * i, 0);
			s.titleLabel[i] = Label("Title", item, 0, 40);
			s.descriptionLabel[i] = Label("Description", item, 0, 0);
			StoreOnclick buy = Add<StoreOnclick>(Button("Buy" + i, item, 0, -60));
			// type is the item's index, 0 to 3, matching the four test product ids in Config.
			buy.type = i;
			buy.popup = popup;
			// The owned mark sits where the buy button is and starts hidden.
			buy.spriteCheck = Inactive(Go("Owned" + i, item, 0, -60, typeof(UISprite)));
		}
	}
}
