using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Fresh
{
	/// <summary>Takes the mailbox's page; it flies to the journal, which opens on it, and a tap closes it.</summary>
	static void TakePage()
	{
		Player.Click("MailBox");
		Player.Click("page");
		Player.Wait(200);
		Assert.True(Player.Find("CarnetFond").activeSelf);
		Assert.True(Carnet.existCarnet);
		Player.Click("Key");
		Assert.False(Carnet.existCarnet);
		Assert.Null(GameObject.Find("CarnetFond"));
	}

	/// <summary>The gate, its page taken: the key to the inventory and onto the lock, the movie, the map.</summary>
	static void OpenTheGate()
	{
		Player.Click("Key");
		Assert.Equal(new[] { "GATE_KEY" }, Profile.inventory);
		Dismiss();
		Player.Drag("Key_MainGate_Item(Clone)", "GateLock");
		Assert.Contains(Host.JavaCalls, c => c.EndsWith(".PlayVideo.playGameBeginVideo"));
		Player.Wait(200);
		Dismiss();
	}

	[Fact]
	public void TheGatePageGoesToTheJournalTheKeyOpensTheGateAndTheMapLoads()
	{
		BeginGame();
		Assert.Equal(ScreenID.MainGate, ScreenManager.currentScreenID);
		TakePage();
		// Relaunched before the key is taken, the gate shows the key.
		Continue();
		Assert.True(Player.Find("Key").GetComponent<exSprite>().enabled);
		OpenTheGate();
		Assert.False(MainGate.moviePlay);
		Assert.Equal(ScreenID.MainMap, ScreenManager.currentScreenID);
		Assert.True(Save.data.Achivements[0]);
		Assert.True(Save.data.Achivements[5]);
		Assert.Empty(Profile.inventory);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Open the portal" && e.parameters["Profile"] == "0");

		Continue();
		Assert.Equal(ScreenID.MainMap, ScreenManager.currentScreenID);
		Assert.True(Profile.pageStatus[System.Array.IndexOf(Profile.pageGeName, "GTDIARY_1")]);
		Assert.True(Carnet.pageStatus["GTDIARY_1"]);
		NoErrors();
	}

	[Fact]
	public void FromTheGateTheGardenKeyTheLitHallAndTheStairsLeadToTheAtticsGlove()
	{
		BeginGame();
		TakePage();
		OpenTheGate();
		Go("NavBox_Garden");
		FindAll(Hot.Concat(Hidden).ToArray());
		Go("NavBox_MainMap");
		Go("NavBox_Entrance");
		FindAll(Hot.Concat(Hidden).ToArray());
		UseItem("Key_Entrance_Item", "Entrance-porte");
		Go("NavBox_Vestibule");
		// In the dark the hall shows nothing to find: a tap where a hot object stands, then the way out.
		Assert.Null(GameObject.Find("Hot1"));
		Player.Click("Vestibule_Screen/Background", -600, -300);
		Go("NavBox_Entrance");
		Assert.Equal(ScreenID.Entrance, ScreenManager.currentScreenID);
		Go("NavBox_Patio");
		FindAll(Hot.Concat(Hidden).ToArray());
		Go("NavBox_ElectricMeter");
		FindAll(Hidden);
		Player.Click("ElectricMeter-interrupteur");
		Go("NavBox_Patio");
		Go("NavBox_Entrance");
		Go("NavBox_Vestibule");
		FindAll(Hot.Concat(Hidden).ToArray());
		Go("NavBox_Stairs");
		FindAll(Hidden);
		Go("NavBox_Attic");
		Assert.Equal(ScreenID.Attic, ScreenManager.currentScreenID);
		FindAll(Hidden);
		Player.Click("Attic-Gants");
		Player.Click("Attic-Gants");
		Player.Wait(200);
		Assert.True(Profile.tools.toolsSlots[2]);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Find a tool");
		NoErrors();
	}

	[Fact]
	public void TheHotThemeThenTheHiddenObjectsCompleteAScreen()
	{
		BeginGame();
		Profile.currentScreen = ScreenID.Kitchen;
		Save.SaveData();
		Continue();
		Assert.Equal(GameMode.Hot, ScreenManager.currentScreen.gameMode);
		Assert.Equal("Things to find : 0/3", HotUI.main.label.text);
		Player.Click("Hot1");
		Dismiss();
		int score = Profile.score;
		// The find restored as the screen loads again is not scored again.
		Continue();
		Assert.InRange(Profile.score, score - 3, score);
		for (int i = 2; i <= 3; i++)
		{
			Player.Click("Hot" + i);
			Dismiss();
		}
		Player.Wait(100);
		Assert.Equal(GameMode.HiddenObjects, ScreenManager.currentScreen.gameMode);
		// 100 a hot object, less a point every 5 seconds spent in the phase.
		Assert.InRange(Profile.score, 250, 300);
		// Four objects, two of one name: one cell a name, the repeated one counted.
		Assert.Equal(new[] { "Object 1 x2", "Object 2", "Object 3", "" }, HiddenObjectsUI.main.cells.Take(4).Select(c => c.label.text));
		Dismiss();
		Player.Click("Hidden1");
		Dismiss();
		Assert.Equal("Object 1", HiddenObjectsUI.main.cells[0].label.text);
		score = Profile.score;

		Continue();
		Assert.InRange(Profile.score, score - 3, score);
		for (int i = 2; i <= 4; i++)
		{
			Player.Click("Hidden" + i);
			Dismiss();
		}
		Player.Wait(100);
		Assert.Equal(GameMode.Complete, Profile.screens[(int)ScreenID.Kitchen].gameMode);
		Assert.InRange(Profile.score, 1000, 1100);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Complete a screen" && e.parameters["Profile"] == "0");
		Player.Wait(200);
		Assert.Equal(new[] { "TOOL_10" }, Profile.inventory);
		Assert.Equal(GameElementStateID.Go, Player.Find("NavBox_Sink").GetComponent<GameElement>().currentState);
		NoErrors();
	}
}
