/*
 * Tests the menus from boot: each test reaches the main menu through ToMenu, then drives profiles,
 * quitting, the rating prompt, options and credits by clicks, checking scenes, labels, saved data
 * and the calls recorded by the host and analytics classes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
	[Fact]
	public void BootStartsTheServicesAndReachesTheMainMenuWithFreshData()
	{
		ToMenu();
		// Fresh data has six profile slots, every one null.
		Assert.Equal(6, Save.data.profiles.Length);
		Assert.All(Save.data.profiles, Assert.Null);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "onStartSession");
		Assert.Contains("init", ChartBoostAndroid.Calls);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Time played" && e.timed);
		Assert.Equal("Begin", Text("Begin"));
		Assert.Equal("No profile selected", Text("UserName"));
		Assert.Contains(Host.JavaCalls, c => c.EndsWith(".AdMobBannerActivity.showAdMobBanner"));
		NoErrors();
	}

	[Fact]
	public void ProfilesAreCreatedRefusedDeletedAndSelectedThenBeginLoadsTheGame()
	{
		ToMenu();
		Player.Click("Begin");
		Assert.Equal("Profil", Application.loadedLevelName);
		NewProfile(0, "Ann");
		NewProfile(1, "Bob");
		// The same name in a third slot is refused: the popup shows and slot 2 stays null.
		NewProfile(2, "Ann");
		Assert.True(Player.Find("PopExist").activeSelf);
		Assert.Null(Save.data.profiles[2]);
		Player.Click("ExistOk");
		Assert.Null(GameObject.Find("Popup"));

		Player.Click("Slot0/DeletePlayer");
		Player.Click("DeleteOk");
		Assert.Null(Save.data.profiles[0]);
		Assert.Equal("New profile", Player.Find("Slot0/PlayerName").GetComponent<UILabel>().text);
		// An empty slot's name does not load the menu.
		Player.Click("Slot0/PlayerName");
		Assert.Equal("Profil", Application.loadedLevelName);

		Player.Click("Slot1/PlayerName");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("Bob", Text("UserName"));
		Player.Click("Begin");
		Assert.Equal("MainScreen", Application.loadedLevelName);
		Save.ReadData();
		Assert.True(Save.data.profiles[1].beginGame);
		NoErrors();
	}

	[Fact]
	public void QuitAsksFirstAndYesSavesAndQuits()
	{
		ToMenu();
		Player.Click("Options");
		Player.Click("BackButton");
		Assert.Equal(Player.Find("MainMenu").GetComponent<MainMenu>(), MainMenu.main);
		Player.Click("Quitter");
		Assert.Equal("Do you want to quit the game?", Text("QuitTip"));
		Player.Click("MenuNoSprite");
		Assert.False(Host.QuitRequested);
		Assert.Null(GameObject.Find("PopUpBox"));

		// Blanking the saved data first lets the last assert show that the Yes answer wrote it
		// again.
		PlayerPrefs.SetString("Game Data", "");
		Player.Click("Quitter");
		Player.Click("MenuYesSprite");
		Assert.True(Host.QuitRequested);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "endTimedEvent Time played");
		Assert.NotEqual("", PlayerPrefs.GetString("Game Data"));
	}

	[Fact]
	public void TheThirdSessionAsksForARatingAndYesOpensTheStorePage()
	{
		// Each ToMenu is a new launch on the same PlayerPrefs file, set once per test by Fresh's
		// constructor, so the play count carries over and only the third launch asks.
		ToMenu();
		Assert.Null(GameObject.Find("PopUpBox"));
		ToMenu();
		Assert.Null(GameObject.Find("PopUpBox"));
		ToMenu();
		Assert.Equal("Do you enjoy the game? Rate it in the store!", Text("QuitTip"));
		Player.Click("MenuYesSprite");
		Assert.False(Host.QuitRequested);
		Assert.Single(Host.OpenedURLs);
		Assert.StartsWith("market://details?id=", Host.OpenedURLs[0]);
		Assert.Equal(0, Save.data.playCount);
	}

	[Fact]
	public void OptionsSetTheVolumesAndTheLanguageAndKeepThem()
	{
		ToMenu();
		Player.Click("Options");
		Assert.Equal("English", Text("LanguageLabel"));
		// The sounds slider to its left end, the music one to its middle.
		Player.Drag("SoundsSlider", "SoundsSlider", 0, 0, -200, 0);
		Player.Drag("MusicSlider", "MusicSlider");
		// A click 100 right of the Language control's centre steps from English to Deutsch, and
		// the title and the menu's Begin follow.
		Player.Click("Language", 100, 0);
		Assert.Equal("Deutsch", Text("LanguageLabel"));
		Assert.Equal("Optionen", Text("Title"));
		Player.Click("BackButton");
		Assert.Equal("Beginnen", Text("Begin"));

		// A new launch reads the options back from the saved data.
		ToMenu();
		Assert.Equal("Beginnen", Text("Begin"));
		Assert.Equal("de", Save.data.lan);
		// A volume of 0 also turns the sounds flag off; music at 0.5 stays on.
		Assert.Equal(0, Save.data.SoundsValue);
		Assert.False(Save.data.areSoundsON);
		Assert.Equal(0.5f, Save.data.MusicValue);
		Assert.True(Save.data.isMusicON);
		NoErrors();
	}

	[Fact]
	public void CreditsScrollToTheEndAndReturnToTheMenu()
	{
		ToMenu();
		Player.Click("Options");
		Player.Click("CreditsButton");
		Assert.Equal("Credits", Application.loadedLevelName);
		// A heading row with its role, then the names under their roles.
		Assert.Equal(new[] { "", "Role 0", "Name 2", "Role 1", "Name 4", "Role 3" }, new[] { "Row0/Name", "Row0/Post", "Row1/Name", "Row1/Post", "Row2/Name", "Row2/Post" }.Select(Text));
		// Escape returns to the Option scene, while the Back button goes to MainMenu.
		Player.Key(KeyCode.Escape);
		Assert.Equal("Option", Application.loadedLevelName);
		Player.Click("CreditsButton");
		Player.Click("Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Player.Click("Options");
		Player.Click("CreditsButton");
		// At most 200 waits of 60, stopping as soon as the scene changes, so the roll must end
		// within 12000 of Player.Wait's units.
		for (int i = 0; i < 200 && Application.loadedLevelName == "Credits"; i++)
			Player.Wait(60);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		NoErrors();
	}
}
