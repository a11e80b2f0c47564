/*
 * Runs the entrance scene. It has three exits, a door that opens with the matching inventory item,
 * and a collectible notebook page. The saved isOpendoor flag controls whether the door sprite
 * shows and whether the vestibule exit exists on load. Opening the door during play sets a flag
 * that Update reads to fade the door in over about 100 frames. findItem plays separate all-found
 * sounds for the Hot and HiddenObjects phases and unlocks every idle exit once the reward item is
 * collected.
 */
using UnityEngine;


[System.Serializable]
public class Entrance : GameScreen {

	// GAME ELEMENTS
	public GameElement NavBox_MainMap;
	public GameElement NavBox_Patio;
	public GameElement NavBox_Vestibule;
	public GameElement porte;
	public GameElement page;

	//public variables
	public AudioClip Put_Obj;
	public AudioClip DoorOpen;
	public AudioClip AllFoundSound;

	/// <summary>
	/// Each flag is reset in Start and cleared after its sound plays, so each completion sound
	/// plays once per load.
	/// </summary>
	public bool PlayHotSound;
	public bool PlayHocSound;
	/// <summary>
	/// temp starts the door fade-in, and tempNum counts its frames from 0 to 100 to set the alpha.
	/// </summary>
	private bool temp = false;
	private int tempNum = 0;

	//Gameobjects
	public GameObject goPage;
	public GameObject porteObject;
	public GameObject pageObject;


	public override void Start () {
		base.Start ();

		PlayHotSound = true;
		PlayHocSound = true;

		goPage.SetActive(false);

		// SAVE THE CURRENT SCREEN RESULT

		if (Save.data.profiles[Save.data.currentProfile].isOpendoor == true) {
			exSprite porteSprite = porte.gameObject.GetComponent<exSprite>();
			Color porteColor = porteSprite.color;
			// An opened door is shown at full alpha at once, so it does not fade in again.
			porteColor.a = 1;
			porteSprite.color = porteColor;

			// The vestibule exit keeps its x and y but moves to z = -30. The opening sequence in
			// scriptedEvents does the same, so both paths place it alike.
			NavBox_Vestibule.gameObject.transform.position = new Vector3(NavBox_Vestibule.gameObject.transform.position.x, NavBox_Vestibule.gameObject.transform.position.y, -30f);

		} else NavBox_Vestibule.gameObject.SetActive(false);

		// This hides the separate pageObject, not page.gameObject.
		if(Carnet.pageStatus[ page.geName ]) pageObject.SetActive(false);
	}



	public override void Update () { 

		if(temp){
			// Example: at tempNum 50 the alpha is 0.5. After 100 steps the alpha reaches 1.0 and
			// tempNum becomes 101.
			porte.gameObject.GetComponent<exSprite>().color = new Color(1,1,1, tempNum/100f);
			tempNum++;
		}
		// Capping at 100 stops the fade once the door is fully shown.
		if(tempNum > 100) {
			temp = false;
			tempNum = 100;
		}

	}


	//----------------------------------------------------------------//
	// Called when mode changed
	public override void changeGameMode (GameMode gm, bool transition) {
		base.changeGameMode(gm, transition);

		switch(gm) {
			case GameMode.None: case GameMode.Map:
				break;
			case GameMode.Hot:
				NavBox_MainMap.currentState = GameElementStateID.Inactive;
				NavBox_Patio.currentState = GameElementStateID.Inactive;
				NavBox_Vestibule.currentState = GameElementStateID.Inactive;

				break;
			case GameMode.HiddenObjects:
				NavBox_MainMap.currentState = GameElementStateID.Inactive;
				NavBox_Patio.currentState = GameElementStateID.Inactive;
				NavBox_Vestibule.currentState = GameElementStateID.Inactive;

				break;
			// Complete falls through to Exploration, so all three exits go idle together.
			case GameMode.Complete:
			case GameMode.Exploration:
				NavBox_MainMap.currentState = GameElementStateID.Idle;
				NavBox_Patio.currentState = GameElementStateID.Idle;
				NavBox_Vestibule.currentState = GameElementStateID.Idle;
				
				// The closed door gets a highlight placed at screenWidth/2 - 123, -255. The page
				// is highlighted with a different argument (3).
				if(Save.data.profiles[Save.data.currentProfile].isOpendoor == false) {
					GameObject tmp = null;
					tmp = porte.highlight(2);
					tmp.transform.localPosition = new Vector3(Globals.screenWidth/2 - 123, -255, tmp.transform.localPosition.z);
				}

				if(!Carnet.pageStatus[ page.geName ]) {
					page.highlight(3);
				}

				if(transition) Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot); // je crée l'item
				break;
		}
	}

	//----------------------------------------------------------------//
	// event manager
	public override void scriptedEvents(GameElement ge, bool mouseOver ) {
		base.scriptedEvents(ge, mouseOver);

		if(mouseOver) {
			if(ge == porte) {
				// In Exploration, hovering over the door resets it to Idle unless it is already
				// Open, so the item check below can run.
				if(gameMode == GameMode.Exploration && porte.currentState != GameElementStateID.Open && porte.currentState != GameElementStateID.Idle) porte.currentState = GameElementStateID.Idle;
				if(porte.currentState == GameElementStateID.Idle && Item.inHand && !Save.data.profiles[Save.data.currentProfile].isOpendoor) {
					// Only the inventory item named in the door's first state entry opens it. Any
					// other item gives top text type 2.
					if(Item.inHand.prefab == porte.state[0].itemRequired) {
						temp = true;
						NavBox_Vestibule.gameObject.transform.position = new Vector3(NavBox_Vestibule.gameObject.transform.position.x, NavBox_Vestibule.gameObject.transform.position.y, -30f);
						porte.currentState = GameElementStateID.Open;
						NavBox_Vestibule.gameObject.SetActive(true);

						if(porte.currentState == GameElementStateID.Open && Save.data.areSoundsON) {
							audio.PlayOneShot(Put_Obj);
							audio.PlayOneShot(DoorOpen);
						}

						if(GameObject.Find("Entrance-Others/Entrance-porte/Prrticle_lightTip_1(Clone)") != null) Destroy(GameObject.Find("Entrance-Others/Entrance-porte/Prrticle_lightTip_1(Clone)"));

						// A navigation trigger pointing up is created at the vestibule exit's
						// position. The exit was activated just above, so it can be found by name.
						ToolNavTriger.instance.Create(Orientation.moveTop, ScreenManager.currentScreen.navigationNode.transform.FindChild("NavBox_Vestibule").transform.position);
						// The item is removed from the inventory and destroyed before Item.inHand
						// is cleared, because both calls use that reference.
						Inventory.main.removeItem(Item.inHand);
						Item.inHand.destroy();
						Item.inHand = null;

						GameElement.showTopTextType = 1;

						Save.data.profiles[Save.data.currentProfile].isOpendoor = true;
						ScreenManager.main.SetGameModeComplete();

					} else GameElement.showTopTextType = 2;
				} else if(porte.currentState == GameElementStateID.Idle && HUDTool.ToolInHand != null  && !Save.data.profiles[Save.data.currentProfile].isOpendoor) {
					GameElement.showTopTextType = 2;
				}
				else if(porte.currentState != GameElementStateID.Open) GameElement.showTopTextType = 0;

				if(gameMode == GameMode.Exploration) porte.showTopText();
			}else if(ge == page) {

				// This follows the same hover-then-take rule as the door, but for a page: it moves
				// to CanTake unless already taken.
				if(gameMode == GameMode.Exploration && page.currentState != GameElementStateID.Taken && page.currentState != GameElementStateID.CanTake) page.currentState = GameElementStateID.CanTake;	//change state to can 

				// Pickup needs empty hands and a page not yet in Carnet. Setting Taken makes later
				// hovers do nothing.
				if(!Item.inHand && !HUDTool.ToolInHand && page.currentState == GameElementStateID.CanTake && !Carnet.pageStatus[ page.geName ]) { 
					GUIManager.main.displayTopText ("MESSAGE_NEWPAGE");
					page.currentState = GameElementStateID.Taken;

					if(GameObject.Find("Entrance-Others/Entrance-page/Prrticle_lightTip_2(Clone)") != null) Destroy(GameObject.Find("Entrance-Others/Entrance-page/Prrticle_lightTip_2(Clone)"));


					exSprite pageSprite = page.gameObject.GetComponent<exSprite>();
					Color pageColor = pageSprite.color;
					pageColor.a = 0;
					// Only the alpha changes, so the page object stays active but cannot be seen.
					pageSprite.color = pageColor;

					Carnet.geName = page.geName;
					Carnet.existCarnet = true;
					Carnet.main.SetCarnetData(); 
					ScreenManager.main.SetGameModeComplete();

					goPage.SetActive(true);
					(goPage.GetComponent(typeof(Item)) as Item).myParticle();
					(goPage.GetComponent(typeof(Item)) as Item).othersMove(true);
				}
			}
		}
	}

	//----------------------------------------------------------------//
	// HIDDEN OBJECTS
	// called when any hidden object are found
	// sound when all objects are found
	// show buttons after find all object

	public override void findItem(Item item) {
		base.findItem(item);
		// The Hot and HiddenObjects counters are checked separately. Each sound fires the first
		// time its count reaches its total.
		if (hotFound == hot.length && PlayHotSound && Save.data.areSoundsON){
			audio.PlayOneShot(AllFoundSound);
			PlayHotSound = false;
		}
		if (hiddenObjectsFound == hiddenObjects.length && PlayHocSound && Save.data.areSoundsON){
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound = false;
		}

		switch(gameMode) {

			case GameMode.Hot: break;
			case GameMode.HiddenObjects: break;
			case GameMode.Exploration:

				// Only the reward item for completing the hidden objects changes the exits. Each
				// exit moves from Idle to Go, and other states are left as they are.
				if(item.prefab == itemObtainedOnCompleteHO) {
					if(NavBox_MainMap.currentState == GameElementStateID.Idle)NavBox_MainMap.currentState = GameElementStateID.Go;
					if(NavBox_Patio.currentState == GameElementStateID.Idle)NavBox_Patio.currentState = GameElementStateID.Go;
					if(NavBox_Vestibule.currentState == GameElementStateID.Idle)NavBox_Vestibule.currentState = GameElementStateID.Go;
				}
				break;
		}
	}




	public override void Main () {}
}
