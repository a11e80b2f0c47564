/*
 * Plays the game shell through simulated clicks, touches and waits, and checks the parts around
 * the puzzles: nav boxes and the return button, the tool set, the dog's hint, the gate tutorial
 * chain, the guide, the stray-click lockout, the game menu, element texts, camera zoom and music.
 * Each test first builds a game state with a helper such as Explore, Enter, NewGame or BeginGame
 * and loads a screen, then asserts on static game state and scene objects. Every test ends with
 * NoErrors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShellTests : Fresh
{
	/// <summary>A new game continued on the screen in its first phase, the guide and tutorials dismissed.</summary>
	static void Enter(ScreenID screen, System.Action<sProfile> arrange = null)
	{
		// The arrange callback runs after gameMode is reset, so a caller can still change the
		// screen's state.
		Explore(screen, p => { p.screens[(int)screen].gameMode = GameMode.None; arrange?.Invoke(p); });
	}

	[Fact]
	public void NavBoxesLoadTheirScreenTheReturnButtonGoesBackAndAPhaseKeepsTheExitsShut()
	{
		Explore(ScreenID.MainMap);
		Player.Click("NavBox_Garden");
		Player.Wait(300);
		Dismiss();
		Assert.Equal(ScreenID.Garden, ScreenManager.currentScreenID);
		// Arriving at the Garden starts its Hot phase.
		Assert.Equal(GameMode.Hot, ScreenManager.currentScreen.gameMode);
		// While that phase runs the map nav box leaves the screen unchanged; only the return
		// button goes back.
		Player.Click("NavBox_MainMap");
		Player.Wait(300);
		Assert.Equal(ScreenID.Garden, ScreenManager.currentScreenID);
		Player.Click("ReturnButton");
		Player.Wait(300);
		Assert.Equal(ScreenID.MainMap, ScreenManager.currentScreenID);
		NoErrors();
	}

	[Fact]
	public void TheLastToolFoundGoesToTheBagAndCompletesTheSet()
	{
		// Slots 0, 2 and 3 are already owned, so slot 1 is the one left and finding it completes
		// the set.
		Enter(ScreenID.Bottom, p => { p.tools.toolsSlots[0] = p.tools.toolsSlots[2] = p.tools.toolsSlots[3] = true; });
		// The three Hot objects and then the four Hidden ones are clicked in order, with a wait
		// and Dismiss after each.
		foreach (string found in new[] { "Hot1", "Hot2", "Hot3", "Hidden1", "Hidden2", "Hidden3", "Hidden4" })
		{
			Player.Click(found);
			Player.Wait(60);
			Dismiss();
		}
		Player.Wait(300);
		Assert.True(Profile.tools.toolsSlots[1]);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Find a tool");
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Find all tools");
		Assert.True(Save.data.Achivements[7]);
		Assert.Empty(Profile.inventory);
		// The hammer's flight to the bag gives the inventory's arrows back.
		Assert.True(Inventory.buttonsActive);
		NoErrors();
	}

	[Fact]
	public void TheDogShowsAnUnfoundObjectThenRests()
	{
		Enter(ScreenID.Kitchen);
		Player.Click("Dog");
		// The first tap only moves the dog's tutorial to 118; the hint comes with the second tap.
		Assert.Equal(118, Profile.tutoIndex[2]);
		Dismiss();
		Player.Click("Dog");
		// The second tap uses one hint, spawns the hint effect and puts the dog's target among the
		// screen's hot elements.
		Assert.Equal(1, Save.data.UseTime);
		Assert.NotNull(GameObject.Find("Hint_FX(Clone)"));
		Assert.Contains(SmartDog.instance.geDogfind, GameScreen.hot.Cast<GameElement>());
		Player.Click("Dog");
		Assert.Equal(55, Profile.tutoIndex[2]);
		Dismiss();
		// While the dog rests a tap is refused: UseTime stays 1 and the resting tip is shown.
		Player.Click("Dog");
		Assert.Equal(1, Save.data.UseTime);
		Assert.Equal("The dog is resting. Ask him again a little later.", SmartDog.instance.Tiptex_1.text);
		// After a wait of 30 * 60 the dog can be used again and the hint effect is gone.
		Player.Wait(30 * 60);
		Assert.True(SmartDog.canUseDog);
		Assert.Null(GameObject.Find("Hint_FX(Clone)"));
		NoErrors();
	}

	[Fact]
	public void TheGateTutorialsFollowTheirChainToTheEnd()
	{
		NewGame();
		Player.Wait(300);
		Player.Click("exit");
		Player.Wait(200);
		Assert.True(TutoBulle.existBulle);
		Assert.Equal("Welcome! Explore the place and tap whatever catches your eye.", Text("TutoBulle0/TutoBig/Text"));
		Player.Click("Close");
		Player.Click("MailBox");
		Player.Click("page");
		Player.Wait(200);
		Player.Click("Key");
		Player.Click("Key");
		Player.Wait(150);
		// Each text must be among the active labels before Close moves the chain on to the next
		// one.
		string[] chain = { "The item is now in your inventory, at the bottom of the screen.", "Drag an item from the inventory onto the scene to use it.",
			"Spread two fingers on the screen to zoom in.", "Double-tap to zoom out again." };
		foreach (string text in chain)
		{
			Player.Wait(150);
			Assert.Contains(text, Host.Active<UILabel>().Select(l => l.text));
			Player.Click("Close");
		}
		Player.Wait(100);
		// The end of the chain leaves -2 in tutoIndex[0] and removes the bubble.
		Assert.Equal(-2, Profile.tutoIndex[0]);
		Assert.False(TutoBulle.existBulle);
		Assert.Null(GameObject.Find("TutoBulle0"));
		NoErrors();
	}

	[Fact]
	public void TheGuideComesOnceAScreenAndHoldsTheInputWhileShown()
	{
		NewGame();
		Player.Wait(200);
		Assert.True(Girl.existGirl);
		Assert.True(Profile.MainGate_GirlDisplayOrNot);
		Player.Click("MailBox");
		// While the guide is shown the mailbox click is held back, so the mailbox stays CanTake.
		Assert.Equal(GameElementStateID.CanTake, Player.Find("MailBox").GetComponent<GameElement>().currentState);
		Player.Click("bulleAndText");
		Assert.Equal("The old gate. Someone left something in the mailbox.", Text("bulleAndText"));
		Player.Click("exit");
		Assert.False(Girl.existGirl);
		Assert.Null(GameObject.Find("girlPrefab(Clone)"));
		// Continuing the saved game does not bring the gate's guide back once it has been shown.
		Continue();
		Assert.False(Girl.existGirl);
		Assert.Null(GameObject.Find("girlPrefab(Clone)"));

		// The guide of the well is the first one; the shed's is the second, whatever came before.
		Profile.currentScreen = ScreenID.Well;
		// The profile is saved on the Well in Exploration, so Continue resumes there.
		Profile.screens[(int)ScreenID.Well].gameMode = GameMode.Exploration;
		Save.SaveData();
		Continue();
		Go("NavBox_MainMap");
		Player.Click("NavBox_GardeningHouse");
		Player.Wait(200);
		Assert.True(Player.Find("Simone_2").activeSelf);
		Assert.Null(GameObject.Find("Simone_1"));
		NoErrors();
	}

	[Fact]
	public void StrayClicksDuringAPhaseLockTheInputForAWhile()
	{
		Enter(ScreenID.Kitchen);
		// Five press-and-release pairs with a frame each, on nothing clickable, trigger the click
		// punishment.
		for (int i = 0; i < 5; i++)
		{
			Host.MouseDown();
			Host.Frame();
			Host.MouseUp();
			Host.Frame();
		}
		Assert.False(GUIManager.inputActive);
		Assert.True(Player.Find("ClickPunishment").activeSelf);
		Assert.Equal("Too many taps! Wait a moment.", GUIManager.main.UIElement[0].label.text);
		// After a wait of 6 * 60 + 5 the input is active again.
		Player.Wait(6 * 60 + 5);
		Assert.True(GUIManager.inputActive);
		NoErrors();
	}

	[Fact]
	public void TheGameMenuAsksThenGoesBackToTheTitleWithTheGameSaved()
	{
		Explore(ScreenID.Dresser);
		Player.Click("MenuButton");
		Assert.True(MenuBoutonOnclick.isPop);
		Assert.Equal("Go back to the title screen?", Text("MenuPopup/Question"));
		Player.Click("NoSprite");
		Assert.False(MenuBoutonOnclick.isPop);
		Assert.Equal("MainScreen", Application.loadedLevelName);
		// The score is set after the No answer, so only the Yes path can have saved it; ReadData
		// reloads the saved data to prove it was written.
		Profile.score = 1234;
		Player.Click("MenuButton");
		Player.Click("YesSprite");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Save.ReadData();
		Assert.Equal(1234, Profile.score);
		Assert.Equal(ScreenID.Dresser, Profile.currentScreen);
		NoErrors();
	}

	[Fact]
	public void AnElementsTextsCycle()
	{
		BeginGame();
		// Four clicks over three texts: the fourth wraps back to the first.
		string[] texts = { "The gate is locked.", "The lock needs its key.", "It will not open without its key.", "The gate is locked." };
		foreach (string text in texts)
		{
			Player.Click("GateLock");
			Assert.Equal(text, GUIManager.main.UIElement[0].label.text);
			Assert.NotNull(GUIManager.main.CurTipSign);
		}
		NoErrors();
	}

	[Fact]
	public void TwoFingersZoomOneSlidesAndADoubleTapResets()
	{
		Explore(ScreenID.Dresser);
		Camera camera = Camera.main;
		Vector2 at = new Vector2(300, 400);
		// The fingers spread from 100 apart to 350 apart, which shrinks the orthographic size
		// below the 768 default.
		Player.Touch(new[] { new Vector2(400, 400), new Vector2(500, 400) }, new[] { at, new Vector2(650, 400) });
		Assert.True(camera.orthographicSize < 768);
		// One finger dragging left from 300 to 250 moves the camera to a positive x.
		Player.Touch(new[] { at }, new[] { new Vector2(250, 400) });
		Assert.True(camera.transform.position.x > 0);
		Player.Wait(60);
		// A single tap after the wait keeps the zoom; the second tap makes a double tap that
		// resets size and position.
		Player.Touch(new[] { at }, null);
		Assert.True(camera.orthographicSize < 768);
		Player.Touch(new[] { at }, null);
		Assert.Equal(768, camera.orthographicSize);
		Assert.Equal(new Vector3(0, 0, -100), camera.transform.position);
		Assert.False(TouchCameraControl.beScaled);
		NoErrors();
	}

	[Fact]
	public void TheMusicTakesTheSavedVolumeAndThePhasesSwitchIt()
	{
		// MusicValue is set in the arrange callback, before the screen loads, so the music and
		// ambience take 0.7 at start.
		Enter(ScreenID.Kitchen, p => Save.data.MusicValue = 0.7f);
		AudioSource hot = Player.Find("MusicHot_Hoc").GetComponent<AudioSource>();
		Assert.Equal(0.7f, hot.volume);
		Assert.NotEmpty(hot.Played);
		// In the Hot phase only the hot music plays, not the adventure music.
		Assert.Null(GameObject.Find("MusicAdventure"));
		Assert.Equal(0.7f, Player.Find("Ambience").GetComponent<AudioSource>().volume);
		NoErrors();
	}
}
