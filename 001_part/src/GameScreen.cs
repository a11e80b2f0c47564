/*
 * Sets up a game screen and drives its hidden-object flow. Start gathers the GameElement
 * components under four child nodes into the static Arrays hiddenObjects, hot, others and navBox.
 * It tags them and sets their per-state flags, links dataBase to the current profile's record for
 * this screen, and enters either the saved mode or the inspector mode. changeGameMode chooses
 * which list is interactive, resets the find counters, starts the matching UI, and either restores
 * saved element states or clears them on a transition. scriptedEvents reacts to the pointer by
 * tag, and findItem counts finds, moves Hot to HiddenObjects to Exploration once a list is
 * complete, and writes states back into dataBase. hiddenObjects is rebuilt on every Start, but the
 * other three lists only when their node is set, so they can still hold an earlier screen's
 * elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class GameScreen : MonoBehaviour
{
	public GameObject background;

	public GameMode gameMode;

	public GameObject HiddenObjectsNode;

	public GameObject HotNode;

	public GameObject hotSlotSprite;

	public GameObject othersNode;

	public GameObject navigationNode;

	public Item itemObtainedOnCompleteHO;

	protected Vector3 itemObtainedPosInSlot;

	protected GameElement itemObtainedGE;

	/// <summary>
	/// Set true by findItem whenever every element of the current Hot or HiddenObjects list has
	/// been found; no code here clears it.
	/// </summary>
	[NonSerialized]
	public static bool greenback_go;

	/// <summary>
	/// Static so that other classes, such as HiddenObjectsUI, can read it; its order is the
	/// GetComponentsInChildren order, which must match the saved hoState array index for index.
	/// </summary>
	[NonSerialized]
	public static Array hiddenObjects;

	[NonSerialized]
	public static Array hot;

	[NonSerialized]
	public static Array others;

	[NonSerialized]
	public static Array navBox;

	private int maxHiddenObjects;

	[NonSerialized]
	public static int hiddenObjectsFound;

	[NonSerialized]
	public static int hotFound;

	/// <summary>
	/// The current profile's saved record for this screen; changeGameMode stores the mode here and
	/// findItem stores the element state arrays.
	/// </summary>
	[NonSerialized]
	public static sScreen dataBase;

	public GameScreen()
	{
		maxHiddenObjects = 10;
	}

	static GameScreen()
	{
	}

	public virtual void Awake()
	{
		// Done in Awake so the screen is registered before any Start, including this class's,
		// reads ScreenManager.currentScreen.
		ScreenManager.currentScreen = this;
		ScreenManager.background = background;
	}

	public virtual void setItemObtainedInfo(GameElement ge, Vector3 pos)
	{
		itemObtainedGE = ge;
		itemObtainedPosInSlot = pos;
	}

	public virtual void Start()
	{
		Item.plumeBleme_1 = true;
		hiddenObjects = new Array();
		Component[] componentsInChildren;
		if (HiddenObjectsNode != null)
		{
			// Passing true includes inactive children, so disabled elements still get an index and
			// saved arrays keep the same length.
			componentsInChildren = HiddenObjectsNode.GetComponentsInChildren(typeof(GameElement), true);
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				GameElement gameElement = componentsInChildren[i] as GameElement;
				// scriptedEvents dispatches on this tag, so hidden objects and hot elements must
				// carry their own tag.
				gameElement.gameObject.tag = "HiddenObject";
				gameElement.CurrentState = GameElementStateID.Hidden;
				gameElement.state[(int)GameElementStateID.Hidden].render = true;
				gameElement.state[(int)GameElementStateID.Hidden].interactive = true;
				gameElement.state[(int)GameElementStateID.Hidden].mouseState = MouseState.Up;
				gameElement.state[(int)GameElementStateID.Found].render = false;
				gameElement.state[(int)GameElementStateID.Found].interactive = false;
				hiddenObjects.Push(gameElement);
			}
		}
		if (HotNode != null)
		{
			hot = new Array();
			componentsInChildren = HotNode.GetComponentsInChildren(typeof(GameElement), true);
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				GameElement gameElement = (GameElement)componentsInChildren[i];
				gameElement.gameObject.tag = "Hot";
				gameElement.CurrentState = GameElementStateID.Hidden;
				gameElement.state[(int)GameElementStateID.Hidden].render = true;
				gameElement.state[(int)GameElementStateID.Hidden].interactive = true;
				gameElement.state[(int)GameElementStateID.Hidden].mouseState = MouseState.Up;
				gameElement.state[(int)GameElementStateID.Found].render = false;
				gameElement.state[(int)GameElementStateID.Found].interactive = false;
				hot.Push(gameElement);
			}
		}
		if (othersNode != null)
		{
			others = new Array();
			componentsInChildren = othersNode.GetComponentsInChildren(typeof(GameElement), true);
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				// Others are neither tagged nor reconfigured; they are only saved and restored in
				// Exploration mode.
				others.Push((GameElement)componentsInChildren[i]);
			}
		}
		if (navigationNode != null)
		{
			navBox = new Array();
			componentsInChildren = navigationNode.GetComponentsInChildren(typeof(GameElement), true);
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				GameElement gameElement = (GameElement)componentsInChildren[i];
				gameElement.gameObject.tag = "NavBox";
				// Nav boxes ignore the mouse while Idle, react to mouse Up in Go, and are hidden
				// and inert when Inactive.
				gameElement.state[(int)GameElementStateID.Idle].mouseState = MouseState.None;
				gameElement.state[(int)GameElementStateID.Go].mouseState = MouseState.Up;
				gameElement.state[(int)GameElementStateID.Inactive].render = false;
				gameElement.state[(int)GameElementStateID.Inactive].interactive = false;
				navBox.Push(gameElement);
			}
		}
		if (Save.data != null)
		{
			if (Save.data.profiles != null)
			{
				Save.data.profiles[Save.data.currentProfile].currentScreen = ScreenManager.currentScreenID;
				// The screens array is indexed by the ScreenID value, so it needs an entry for
				// every screen id.
				dataBase = Save.data.profiles[Save.data.currentProfile].screens[(int)ScreenManager.currentScreenID];
			}
			else
			{
				Debug.LogError("No Profile at GameScreen " + ScreenManager.currentScreenID);
			}
		}
		else
		{
			Debug.LogError("No Save data at GameScreen " + ScreenManager.currentScreenID);
		}
		if (dataBase != null)
		{
			// No saved mode means the inspector's gameMode is used; transition false lets saved
			// element states be loaded.
			if (dataBase.gameMode == GameMode.None)
			{
				changeGameMode(gameMode, false);
			}
			else
			{
				changeGameMode((GameMode)Enum.Parse(typeof(GameMode), ((Enum)dataBase.gameMode).ToString(), true), false);
			}
		}
		else
		{
			changeGameMode(gameMode, false);
		}
	}

	public virtual void loadGameElementStates(Array geInScreen, string[] savedData)
	{
		// An empty saved array means nothing is stored, and the elements keep the states Start
		// gave them; on a length mismatch nothing is loaded and the error is logged.
		if (savedData.Length != 0)
		{
			if (savedData.Length == geInScreen.length)
			{
				// Entry i restores element i; for example {"Found", "Hidden"} sets the first
				// element Found and the second Hidden, and setInitialized is called on each.
				for (int i = 0; i < savedData.Length; i++)
				{
					(geInScreen[i] as GameElement).currentState = (GameElementStateID)Enum.Parse(typeof(GameElementStateID), savedData[i], true);
					(geInScreen[i] as GameElement).setInitialized();
				}
			}
			else
			{
				Debug.LogError("loadGameElementStates. The GE list in saved data doesn't have the same size than the list of GE of this screen in " + gameMode + " mode");
			}
		}
	}

	/// <summary>
	/// The caller must size savedData to geInScreen.length; the enum names written here are parsed
	/// back, ignoring case, by loadGameElementStates.
	/// </summary>
	public virtual void saveGameElementStates(Array geInScreen, string[] savedData)
	{
		for (int i = 0; i < geInScreen.length; i++)
		{
			savedData[i] = ((Enum)(geInScreen[i] as GameElement).currentState).ToString();
		}
	}

	public virtual void scriptedEvents(GameElement ge, bool mouseOver)
	{
		// Returns on a null or destroyed element, using Unity's object-to-bool test.
		if (!ge)
		{
			return;
		}
		if (mouseOver)
		{
			if (ge.gameObject.CompareTag("HiddenObject"))
			{
				// The element is removed from SmartDog before it is marked Found; an element
				// already Found is only removed again.
				SmartDog.instance.RemoveItem(ge);
				if (ge.currentState == GameElementStateID.Hidden)
				{
					ge.currentState = GameElementStateID.Found;
				}
			}
			else if (ge.gameObject.CompareTag("Hot"))
			{
				SmartDog.instance.RemoveItem(ge);
				if (ge.currentState == GameElementStateID.Hidden)
				{
					ge.currentState = GameElementStateID.Found;
				}
			}
			else if (ge.gameObject.CompareTag("NavBox"))
			{
				// Idle turns into Go here, and the check that follows runs in the same call, so
				// one hover can both arm a nav box and load its target.
				if (ge.currentState == GameElementStateID.Idle)
				{
					ge.currentState = GameElementStateID.Go;
				}
				if (ge.currentState == GameElementStateID.Go && GUIManager.inputActive)
				{
					// The target screen is loaded only while the hand holds neither an Item nor a
					// HUD tool.
					if (Item.inHand == null && HUDTool.ToolInHand == null)
					{
						ScreenManager.main.loadScreen(((GameNavigation)ge.GetComponent(typeof(GameNavigation))).targetScreen);
					}
				}
			}
		}
		else
		{
			// When the pointer leaves, an armed nav box goes back to Idle and any visible tip is
			// hidden.
			if (ge.gameObject.CompareTag("NavBox") && ge.currentState == GameElementStateID.Go)
			{
				ge.currentState = GameElementStateID.Idle;
			}
			if (GUIManager.tipDisplayed)
			{
				GUIManager.main.hideTip();
			}
		}
	}

	public virtual void changeGameMode(GameMode gm, bool transition)
	{
		// Any particle object held by SmartDog is destroyed before the mode changes.
		if (SmartDog.instance.CurParticalGe)
		{
			UnityEngine.Object.DestroyImmediate(SmartDog.instance.CurParticalGe);
			SmartDog.instance.CurParticalGe = null;
		}
		gameMode = gm;
		GUIManager.main.updateDisplay(gm);
		switch (gm)
		{
		case GameMode.Map:
			break;
		case GameMode.Hot:
		{
			// Entering Hot resets the counter, disables hidden objects and enables hot elements;
			// in the Vestibule the Hot UI starts only if the profile's isLightUp is set.
			hotFound = 0;
			foreach (GameElement gameElement in hiddenObjects)
			{
				gameElement.setStateInteractive(GameElementStateID.Hidden, false);
			}
			foreach (GameElement gameElement in hot)
			{
				gameElement.setStateInteractive(GameElementStateID.Hidden, true);
			}
			if (ScreenManager.currentScreenID != ScreenID.Vestibule)
			{
				HotUI.main.init();
			}
			else if (Save.data.profiles[Save.data.currentProfile].isLightUp)
			{
				HotUI.main.init();
			}
			break;
		}
		case GameMode.HiddenObjects:
		{
			// Item.hintNavTemp_4 is set when finishing the hidden objects gives no item; otherwise
			// both hint flags are cleared.
			if (ScreenManager.currentScreen.itemObtainedOnCompleteHO == null)
			{
				Item.hintNavTemp_4 = true;
			}
			else
			{
				Item.hintNavTemp_4 = false;
				Item.hintNavTemp_2 = false;
			}
			hiddenObjectsFound = 0;
			foreach (GameElement gameElement in hiddenObjects)
			{
				gameElement.setStateInteractive(GameElementStateID.Hidden, true);
			}
			// hot is null until a screen with a hot node has started.
			if (hot != null)
			{
				foreach (GameElement gameElement in hot)
				{
					gameElement.setStateInteractive(GameElementStateID.Hidden, false);
				}
			}
			HiddenObjectsUI.main.init();
			// The hot layer is switched off once hidden-object search begins.
			if (HotNode)
			{
				HotNode.SetActive(false);
			}
			break;
		}
		case GameMode.Complete:
		case GameMode.Exploration:
			// Moves the pending Item.hintNavTemp_4 flag into Item.hintNavTemp_2 when only the
			// first is set.
			if (!Item.hintNavTemp_2 && Item.hintNavTemp_4)
			{
				Item.hintNavTemp_2 = true;
				Item.hintNavTemp_4 = false;
			}
			if (HotNode)
			{
				HotNode.SetActive(false);
			}
			if (HiddenObjectsNode)
			{
				HiddenObjectsNode.SetActive(false);
			}
			// Nav boxes are forced to Go only on a direct load, not after a mode transition.
			if (navigationNode && !transition)
			{
				foreach (GameElement gameElement in navBox)
				{
					gameElement.currentState = GameElementStateID.Go;
				}
			}
			break;
		}
		if (dataBase != null)
		{
			if (transition)
			{
				if (gm == GameMode.HiddenObjects && HiddenObjectsNode)
				{
					// On a transition into HiddenObjects the saved array is emptied, so the next
					// load finds length 0 and keeps the fresh states.
					dataBase.hoState = new string[0];
				}
			}
			else
			{
				// On a direct load, only the list that belongs to the new mode is restored, and
				// only if its node exists.
				if (gm == GameMode.HiddenObjects && HiddenObjectsNode)
				{
					loadGameElementStates(hiddenObjects, dataBase.hoState);
				}
				if (gm == GameMode.Hot && HotNode)
				{
					loadGameElementStates(hot, dataBase.hotState);
				}
				if (gm == GameMode.Exploration && othersNode)
				{
					loadGameElementStates(others, dataBase.othersState);
				}
			}
			// The mode is saved on every call, so Start resumes it next time.
			dataBase.gameMode = gm;
		}
		else
		{
			Debug.LogError("No Profile at GameScreen " + ScreenManager.currentScreenID);
		}
	}

	/// <summary>
	/// Called once per find. Score is added only after the screen has loaded. For example, with
	/// three hot elements the third call makes hotFound 3, which equals hot.length, and the game
	/// changes to HiddenObjects with transition true.
	/// </summary>
	public virtual void findItem(Item item)
	{
		switch (gameMode)
		{
		case GameMode.Hot:
		{
			// Only a find made by the player scores; restoring saved Found states runs while the screen loads.
			if (ScreenManager.currentScreenLoaded)
				GameScore.IncreaseScore(100);
			hotFound++;
			HotUI.main.updateHotLabel();
			if (hotFound == hot.length)
			{
				greenback_go = true;
				changeGameMode(GameMode.HiddenObjects, true);
				InputDetection.instance.ResetClickCount();
			}
			// States are saved after any mode change, so the list just completed is saved with its
			// final Found states; nothing is saved while the screen is still loading.
			if (ScreenManager.currentScreenLoaded && dataBase != null && HotNode)
			{
				dataBase.hotState = new string[hot.length];
				saveGameElementStates(hot, dataBase.hotState);
			}
			break;
		}
		case GameMode.HiddenObjects:
		{
			if (ScreenManager.currentScreenLoaded)
				GameScore.IncreaseScore(200);
			hiddenObjectsFound++;
			if (hiddenObjectsFound == hiddenObjects.length)
			{
				greenback_go = true;
				changeGameMode(GameMode.Exploration, true);
				// The first completion of any screen except MainGate writes Complete into the
				// profile's record after changeGameMode wrote Exploration, and logs a Flurry event
				// with the profile index.
				if (Save.data.profiles[Save.data.currentProfile].screens[(int)ScreenManager.currentScreenID].completeCount == 0 && ScreenManager.currentScreenID != ScreenID.MainGate)
				{
					Save.data.profiles[Save.data.currentProfile].screens[(int)ScreenManager.currentScreenID].gameMode = GameMode.Complete;
					Dictionary<string, string> dictionary = new Dictionary<string, string>();
					dictionary.Add("Profile", Save.data.currentProfile.ToString());
					MFlurryAnd.GetInstance().logEventWithParameters("Complete a screen", dictionary, false);
				}
			}
			if (ScreenManager.currentScreenLoaded && dataBase != null && HiddenObjectsNode)
			{
				dataBase.hoState = new string[hiddenObjects.length];
				saveGameElementStates(hiddenObjects, dataBase.hoState);
			}
			break;
		}
		case GameMode.Exploration:
			// Exploration only saves the others list; it has no counter.
			if (ScreenManager.currentScreenLoaded && dataBase != null && othersNode)
			{
				dataBase.othersState = new string[others.length];
				saveGameElementStates(others, dataBase.othersState);
			}
			break;
		}
	}

	public virtual void Main()
	{
	}

	public virtual void Update()
	{
	}

	// Screen functions that element states reach by name (GameElement.callFunction); the screens
	// that have them override these.
	public virtual IEnumerator openMainGate()
	{
		yield break;
	}

	public virtual IEnumerator playMovieFinished()
	{
		yield break;
	}

	public virtual void use_MainGate_Key()
	{
	}

	public virtual void activate_MainGate_Key()
	{
	}

	public virtual IEnumerator YieldWords()
	{
		yield break;
	}
}
