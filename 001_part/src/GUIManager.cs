/*
 * Runs the game's on-screen interface. Each frame, Update casts a ray from the mouse against the
 * "ActiveGE" layer. It keeps the hovered GameElement in the static GEUnderMouse and sends enter,
 * leave and click events to the current screen's scriptedEvents. updateDisplay picks the panel
 * layout, the Return/Exit buttons and the active music object from a GameMode, then clears the
 * hover. The top text (UIElement[0]) and the tip (UIElement[1]) are shown by the displayUIElement
 * coroutine and hidden by hideUIElement, either at once or faded with TweenColor components.
 * Update also spawns and later destroys navigation-hint cursors, driven by the static
 * Item.hintNavTemp flags. Awake sets main and refScreenSize before the layout code reads them.
 */
using UnityScript.Lang;
using System;
using Boo.Lang;

[Serializable]
[UnityEngine.ExecuteInEditMode]
public class GUIManager : UnityEngine.MonoBehaviour
{
	public HUDTool hud;
	public exSpriteFont[] label;
	public SoundList sound;
	public UnityEngine.GameObject[] GameUI;
	public UnityEngine.GameObject GUINode;
	public ReturnOrExitButtonHandler returnButton;
	public ReturnOrExitButtonHandler exitButton;
	public UnityEngine.GameObject inventory;
	public UnityEngine.GameObject inventoryItems;
	public Inventory inventoryScript;
	public UnityEngine.GameObject hiddenObjects;
	public UnityEngine.GameObject hiddenObjectsItems;
	public UnityEngine.GameObject hot;
	public UnityEngine.GameObject hotItems;
	public UnityEngine.GameObject Dog;
	public UnityEngine.GameObject Bag;
	public UnityEngine.GameObject[] particles;
	public UIElementS[] UIElement;
	public UnityEngine.Camera GUICamera;
	/// <summary>
	/// Only written in this class: Start sets it five seconds ahead, and Update moves it to the
	/// current time once more than one second has passed since it.
	/// </summary>
	private float GameplayTime;
	public UILabel returnText;
	public UILabel exitText;
	
	[System.NonSerialized]
	public static bool changeMusic;
	public UnityEngine.GameObject AdventureMusic;
	public UnityEngine.GameObject HotMusic;
	
	[System.NonSerialized]
	public static bool activateMouse = true;
	[System.NonSerialized]
	public static bool inputActive = true;
	
	/// <summary>
	/// Set in Awake; Update itself reads CurTipSign through it.
	/// </summary>
	[System.NonSerialized]
	public static GUIManager main;
	[System.NonSerialized]
	public static UnityEngine.Vector3 halfScreen;
	/// <summary>
	/// The element the pointer rests on, shared statically; null when nothing is hovered, and
	/// cleared by resetCursor.
	/// </summary>
	[System.NonSerialized]
	public static GameElement GEUnderMouse;
	/// <summary>
	/// State of GEUnderMouse when it was last stored; a change counts as a new hover even on the
	/// same element.
	/// </summary>
	[System.NonSerialized]
	public static GameElementStateID previousState;
	/// <summary>
	/// Height is fixed at 768 and width follows the screen's aspect ratio (see Awake).
	/// </summary>
	[System.NonSerialized]
	public static UnityEngine.Vector2 refScreenSize;
	[System.NonSerialized]
	public static bool tipDisplayed;
	[System.NonSerialized]
	public static bool puzzleFragmentOK;
	
	public UnityEngine.GameObject[] cursorMove;
	public UnityEngine.Component[] hintNavigation;
	public UnityEngine.GameObject[] destroyNav;
	public UnityEngine.GameObject green_backgound;
	/// <summary>
	/// Set whenever the hover element or its state changes and cleared when the pointer leaves;
	/// used by the click-count reset check in Update.
	/// </summary>
	private GameElement lastClickGe;
	/// <summary>
	/// True while navigation-hint cursors exist; it blocks re-arming hints until the cleanup at the
	/// end of Update clears it.
	/// </summary>
	private bool ISExitNav;
	public UnityEngine.GameObject rightItemSign;
	public UnityEngine.GameObject TipSign;
	/// <summary>
	/// Instance of rightItemSign that follows the mouse while the held item matches the hovered
	/// element; destroyed on leave, click, element change or resetCursor.
	/// </summary>
	private UnityEngine.GameObject CurItemSign;
	/// <summary>
	/// When set, Update destroys it TipSignIntervalTime seconds after TipSignBeginTime, or on a
	/// click on a hovered element.
	/// </summary>
	public UnityEngine.GameObject CurTipSign;
	public int TipSignIntervalTime;
	public float TipSignBeginTime;
	/// <summary>
	/// GameObject names for which the right-item sign also needs the current state's sName to be
	/// "CanUse".
	/// </summary>
	private System.Collections.Generic.List<string> SpeActiList = new System.Collections.Generic.List<string>();
	/// <summary>
	/// displayTopText sets it false, and Update sets it back to true 6.5 seconds after
	/// IsHideTipTime.
	/// </summary>
	public bool IsHideTip = true;
	public float IsHideTipTime;
	
	/// <summary>
	/// Extra width added to a background when displayUIElement scales it to its label.
	/// </summary>
	public float uiElementWidthMargin = 20;
	
	public void  Awake()
	{
		// Assigned first so that code reaching the instance through the static field works from
		// here on.
		main = this;
		HotMusic.SetActive(false);
		AdventureMusic.SetActive(true);
		LocCtrl.i.LoadDB();
		returnText.text = LocCtrl.i.db.GetMessage(80);
		exitText.text = LocCtrl.i.db.GetMessage(159);
		// The integer division truncates before the cast: a 1920x1080 screen gives 1920*768/1080 =
		// 1365, so refScreenSize is (1365, 768).
		refScreenSize = new UnityEngine.Vector2((float) (UnityEngine.Screen.width * 768 / UnityEngine.Screen.height), 768);
		// Both panels start hidden. hideUIElement returns at once if a label is already inactive.
		hideUIElement(UIElement[0], 0);
		hideUIElement(UIElement[1], 0);
		tipDisplayed = false;
		resetCursor();
		// Must follow the refScreenSize assignment, which it reads.
		adaptGUIToScreen();
	}

	public void  Start()
	{
		GameplayTime = UnityEngine.Time.time + 5;
	}


	/// <summary>
	/// Pins Dog to the right edge and Bag to the left edge of the reference width, then gives the
	/// inventory, hidden-objects and hot panels Dog's height. With a width of 1365, Dog x = 682.5 +
	/// 0.5 = 683 and Bag x = -682.5.
	/// </summary>
	public void  adaptGUIToScreen()
	{
		float dogX = refScreenSize.x / 2 + 0.5f; UnityEngine.Vector3 dogPosition = Dog.gameObject.transform.position; dogPosition.x = dogX; Dog.gameObject.transform.position = dogPosition;
		float bagX = -refScreenSize.x / 2; UnityEngine.Vector3 bagPosition = Bag.gameObject.transform.position; bagPosition.x = bagX; Bag.gameObject.transform.position = bagPosition;
		float inventoryY = Dog.gameObject.transform.position.y; UnityEngine.Vector3 inventoryPosition = inventory.gameObject.transform.position; inventoryPosition.y = inventoryY; inventory.gameObject.transform.position = inventoryPosition;
		float hiddenObjectsY = Dog.gameObject.transform.position.y; UnityEngine.Vector3 hiddenObjectsPosition = hiddenObjects.gameObject.transform.position; hiddenObjectsPosition.y = hiddenObjectsY; hiddenObjects.gameObject.transform.position = hiddenObjectsPosition;
		float hotY = Dog.gameObject.transform.position.y; UnityEngine.Vector3 hotPosition = hot.gameObject.transform.position; hotPosition.y = hotY; hot.gameObject.transform.position = hotPosition;
	}

	public void  playSound(UnityEngine.AudioClip snd)
	{
		// Plays through the component's AudioSource only when sounds are enabled in the saved
		// data.
		if (Save.data.areSoundsON)
		{
			audio.PlayOneShot(snd);
		}
	}
	
	public void  Update()
	{
		// Timed removal of the tip sign, checked every frame even while a popup is open.
		if (CurTipSign != null && UnityEngine.Time.time - TipSignBeginTime >= TipSignIntervalTime)
		{
			UnityEngine.Object.DestroyImmediate(CurTipSign);
			CurTipSign = null;
		}
		
		// Measured from the IsHideTipTime stamp that displayTopText sets.
		if(!IsHideTip && UnityEngine.Time.time - IsHideTipTime >= 6.5f)
			IsHideTip = true;
		
		if (UnityEngine.Time.time - GameplayTime > 1)
			GameplayTime = UnityEngine.Time.time;
			
		// While MenuBoutonOnclick.isPop is set, all hover, click and hint handling is skipped;
		// only the navigation cleanup after this block still runs.
		if (!MenuBoutonOnclick.isPop) {
			if (UnityEngine.Camera.main == null) {
				return;
			}
			if (!inputActive) {
				return;
			}
			if (!ScreenManager.currentScreenLoaded) {
				return;
			}
			UnityEngine.Vector3 screenPosition = UnityEngine.Input.mousePosition;
			// With tool 0 the ray starts 30 pixels left and 25 up from the mouse, so (500,300)
			// becomes (470,325); tool 3 uses 27 and 17; other tools use the raw position.
			if (HUDTool.instance.toolSelected != -1) {
				int  selectedTool = HUDTool.instance.toolSelected;
				if (selectedTool == 0) {
					screenPosition.x = (screenPosition.x - 30);
					screenPosition.y = (screenPosition.y + 25);
				} else if (selectedTool == 3) {
					screenPosition.x = (screenPosition.x - 27);
					screenPosition.y = (screenPosition.y + 17);
				}
			}
			UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(screenPosition);
			UnityEngine.RaycastHit hit = default(UnityEngine.RaycastHit);
			// Bit mask for the "ActiveGE" layer. NameToLayer returns -1 for an unknown name, which
			// & 31 turns into layer 31.
			int layerMask = 1 << (UnityEngine.LayerMask.NameToLayer("ActiveGE") & 31);
			// Kept so that leaving an element can be detected after GEUnderMouse is updated below.
			GameElement lastGEUnderMouse = GEUnderMouse;
			bool touchNewGE = false;
			bool touchable = false;
			// && binds tighter than ||. On the main map, hover is tested only on the frame the
			// left button is released; on every other screen it is tested every frame.
			if (ScreenManager.currentScreenID == ScreenID.MainMap && UnityEngine.Input.GetMouseButtonUp(0) || ScreenManager.currentScreenID != ScreenID.MainMap) {
				// Any open overlay, or an unfinished load, drops the hover through resetCursor.
				if (!Girl.existGirl && !MainGate.moviePlay && !TutoBulle.existBulle && LoadingScreen.loadingOver && ScreenManager.currentScreenLoaded && !Carnet.existCarnet) {
					// While the camera is scaled, hover is tested only with an item or a tool in
					// hand.
					if (!TouchCameraControl.beScaled || Item.inHand != null || HUDTool.ToolInHand != null) {
						// The green background or a playing hot animation also blocks hover; the
						// ray reaches 200 units.
						if (!green_backgound.activeSelf && !hot.animation.isPlaying && UnityEngine.Physics.Raycast(ray, out hit, 200, layerMask)) {
							GameElement tmpGE = null;
							bool maskInUse = false;
							// Mask colliders give their parent's GameElement and get a pixel test.
							// NavBox and Inventory give their own GameElement but end the whole
							// Update when something is in hand or moving. That return also skips
							// the navigation cleanup for that frame.
							if (hit.collider.CompareTag("Mask") && hit.collider.gameObject.transform.parent != null) {
								maskInUse = true;
								tmpGE = (GameElement) hit.collider.gameObject.transform.parent.gameObject.GetComponent(typeof(GameElement));
							} else if (hit.collider.CompareTag("NavBox")) {
								if (Item.inHand != null || HUDTool.ToolInHand != null || Item.itemMove) {
									return;
								}
								tmpGE = (GameElement) hit.collider.gameObject.GetComponent(typeof(GameElement));
							} else if (hit.collider.CompareTag("Inventory")) {
								if (Item.inHand != null || HUDTool.ToolInHand != null || Item.itemMove) {
									return;
								}
								tmpGE = (GameElement) hit.collider.gameObject.GetComponent(typeof(GameElement));
							}
							// Any other tag leaves tmpGE null, which clears the hover through
							// resetCursor.
							if (tmpGE != null && !Item.itemMove) {
								if (maskInUse) {
									// TexUtils.touchMask decides, from the mask texture at the
									// hit's texture coordinate, whether this point counts as a
									// touch.
									touchable = TexUtils.touchMask(hit.collider.gameObject.renderer.material.mainTexture as UnityEngine.Texture2D, hit.textureCoord);
								} else {
									touchable = true;
								}
								if (touchable) {
									// Moving to a different element drops the previous element's
									// item sign.
									if (GEUnderMouse != tmpGE) {
										if (CurItemSign != null) {
											UnityEngine.Object.DestroyImmediate(CurItemSign);
											CurItemSign = null;
										}
										touchNewGE = true;
									}
									// Storing on a state change as well keeps previousState equal
									// to the element's current state.
									if (touchNewGE || previousState != tmpGE.currentState) {
										GEUnderMouse = tmpGE;
										previousState = tmpGE.currentState;
										lastClickGe = GEUnderMouse;
									}
								} else if (CurItemSign != null) {
									UnityEngine.Object.DestroyImmediate(CurItemSign);
									CurItemSign = null;
								}
							} else if (GEUnderMouse) {
								resetCursor();				
							}
						} else if (GEUnderMouse) {
							resetCursor();				
						}	
					} else if (GEUnderMouse) {
						resetCursor();				
					}
				} else if (GEUnderMouse) {
					resetCursor();
				}
			} else if (GEUnderMouse) {
				resetCursor();
			}
			//item in hand - right item sign
			if (GEUnderMouse) {
				// The sign needs a held item whose prefab equals the itemRequired of state 0 (the
				// first state, whatever the current state is). NavBox and Inventory elements never
				// get one.
				if (null == CurItemSign) {
					if (touchable && GEUnderMouse != null && !GEUnderMouse.gameObject.CompareTag("Inventory") && !GEUnderMouse.gameObject.CompareTag("NavBox") && Item.inHand != null) {
						bool special = false;
						if (this.SpeActiList.Contains(GEUnderMouse.gameObject.name)) {
							special = true;
						}
						// Parsed as (special && sName == "CanUse") || !special.
						if (special && GEUnderMouse.state[(int) GEUnderMouse.currentState].sName == "CanUse" || !special) {
							if (Item.inHand.prefab == GEUnderMouse.state[0].itemRequired) {
								UnityEngine.Vector3 signPosition = GUICamera.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
								// z = -80 places the sign at a fixed depth in front of the GUI
								// camera.
								signPosition.z = -80f;
								CurItemSign = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(rightItemSign, signPosition, UnityEngine.Quaternion.identity);
							}
						}
					}
				}
				// A click on the hovered element removes the tip sign, sends the enter/click
				// event, then drops the item sign.
				if (UnityEngine.Input.GetMouseButtonUp(0)) {
					if (main.CurTipSign != null)
					{
						UnityEngine.Object.DestroyImmediate(main.CurTipSign);
						main.CurTipSign = null;
					}
					ScreenManager.currentScreen.scriptedEvents(GEUnderMouse, true);
					if (CurItemSign != null) {
						UnityEngine.Object.DestroyImmediate(CurItemSign);
						CurItemSign = null;
					}
				}
			} else if (lastGEUnderMouse) {
				lastClickGe = null;
				if (CurItemSign != null) {
					UnityEngine.Object.DestroyImmediate(CurItemSign);
					CurItemSign = null;
				}
				ScreenManager.currentScreen.scriptedEvents(lastGEUnderMouse, false);
			}
			//item in hand - right item sign
			if(GEUnderMouse && CurItemSign != null){
				CurItemSign.transform.position = GUICamera.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
				UnityEngine.Vector3 followPosition = CurItemSign.transform.position; followPosition.z = -80; CurItemSign.transform.position = followPosition;
			}else if(CurItemSign != null){
				UnityEngine.Object.DestroyImmediate(CurItemSign);
				CurItemSign = null;
			}
			
			// Tutorial slot 0 opens the first time the profile is on MainGate while its index is
			// -1. Setting the index stops it from firing again.
			if (Save.data.profiles[Save.data.currentProfile].currentScreen == ScreenID.MainGate && Save.data.profiles[Save.data.currentProfile].tutoIndex[0] == - 1)  {
				Save.data.profiles[Save.data.currentProfile].openTuto[0] = true;
				Save.data.profiles[Save.data.currentProfile].tutoIndex[0] = 58;
				Save.data.profiles[Save.data.currentProfile].isBigTuto[0] = true;
			}
			// Same one-time pattern for slot 7, once the hot panel is visible and its animation
			// has finished.
			if (!Girl.existGirl && hot.activeSelf && !hot.gameObject.animation.isPlaying && Save.data.profiles[Save.data.currentProfile].tutoIndex[7] == - 1)  {
				Save.data.profiles[Save.data.currentProfile].openTuto[7] = true;
				Save.data.profiles[Save.data.currentProfile].tutoIndex[7] = 60;
				Save.data.profiles[Save.data.currentProfile].isBigTuto[7] = true;
			}
			// When Products[3] is false, a left release that hits nothing on the "GUI" layer, with
			// lastClickGe set, resets the click counter.
			if (!Save.data.Products[3] && UnityEngine.Input.GetMouseButtonUp(0) && !UnityEngine.Physics.Raycast(ray, out hit, 200, 1 << (UnityEngine.LayerMask.NameToLayer("GUI") & 31)) && lastClickGe != null) {
				InputDetection.instance.ResetClickCount();
			}
			// Space sends a click event to every element in the visible list: the hot list if that
			// panel is active, otherwise the hidden-objects list.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space) && !TutoBulle.existBulle && LoadingScreen.loadingOver && !Carnet.existCarnet) {
				if (hot.activeSelf) {
					int i = 0;
					for (; i < GameScreen.hot.length; i++) {
						GameElement ge = GameScreen.hot[i] as GameElement;
						ScreenManager.currentScreen.scriptedEvents(ge, true);
					}
				} else if (hiddenObjects.activeSelf) {
					int i = 0;
					for (; i < GameScreen.hiddenObjects.length; i++) {
						GameElement ge = GameScreen.hiddenObjects[i] as GameElement;
						ScreenManager.currentScreen.scriptedEvents(ge, true);
					}
				}
			}
			// While the tip background is shown, the tip panel follows the mouse in -1..1
			// coordinates, keeping its own z. On a 1280-pixel-wide camera, x = 960 gives 2*0.75 -
			// 1 = 0.5.
			if ((UIElement[1] as UIElementS).background.gameObject.activeSelf) {
				UnityEngine.Vector3 mouse = UnityEngine.Input.mousePosition;
				mouse.x = 2 * (mouse.x/UnityEngine.Camera.mainCamera.pixelWidth) - 1;
				mouse.y = 2 * (mouse.y/UnityEngine.Camera.mainCamera.pixelHeight) - 1;
				mouse.z = (UIElement[1] as UIElementS).panel.gameObject.transform.position.z;
				(UIElement[1] as UIElementS).panel.gameObject.transform.position = mouse;
			}
			// A pending hint with no cursors on screen is armed right away on Exploration and
			// Complete screens.
			if(Item.hintNavTemp_2 && !ISExitNav && destroyNav == null){
				if(ScreenManager.currentScreen.gameMode == GameMode.Exploration || ScreenManager.currentScreen.gameMode == GameMode.Complete)
					Item.hintNavTemp = true;
			}
			// Exploration and Complete can show navigation hints and the modes before them cannot;
			// hintNavTemp is cleared in the lower modes so a pending hint waits for a suitable screen.
			if(!ISExitNav && !Item.hintNavTemp && ScreenManager.currentScreen.gameMode > GameMode.Hot && Item.hintNavTemp_2){
				// Consumes the pending flag, so this re-arming happens once per hintNavTemp_2
				// request.
				Item.hintNavTemp = true;
				Item.hintNavTemp_2 = false;
			}
			if (Item.hintNavTemp && ScreenManager.currentScreen.gameMode < GameMode.Exploration) {
				Item.hintNavTemp = false;
			}
			// Spawns the hints once per arming, because hintNavTemp is cleared first.
			if (ScreenManager.currentScreen.gameMode > GameMode.Hot && ScreenManager.currentScreenLoaded && Item.hintNavTemp) {
				Item.hintNavTemp = false;
				if (UnityEngine.GameObject.Find("Navigation")) {
					// GetComponentsInChildren includes the "Navigation" object's own Transform at
					// index 0. That is why hints need Length > 1 and the loop starts at 1.
					hintNavigation = UnityEngine.GameObject.Find("Navigation").GetComponentsInChildren<UnityEngine.Transform>();
					if (hintNavigation.Length > 1) {
						// Filled at i - 1, so the last slot stays null.
						destroyNav = new UnityEngine.GameObject[hintNavigation.Length];
						ISExitNav = true;
						int i = 1;
						for (; i < hintNavigation.Length; i++) {
							UnityEngine.GameObject moveCursor = null;
							// Every child must carry a GameNavigation. Its orientation picks
							// cursorMove[0] to [7], clockwise from top. Each cursor gets z = -30,
							// and top-left is also shifted 60 units right. Any other orientation
							// stores null.
							Orientation or = ((GameNavigation) hintNavigation[i].gameObject.GetComponent(typeof(GameNavigation))).orientation;
							if (or == Orientation.moveTop) {
								moveCursor = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(cursorMove[0], hintNavigation[i].gameObject.transform.position, UnityEngine.Quaternion.identity);
								UnityEngine.Vector3 cursorPosition = moveCursor.transform.position; cursorPosition.z = -30; moveCursor.transform.position = cursorPosition;
							} else if (or == Orientation.moveTopRight) {
								moveCursor = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(cursorMove[1], hintNavigation[i].gameObject.transform.position, UnityEngine.Quaternion.identity);
								UnityEngine.Vector3 cursorPosition = moveCursor.transform.position; cursorPosition.z = -30; moveCursor.transform.position = cursorPosition;
							} else if (or == Orientation.moveRight) {
								moveCursor = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(cursorMove[2], hintNavigation[i].gameObject.transform.position, UnityEngine.Quaternion.identity);
								UnityEngine.Vector3 cursorPosition = moveCursor.transform.position; cursorPosition.z = -30; moveCursor.transform.position = cursorPosition;
							} else if (or == Orientation.moveDownRight) {
								moveCursor = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(cursorMove[3], hintNavigation[i].gameObject.transform.position, UnityEngine.Quaternion.identity);
								UnityEngine.Vector3 cursorPosition = moveCursor.transform.position; cursorPosition.z = -30; moveCursor.transform.position = cursorPosition;
							} else if (or == Orientation.moveDown) {
								moveCursor = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(cursorMove[4], hintNavigation[i].gameObject.transform.position, UnityEngine.Quaternion.identity);
								UnityEngine.Vector3 cursorPosition = moveCursor.transform.position; cursorPosition.z = -30; moveCursor.transform.position = cursorPosition;
							} else if (or == Orientation.moveDownLeft) {
								moveCursor = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(cursorMove[5], hintNavigation[i].gameObject.transform.position, UnityEngine.Quaternion.identity);
								UnityEngine.Vector3 cursorPosition = moveCursor.transform.position; cursorPosition.z = -30; moveCursor.transform.position = cursorPosition;
							} else if (or == Orientation.moveLeft) {
								moveCursor = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(cursorMove[6], hintNavigation[i].gameObject.transform.position, UnityEngine.Quaternion.identity);
								UnityEngine.Vector3 cursorPosition = moveCursor.transform.position; cursorPosition.z = -30; moveCursor.transform.position = cursorPosition;
							} else if (or == Orientation.moveTopLeft) {
								moveCursor = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(cursorMove[7], hintNavigation[i].gameObject.transform.position, UnityEngine.Quaternion.identity);
								UnityEngine.Vector3 cursorPosition = moveCursor.transform.position; cursorPosition.z = -30; moveCursor.transform.position = cursorPosition;
								float shiftedX = moveCursor.transform.position.x + 60; UnityEngine.Vector3 shiftedPosition = moveCursor.transform.position; shiftedPosition.x = shiftedX; moveCursor.transform.position = shiftedPosition;
							}
							destroyNav[i - 1] = moveCursor;
						}
						// Records, for the profile's tempScreen, that the navigation tip has been
						// shown.
						Save.data.profiles[Save.data.currentProfile].NavigationTip[(int) Save.data.profiles[Save.data.currentProfile].tempScreen] = true;
					}
				}
			}
		}
		// Runs even while a popup is open. It removes the hint cursors when hintNavTemp_3 is set
		// or the screen is not loaded, then clears ISExitNav so hints can be armed again.
		if ((Item.hintNavTemp_3 == true || !ScreenManager.currentScreenLoaded) && destroyNav != null) {
			if (destroyNav.Length > 1) {
				int i = 0;
				for (; i < destroyNav.Length; i++) {
					UnityEngine.Object.Destroy(destroyNav[i]);
				}
			}
			destroyNav = null;
			Item.hintNavTemp_3 = false;
			ISExitNav = false;
		}
	}
	
	
	/// <summary>
	/// Sends no leave event itself. When called inside Update, the leave event still fires because
	/// lastGEUnderMouse was captured first; from updateDisplay it does not.
	/// </summary>
	public void  resetCursor()
	{
		GEUnderMouse = null;
		if (CurItemSign != null) {
			UnityEngine.Object.DestroyImmediate(CurItemSign);
			CurItemSign = null;
		}
	}

	public void  hideGameUI()
	{
		GUINode.SetActive(false);
	}

	/// <summary>
	/// Hides both text panels at once, applies the layout and buttons for the mode, and clears the
	/// hover last so a stale element from the old layout is dropped. None and Map show only the
	/// cursor and no buttons.
	/// </summary>
	public void  updateDisplay(GameMode gm)
	{
		Girl.isSimoneCome = gm;
		hideTipImmediate();
		hideTopTextImmediate();
		GameMode  mode = gm;
		if (mode == GameMode.None) {
			displayCursorOnly();
			returnButton.hide();
			exitButton.hide();
		} else if (mode == GameMode.Map) {
			displayCursorOnly();
			returnButton.hide();
			exitButton.hide();
		} else if (mode == GameMode.HiddenObjects) {
			displayHiddenObjectsUI();
			returnButton.display();
			exitButton.hide();
		} else if (mode == GameMode.Hot) {
			// On Vestibule, Hot mode shows the hot panel only when the profile's isLightUp is set,
			// and the inventory otherwise; Return is shown either way.
			if (ScreenManager.currentScreenID != ScreenID.Vestibule) {
				displayHotUI();
				returnButton.display();
				exitButton.hide();
			} else {
				if (Save.data.profiles[Save.data.currentProfile].isLightUp) {
					displayHotUI();
					returnButton.display();
					exitButton.hide();
				} else {
					displayInventoryUI();
					returnButton.display();
					exitButton.hide();
				}
			}
				
		} else if (mode == GameMode.Exploration) {
			displayInventoryUI();
			// Puzzle shows only Return, MainGate shows neither button, and other screens show only
			// Exit.
			if (ScreenManager.currentScreenID == ScreenID.Puzzle) {
				returnButton.display();
				exitButton.hide();
			} else if (ScreenManager.currentScreenID == ScreenID.MainGate) {
				returnButton.hide();
				exitButton.hide();
			} else {
				returnButton.hide();
				exitButton.display();
			}
		} else if (mode == GameMode.Complete) {
			displayInventoryUI();
			returnButton.hide();
			exitButton.display();
		}
		resetCursor();
	}
	
	/// <summary>
	/// Turns the GUI root on but every panel, Dog and Bag off; the music objects are left as they
	/// are.
	/// </summary>
	public void  displayCursorOnly()
	{
		GUINode.SetActive(true);
		hiddenObjects.SetActive(false);
		inventory.SetActive(false);
		hot.SetActive(false);
		Dog.SetActive(false);		
		Bag.SetActive(false);		
	}
	
	/// <summary>
	/// Refreshes the inventory contents and switches to the adventure music.
	/// </summary>
	public void  displayInventoryUI()
	{
		GUINode.SetActive(true);
		inventory.SetActive(true);
		hiddenObjects.SetActive(false);
		hot.SetActive(false);
		Dog.SetActive(true);		
		Bag.SetActive(true);	
		TouchCameraControl.main.CameraReduction();
		Inventory.main.updateInventoryDisplay(false);
		// Shows the green background only when GameScreen requested it, and consumes the request.
		if (GameScreen.greenback_go)
		{
			green_backgound.SetActive(true);
			GameScreen.greenback_go = false;
		}
		HotMusic.SetActive(false);			
		AdventureMusic.SetActive(true);		
	}

	/// <summary>
	/// Like the inventory layout but with the hidden-objects panel and the hot music, and without
	/// an inventory refresh.
	/// </summary>
	public void  displayHiddenObjectsUI()
	{
		GUINode.SetActive(true);
		hiddenObjects.SetActive(true);
		inventory.SetActive(false);
		hot.SetActive(false);
		Dog.SetActive(true);		
		Bag.SetActive(true);	
		TouchCameraControl.main.CameraReduction();
		if (GameScreen.greenback_go)
		{
			green_backgound.SetActive(true);
			GameScreen.greenback_go = false;
		}
		HotMusic.SetActive(true);			
		AdventureMusic.SetActive(false);	
	}

	/// <summary>
	/// Unlike the other two layouts, it never checks the green-background request.
	/// </summary>
	public void  displayHotUI()
	{
		GUINode.SetActive(true);
		hiddenObjects.SetActive(false);
		inventory.SetActive(false);
		TouchCameraControl.main.CameraReduction();
		hot.SetActive(true);
		Dog.SetActive(true);		
		Bag.SetActive(true);	
		HotMusic.SetActive(true);			
		AdventureMusic.SetActive(false);		
	}

	/// <summary>
	/// Shows for 6 seconds with 0.5 s fades. In displayUIElement the fade-out start becomes 5.5,
	/// giving curve keys (0,0), (0.083,1), (0.917,1), (1,0).
	/// </summary>
	public void  displayTopText(string text)
	{		
		IsHideTip = false;
		IsHideTipTime = UnityEngine.Time.time;
		StartCoroutine_Auto(displayUIElement(UIElement[0], Loca.NameCodetoText(text), 6, 0.5f, 0.5f, false));
	}

	public void  hideTopTextImmediate()
	{
		hideUIElement(UIElement[0], 0);
	}

	/// <summary>
	/// Time 0 with a 1 s fade-in takes the ease-in branch, so the tip stays visible until hidden.
	/// The coroutine reaches its end without yielding, so it finishes before tipDisplayed is set.
	/// </summary>
	public void  displayTip(string text)
	{
		hideUIElement(UIElement[1], 0);
		tipDisplayed = false;
		StartCoroutine_Auto(displayUIElement(UIElement[1], text, 0, 1, 0, true));
		tipDisplayed = true;
	}

	public void  hideTip()
	{
		// A one-second fade; the objects are deactivated when the tweens finish.
		hideUIElement(UIElement[1], 1);
		tipDisplayed = false;
	}
	
	public void  hideTipImmediate()
	{
		hideUIElement(UIElement[1], 0);
		tipDisplayed = false;
	}

	/// <summary>
	/// Starts a timed or open-ended fade when either fade time is non-zero. Otherwise it shows the
	/// element at full alpha, then hides it at once after time seconds when time is non-zero. The
	/// label and background are expected to be assigned on ui.
	/// </summary>
	public System.Collections.IEnumerator displayUIElement(UIElementS ui, string text, float time, float fadeInTime, float fadeOutTime, bool scaleBackground)
	{
		// Turns the fade-out length into the moment the fade-out starts.
		if (fadeOutTime != 0) {
			fadeOutTime = time - fadeOutTime;
		}
		if (ui.label != null) {
			ui.label.text = text;
		}
		if (fadeInTime != 0 || fadeOutTime != 0) {
			UnityEngine.Color tmpColor = default(UnityEngine.Color);
			ui.label.gameObject.SetActive(true);
			// Alpha is zeroed first, so the tween's from colour, read just below, starts
			// transparent.
			ui.label.alpha = 0;
			ui.background.gameObject.SetActive(true);
			ui.background.alpha = 0;
			if (ui.label != null) {
				if (fadeInTime != 0 && fadeOutTime != 0) {
					// Unity's object truthiness makes a tween destroyed by an earlier onFinished
					// count as absent, so a fresh TweenColor is added.
					if (ui.lbtc) {
						tmpColor = ui.label.color;
						ui.lbtc.Reset();
					} else {
						tmpColor = new UnityEngine.Color(1, 1, 1, 0);
						ui.lbtc = (TweenColor) ui.label.gameObject.AddComponent(typeof(TweenColor));			
					}
					ui.lbtc.duration = time;
					ui.lbtc.from = ui.label.color;	
					ui.lbtc.to = new UnityEngine.Color(1, 1, 1, 1);
					// The curve maps normalized tween time to factor: rising to 1 at
					// fadeInTime/time, holding until fadeOutTime/time, then falling to 0 at the
					// end.
					ui.lbtc.animationCurve = new UnityEngine.AnimationCurve(new UnityEngine.Keyframe[]{new UnityEngine.Keyframe(0, 0), new UnityEngine.Keyframe(fadeInTime / time, 1), new UnityEngine.Keyframe(fadeOutTime / time, 1), new UnityEngine.Keyframe(1, 0)});
					ui.lbtc.onFinished = delegate { UnityEngine.Object.Destroy(ui.lbtc); };
					ui.lbtc.Play(true);
					
				} else if (fadeInTime != 0 && fadeOutTime == 0) {
					if (ui.lbtc) {
						tmpColor = ui.label.color;
						ui.lbtc.Reset();
					} else {
						tmpColor = new UnityEngine.Color(1, 1, 1, 0);
						ui.lbtc = (TweenColor) ui.label.gameObject.AddComponent(typeof(TweenColor));
					}
					// No curve is set, so the ease-in ends at full opacity and the element stays
					// shown.
					ui.lbtc.duration = fadeInTime + time;
					ui.lbtc.method = UITweener.Method.EaseIn;
					ui.lbtc.from = ui.label.color;	
					ui.lbtc.to = new UnityEngine.Color(1, 1, 1, 1);
					ui.lbtc.Play(true);
				}
			}
				
			if (ui.background != null) {
				if (scaleBackground) {
					// Background width = border.x + margin + the label's scaled width. With a
					// border of 10, a margin of 20 and a 200-unit label, it is 230.
					float backgroundWidth = ui.background.border.x + uiElementWidthMargin + ui.label.relativeSize.x * ui.label.cachedTransform.localScale.x; UnityEngine.Vector3 backgroundScale = ui.background.gameObject.transform.localScale; backgroundScale.x = backgroundWidth; ui.background.gameObject.transform.localScale = backgroundScale;
				}
				if (fadeInTime != 0 && fadeOutTime != 0) {
					if (ui.bgtc) {
						tmpColor = ui.background.color;
						ui.bgtc.Reset();
					} else {
						tmpColor = new UnityEngine.Color(1, 1, 1, 0);
						ui.bgtc = (TweenColor) ui.background.gameObject.AddComponent(typeof(TweenColor));			
					}
					ui.bgtc.duration = time;
					ui.bgtc.from = ui.background.color;	
					ui.bgtc.to = new UnityEngine.Color(1, 1, 1, 1);
					ui.bgtc.animationCurve = new UnityEngine.AnimationCurve(new UnityEngine.Keyframe[]{new UnityEngine.Keyframe(0, 0), new UnityEngine.Keyframe(fadeInTime / time, 1), new UnityEngine.Keyframe(fadeOutTime / time, 1), new UnityEngine.Keyframe(1, 0)});
					ui.bgtc.onFinished = delegate { UnityEngine.Object.Destroy(ui.bgtc); };
					ui.bgtc.Play(true);
					
				} else if (fadeInTime != 0 && fadeOutTime == 0) {
					if (ui.bgtc) {
						tmpColor = ui.background.color;
						ui.bgtc.Reset();
					} else {
						tmpColor = new UnityEngine.Color(1, 1, 1, 0);
						ui.bgtc = (TweenColor) ui.background.gameObject.AddComponent(typeof(TweenColor));
					}
					ui.bgtc.duration = fadeInTime + time;
					ui.bgtc.method = UITweener.Method.EaseIn;
					ui.bgtc.from = ui.background.color;
					ui.bgtc.to = new UnityEngine.Color(1, 1, 1, 1);
					ui.bgtc.Play(true);
				}				
			}				
		} else {
			// Instant show: any running tweens are reset and removed, so they cannot fade the
			// element afterwards.
			ui.label.gameObject.SetActive(true);
			ui.label.alpha = 1;
			ui.background.gameObject.SetActive(true);
			ui.background.alpha = 1;
			
			ui.lbtc.Reset();
			ui.bgtc.Reset();
			UnityEngine.Object.Destroy(ui.lbtc);
			UnityEngine.Object.Destroy(ui.bgtc);
			
			// Time 0 keeps the element shown until something else hides it.
			if (time != 0) {
				yield return new UnityEngine.WaitForSeconds(time);
				hideUIElement(ui, 0);
			}
		}
		yield break;
	}

	public void  hideUIElement(UIElementS ui, float fadeOutTime)
	{
		UnityEngine.Color tmpColor;
		// An inactive label means the element is already hidden, so the call does nothing.
		if (!ui.label.gameObject.activeSelf) {
			return;
		}
		if (fadeOutTime != 0) {
			tmpColor = default(UnityEngine.Color);
			if (ui.label != null) {
				// Fades from the current colour when a tween exists, else from opaque white, down
				// to transparent.
				if (ui.lbtc) {
					tmpColor = ui.label.color;
					ui.lbtc.Reset();
				} else {
					tmpColor = new UnityEngine.Color(1, 1, 1, 1);
					ui.lbtc = (TweenColor) ui.label.gameObject.AddComponent(typeof(TweenColor));
				}
				ui.lbtc.duration = fadeOutTime;
				ui.lbtc.method = UITweener.Method.EaseIn;
				ui.lbtc.from = tmpColor;	
				ui.lbtc.to = new UnityEngine.Color(1, 1, 1, 0);
				// Deactivation waits for the fade to finish, so the element stays visible until
				// then.
				ui.lbtc.onFinished = delegate  {
					UnityEngine.Object.Destroy(ui.lbtc);
					ui.label.gameObject.SetActive(false);
				}
				;
				ui.lbtc.Play(true);
			}
			
			if (ui.background != null) {
				if (ui.bgtc) {
					tmpColor = ui.background.color;
					ui.bgtc.Reset();
				} else {
					tmpColor = new UnityEngine.Color(1, 1, 1, 1);
					ui.bgtc = (TweenColor) ui.background.gameObject.AddComponent(typeof(TweenColor));
				}
				ui.bgtc.duration = fadeOutTime;
				ui.bgtc.method = UITweener.Method.EaseIn;
				ui.bgtc.from = tmpColor;
				ui.bgtc.to = new UnityEngine.Color(1, 1, 1, 0);
				ui.bgtc.onFinished = delegate  {
					UnityEngine.Object.Destroy(ui.bgtc);
					ui.background.gameObject.SetActive(false);
				}
				;
				ui.bgtc.Play(true);
			}
		} else {
			if (ui.label != null) {
				ui.label.gameObject.SetActive(false);
			}
			if (ui.background != null) {
				ui.background.gameObject.SetActive(false);
			}
			// The instant path resets and removes any running tweens so a pending fade cannot act
			// later.
			ui.lbtc.Reset();
			ui.bgtc.Reset();
			UnityEngine.Object.Destroy(ui.lbtc);
			UnityEngine.Object.Destroy(ui.bgtc);
		}
	}

	public void  OnApplicationFocus()
	{
		// Keeps one entry per UIID value: it resizes the array, fills empty slots, and names each
		// entry with the UIID name whose value equals its index.
		System.Array.Resize<UIElementS>(ref this.UIElement, System.Enum.GetValues(typeof(UIID)).Length);
		int i;
		for (i = 0; i < UIElement.Length; i++) {
			if (this.UIElement[i] == null) {
				this.UIElement[i] = new UIElementS();
			}
			this.UIElement[i].eName = System.Enum.GetName(typeof(UIID), i);
		}
	}
	
	/// <summary>
	/// Destroys the GameObject of every Item component found under itemsParent, including the
	/// parent itself. Unity skips inactive children here, and the destruction takes effect at the
	/// end of the frame.
	/// </summary>
	public static void  destroyAllItems(UnityEngine.GameObject itemsParent)
	{
		UnityEngine.Component[] items = itemsParent.GetComponentsInChildren(typeof(Item));
		int i = 0;
		UnityEngine.Component[] _items = items;
		for (int _i = _items.Length; i < _i; i++) {
			UnityEngine.Object.Destroy(((Item) _items[i]).gameObject);
		}
	}
}
