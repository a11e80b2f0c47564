/*
 * Exercises one room at a time: Explore starts a new game, sets the profile on that screen in
 * exploration mode with the lambda's inventory, tools, fragments or feathers, saves and
 * relaunches; the test then uses items, tools and taps and checks the flags, pages, achievements
 * and navigation boxes they unlock. Later profile changes count only after Save.SaveData and
 * Continue relaunch on the saved data.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests : Fresh
{
	/// <summary>
	/// Finds the page's index in pageGeName and reads the same index of pageStatus; a name not in
	/// the list gives -1, and reading index -1 throws.
	/// </summary>
	static bool Page(string name)
	{
		return Profile.pageStatus[Array.IndexOf(Profile.pageGeName, name)];
	}

	[Fact]
	public void AtticOpensThePuzzleWithAllFragmentsAndFeathers()
	{
		Explore(ScreenID.Attic);
		// With no fragments or feathers the attic offers no way to the puzzle.
		Assert.Null(GameObject.Find("NavBox_Puzzle"));

		Profile.fragmentNum = 14;
		Profile.getPlumeNum = 2;
		Save.SaveData();
		Continue();
		Assert.True(Profile.isGoPuzzle);
		Assert.NotNull(GameObject.Find("NavBox_Puzzle"));
		// The count is 1 after this relaunch and still 1 after the next, with no Complete a screen
		// event, so reloading does not complete the attic again.
		Assert.Equal(1, Profile.screens[(int)ScreenID.Attic].completeCount);
		Continue();
		Assert.NotNull(GameObject.Find("NavBox_Puzzle"));
		Assert.Equal(1, Profile.screens[(int)ScreenID.Attic].completeCount);
		Assert.DoesNotContain(FlurryAndroid.Events, e => e.name == "Complete a screen");
		NoErrors();
	}

	[Fact]
	public void CellarTheHammerBreaksTheBottleAndTheGloveTakesThePage()
	{
		// Slot n holds tool n+1: slot 1 for Tool2_Marteau and slot 2 for Tool3_Gant, as slots 0, 2
		// and 3 go with Tool1, Tool3 and Tool4 in the other tests.
		Explore(ScreenID.Cellar, p => { p.tools.toolsSlots[1] = true; p.tools.toolsSlots[2] = true; });
		// Before the hammer the broken bottle, which holds the page, is not there.
		Assert.Null(GameObject.Find("Cellar-bouteillecasse"));
		UseTool("Tool2_Marteau", "Cellar-bouteille");
		Assert.True(Profile.isUseMarteau);
		UseTool("Tool3_Gant", "Cellar-bouteillecasse");
		Assert.True(Page("WSDIARY_1"));
		NoErrors();
	}

	[Fact]
	public void SixRoomsEachGiveTheirPage()
	{
		// Each entry is a screen, the name of its page object and the page's name in pageGeName.
		var rooms = new[] { (ScreenID.Dresser, "page", "DRDIARY_1"), (ScreenID.GlassRoof, "Glassroof-Page", "IGDIARY_1"), (ScreenID.InsideHut, "InsideHut-Page", "ISHEDDIARY_1"),
			(ScreenID.Kidroom, "Kidroom-journal", "NURSEDIARY_1"), (ScreenID.Sink, "page", "SINKDIARY_1"), (ScreenID.Wardrobe, "Wardrobe-Page", "CSDIARY_1") };
		Explore(ScreenID.MainMap);
		foreach ((ScreenID room, string page, string name) in rooms)
		{
			// Each room is reached by rewriting the profile and relaunching, not by walking the
			// map.
			Profile.currentScreen = room;
			Profile.screens[(int)room].gameMode = GameMode.Exploration;
			Save.SaveData();
			Continue();
			TakePage(page);
			// The second take on the same object must neither undo nor repeat the first;
			// getPageNum ends at 6 for six rooms, not 12.
			TakePage(page);
			Assert.True(Page(name), name);
			// Hovered again, a taken page stays taken (the glass roof's own test sets any page it can take).
			if (room != ScreenID.GlassRoof)
				Assert.Equal(GameElementStateID.Taken, ScreenManager.currentScreen.othersNode.GetComponentsInChildren(typeof(GameElement), true).Cast<GameElement>().First(g => g.name == page).currentState);
		}
		Assert.Equal(6, Profile.getPageNum);
		NoErrors();
	}

	[Fact]
	public void TheElectricMeterSwitchesTheLightOn()
	{
		Explore(ScreenID.ElectricMeter);
		Player.Click("ElectricMeter-interrupteur");
		Assert.True(Profile.isLightUp);
		Assert.True(Save.data.Achivements[1]);
		NoErrors();
	}

	[Fact]
	public void TheEntranceKeyOpensTheDoorToTheHall()
	{
		// TOOL_1 is the key and TOOL_7 the plank: the wrong item shows a message and stays, while
		// the key is used up and leaves only TOOL_7.
		Explore(ScreenID.Entrance, p => p.inventory = new[] { "TOOL_1", "TOOL_7" });
		Assert.Null(GameObject.Find("NavBox_Vestibule"));
		UseItem("Planche_Pond_Item", "Entrance-porte");
		Assert.Equal("That is not the right object.", GUIManager.main.UIElement[0].label.text);
		Assert.False(Profile.isOpendoor);
		UseItem("Key_Entrance_Item", "Entrance-porte");
		Assert.True(Profile.isOpendoor);
		Assert.NotNull(GameObject.Find("NavBox_Vestibule"));
		Assert.Equal(new[] { "TOOL_7" }, Profile.inventory);
		TakePage("Entrance-page");
		Assert.True(Page("ITDIARY_1"));
		NoErrors();
	}

	[Fact]
	public void FlowersTheSecateurCutsTheReedsForTheLastFragment()
	{
		// Thirteen fragments held, so the reeds give the fourteenth: the count, its PlayerPrefs
		// copy and the achievements reach the total, and the inventory keeps one INVENTORY_FRAG
		// entry, not two.
		Explore(ScreenID.Flowers, p => { p.fragmentNum = 13; p.inventory = new[] { "INVENTORY_FRAG" }; p.tools.toolsSlots[3] = true; });
		UseTool("Tool4_Secateur", "Flowers-Roseaux");
		Player.Wait(400);
		Assert.True(Profile.isCutRoseaux);
		Assert.Equal(14, Profile.fragmentNum);
		Assert.Equal(new[] { "INVENTORY_FRAG" }, Profile.inventory);
		Assert.True(Save.data.Achivements[2]);
		Assert.True(Save.data.Achivements[3]);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Find all fragments");
		Assert.Equal(14, PlayerPrefs.GetInt("fragment number", 0));
		TakePage("Flowers-Page");
		Assert.True(Page("FPDIARY_1"));
		NoErrors();
	}

	[Fact]
	public void TheShedKeyOpensTheShed()
	{
		Explore(ScreenID.GardeningHouse, p => p.inventory = new[] { "TOOL_3" });
		UseItem("Key_GardeningHouse_Item", "GardeningHouse-Porte Cabane");
		Assert.True(Profile.isUseClede_La);
		NoErrors();
	}

	[Fact]
	public void TheKnifeCutsTheGreenhouseRope()
	{
		Explore(ScreenID.GreenHouse, p => p.inventory = new[] { "TOOL_4" });
		UseItem("Knife_GreenHouse_Item", "corde");
		Assert.True(Profile.isCutCorde);
		Player.Wait(200);
		// The screen is cast to GreenHouse to read its own flag, 200 waits after the cut.
		Assert.False(((GreenHouse)ScreenManager.currentScreen).corde_alpha_flag);
		NoErrors();
	}

	[Fact]
	public void TheGloveFindsTheFeatherInTheLibraryTelevision()
	{
		Explore(ScreenID.Library, p => p.tools.toolsSlots[2] = true);
		UseTool("Tool3_Gant", "Library-tv");
		Assert.True(Profile.plumeNum[0]);
		Assert.Equal(1, Profile.getPlumeNum);
		NoErrors();
	}

	[Fact]
	public void TheScrewdriverOpensTheClockOnItsFragment()
	{
		Explore(ScreenID.Livingroom, p => p.tools.toolsSlots[0] = true);
		UseTool("Tool1_TourneVis", "Livingroom-Horloge");
		Assert.True(Profile.isTournevisFindPage);
		// The fragment is tapped after a relaunch on the opened clock; taking it moves fragmentNum
		// from 0 to 1.
		Continue();
		Player.Click("Fragment8");
		Player.Wait(200);
		Assert.True(Profile.isGetFragment8);
		Assert.Equal(1, Profile.fragmentNum);
		TakePage("Livingroom-page");
		Assert.True(Page("BOOKDIARY_1"));
		NoErrors();
	}

	[Fact]
	public void TheKeyOpensTheBedroomDrawerOnAPage()
	{
		Explore(ScreenID.Mainroom, p => p.inventory = new[] { "TOOL_5" });
		UseItem("Key_Mainroom_Item", "Mainroom-TiroirFerme");
		Assert.True(Profile.isOpenDrawer);
		TakePage("Mainroom-feuille");
		Assert.True(Page("BEDDIARY_1"));
		NoErrors();
	}

	[Fact]
	public void TheSecateurCutsTheIvyOfThePavilion()
	{
		Explore(ScreenID.Pavilion, p => p.tools.toolsSlots[3] = true);
		UseTool("Tool4_Secateur", "Pavilion_lierre");
		Assert.True(Profile.isCut);
		Assert.NotNull(GameObject.Find("NavBox_Boothstand"));
		TakePage("Pavilion_page");
		Assert.True(Page("OKDIARY_1"));
		NoErrors();
	}

	[Fact]
	public void ThePondsBroomSecateurAndPlankOpenItsPageBottomAndStatue()
	{
		Explore(ScreenID.Pond, p => { p.inventory = new[] { "TOOL_6", "TOOL_7" }; p.tools.toolsSlots[3] = true; });
		// The broom, the secateur and the plank each open one thing in turn: the page, the way to
		// the bottom, then the way to the statue.
		Assert.Null(GameObject.Find("NavBox_Bottom"));
		Assert.Null(GameObject.Find("page"));
		UseItem("Balai_Pond_Item", "Pond_feuilles");
		Assert.True(Profile.isUseBalai);
		TakePage("page");
		Assert.True(Page("PONDDIARY_1"));
		UseTool("Tool4_Secateur", "Pond_Roseaux");
		Assert.True(Profile.isUseSecateur);
		Assert.NotNull(GameObject.Find("NavBox_Bottom"));
		UseItem("Planche_Pond_Item", "Pond_ponton");
		Assert.True(Profile.isPasserelle);
		Assert.NotNull(GameObject.Find("NavBox_Statue"));
		// Once the plank is laid no particle hint is left on the pontoon, and both items are used
		// up.
		Assert.Null(GameObject.Find("Pond_ponton/Prrticle_lightTip_4(Clone)"));
		Assert.Empty(Profile.inventory);
		NoErrors();
	}

	[Fact]
	public void TheTrapdoorIsUnlockedThenOpenedToTheCellar()
	{
		Explore(ScreenID.Trapdoor, p => p.inventory = new[] { "TOOL_9" });
		// Two steps: the key unlocks the trapdoor, a tap opens it, and only then does the cellar
		// box appear.
		Assert.Null(GameObject.Find("NavBox_Cellar"));
		UseItem("Key_Trapdoor_Item", "Trappe");
		Assert.True(Profile.isTrappeUnLock);
		Player.Click("Trappedoor");
		Assert.True(Profile.isTrappeOpen);
		Assert.NotNull(GameObject.Find("NavBox_Cellar"));
		NoErrors();
	}

	[Fact]
	public void TheHallIsDarkUntilTheLightThenItsKeyOpensTheLivingRoom()
	{
		// Light off and mode None: the loaded hall reports Hot mode, yet its hot panel stays
		// hidden.
		Explore(ScreenID.Vestibule, p => { p.inventory = new[] { "TOOL_10" }; p.screens[(int)ScreenID.Vestibule].gameMode = GameMode.None; });
		Assert.Equal(GameMode.Hot, ScreenManager.currentScreen.gameMode);
		Assert.False(GUIManager.main.hot.activeSelf);
		// The light and exploration mode are then set and saved, and the relaunch gives the hall
		// its working door.
		Profile.isLightUp = true;
		Profile.screens[(int)ScreenID.Vestibule].gameMode = GameMode.Exploration;
		Save.SaveData();
		Continue();
		UseItem("Key_Vestibule_Item", "porteF");
		Assert.True(Profile.isOpenPorte);
		TakePage("page");
		Assert.True(Page("VESTDIARY_1"));
		NoErrors();
	}

	[Fact]
	public void TheWateringCanHidesTheSecondFeather()
	{
		Explore(ScreenID.Watering);
		Player.Click("Watering_PlumeBleue");
		Player.Wait(200);
		// The watering can's feather is index 1 of plumeNum (the library's is 0), and alone it
		// makes one feather found.
		Assert.True(Profile.plumeNum[1]);
		Assert.Equal(1, Profile.getPlumeNum);
		Assert.Equal(new[] { "SPECIAL_BLUEFEATHER" }, Profile.inventory);
		NoErrors();
	}

	[Fact]
	public void TheRopeAndTheBucketBringUpTheWellsFragment()
	{
		Explore(ScreenID.Well, p => p.inventory = new[] { "TOOL_11", "TOOL_12" });
		// The bucket has nowhere to go before the rope.
		Assert.Null(GameObject.Find("Well_Seau"));
		// The bucket dropped on the rope before the rope is used is refused with the wrong-object
		// message.
		UseItem("Seau_Well_Item", "Well_Corde");
		Assert.Equal("That is not the right object.", GUIManager.main.UIElement[0].label.text);
		UseItem("Corde_Well_Item", "Well_Corde");
		Assert.True(Profile.isUseCorde);
		UseItem("Seau_Well_Item", "Well_Seau");
		Assert.True(Profile.isUseSeau);
		Player.Click("Well_Fragment");
		Player.Wait(200);
		Assert.Equal(1, Profile.fragmentNum);
		NoErrors();
	}

	[Fact]
	public void TheGloveTakesTheSecateurToTheToolBag()
	{
		Explore(ScreenID.Workbench, p => p.tools.toolsSlots[2] = true);
		// The bag is opened first, since GameObject.Find returns only active objects.
		OpenBag();
		// The bag holds only the tools owned.
		Assert.NotNull(GameObject.Find("Tool3_Gant"));
		Assert.Null(GameObject.Find("Tool4_Secateur"));
		UseTool("Tool3_Gant", "Workbench-Secateur");
		Player.Wait(200);
		Assert.True(Profile.tools.toolsSlots[3]);
		NoErrors();
	}
}
