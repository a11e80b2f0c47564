using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Fresh
{
	/// <summary>Takes the mailbox's page; it flies to the journal, which opens on it.</summary>
	static void TakePage()
	{
		Player.Click("MailBox");
		Player.Click("page");
		Player.Wait(200);
	}

	[Fact]
	public void TheGatePageGoesToTheJournalTheKeyOpensTheGateAndTheMapLoads()
	{
		BeginGame();
		Assert.Equal(ScreenID.MainGate, ScreenManager.currentScreenID);
		TakePage();
		Assert.True(Player.Find("CarnetFond").activeSelf);
		Assert.True(Carnet.existCarnet);
		Player.Click("Key");
		Assert.False(Carnet.existCarnet);
		Player.Click("Key");
		Assert.Equal(new[] { "GATE_KEY" }, Profile.inventory);
		Dismiss();
		Player.Drag("Key_MainGate_Item(Clone)", "GateLock");
		Assert.Contains(Host.JavaCalls, c => c.EndsWith(".PlayVideo.playGameBeginVideo"));
		Player.Wait(200);
		Assert.False(MainGate.moviePlay);
		Assert.Equal(ScreenID.MainMap, ScreenManager.currentScreenID);
		Assert.True(Save.data.Achivements[0]);
		Assert.True(Save.data.Achivements[5]);
		Assert.Empty(Profile.inventory);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Open the portal" && e.parameters["Profile"] == "0");

		Continue();
		Assert.Equal(ScreenID.MainMap, ScreenManager.currentScreenID);
		NoErrors();
	}

	[Fact]
	public void ACollectedPageIsKeptInTheProfileAndSkippedAfterAReload()
	{
		BeginGame();
		TakePage();
		int page = System.Array.IndexOf(Profile.pageGeName, "GTDIARY_1");
		Assert.True(Profile.pageStatus[page]);
		Assert.True(Carnet.existCarnet);
		Player.Click("Key");
		Assert.False(Carnet.existCarnet);
		Assert.Null(GameObject.Find("CarnetFond"));

		Continue();
		Assert.Equal(ScreenID.MainGate, ScreenManager.currentScreenID);
		Assert.True(Carnet.pageStatus["GTDIARY_1"]);
		Assert.Null(GameObject.Find("page"));
		Assert.Equal(GameElementStateID.Open, Player.Find("MailBox").GetComponent<GameElement>().currentState);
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
		for (int i = 1; i <= 3; i++)
		{
			Player.Click("Hot" + i);
			Dismiss();
		}
		Player.Wait(100);
		Assert.Equal(GameMode.HiddenObjects, ScreenManager.currentScreen.gameMode);
		// 100 a hot object, less a point every 5 seconds spent in the phase.
		Assert.InRange(Profile.score, 250, 300);
		Dismiss();
		for (int i = 1; i <= 4; i++)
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
