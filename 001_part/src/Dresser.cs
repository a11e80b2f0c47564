/*
 * Runs one hidden-object scene: the player finds hidden objects, then explores and can pick up a
 * notebook page by hovering over it. GameScreen calls changeGameMode, scriptedEvents and findItem.
 * The page's collected flag in Carnet.pageStatus decides whether the page is hidden on load,
 * highlighted, or can be picked up. Picking up the page records it in Carnet and switches the
 * screen to Complete mode.
 */
using UnityEngine;

[System.Serializable]
public class Dresser : GameScreen {

	// GAME ELEMENTS
	public GameElement NavBox_Livingroom;
	public GameElement page;

	//GAme Object
	public GameObject goPage;


	//public variables
	public AudioClip AllFoundSound;
	/// <summary>
	/// Set to true in Start and cleared after the all-found sound plays, so that sound plays at
	/// most once each time the scene loads.
	/// </summary>
	public bool PlayHocSound;


	public override void Start () {
		base.Start();

		//__________________________________________________________

		PlayHocSound = true;

		//__________________________________________________________
		// INSTANCIATE AND SAVE OTHER STUFFS 

		goPage.SetActive(false);

		// A page already collected in an earlier visit is hidden at load, so it cannot be picked
		// up twice.
		if(Carnet.pageStatus[ page.geName ]) page.gameObject.SetActive(false);


		//__________________________________________________________
	}



	public override void Update () {

	}


	//----------------------------------------------------------------//
	// Called when mode changed
	public override void changeGameMode (GameMode gm, bool transition) {
		base.changeGameMode(gm, transition);

		switch(gm) {
			case GameMode.None: case GameMode.Map:
				break;
			case GameMode.Hot:
				NavBox_Livingroom.currentState = GameElementStateID.Inactive;
				break;
			case GameMode.HiddenObjects:
				NavBox_Livingroom.currentState = GameElementStateID.Inactive;
				break;
			// Complete falls through to Exploration, so both modes unlock the exit and highlight
			// the page.
			case GameMode.Complete:
			case GameMode.Exploration:

				NavBox_Livingroom.currentState = GameElementStateID.Idle;

				if(!Carnet.pageStatus[ page.geName ]) {
					page.highlight(2);
				}

				// The reward item is created only when the mode change comes from a transition.
				// Restoring a mode without one gives no duplicate item.
				if(transition) Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot); // je crée l'item
				break;
		}
	}

	//----------------------------------------------------------------//
	// event manager
	// mouseOver param is true when cursor is getting over the element and false when cursor is getting out the zone of element
	public override void scriptedEvents(GameElement ge, bool mouseOver ) {
		base.scriptedEvents(ge, mouseOver);

		if(mouseOver) {

			if(ge == page) {
				// The first hover in Exploration moves the page to CanTake unless it is already
				// CanTake or Taken. The check below can then take the page during that same hover.
				if(gameMode == GameMode.Exploration && page.currentState != GameElementStateID.Taken && page.currentState != GameElementStateID.CanTake) page.currentState = GameElementStateID.CanTake;	//change state to can 
				// Pickup needs empty hands (no inventory item and no tool), the CanTake state, and
				// a page not yet in Carnet. Once the state becomes Taken, later hovers do nothing.
				if(!Item.inHand && !HUDTool.ToolInHand && page.currentState == GameElementStateID.CanTake && !Carnet.pageStatus[ page.geName ]) { 
					GUIManager.main.displayTopText ("MESSAGE_NEWPAGE");
					page.currentState = GameElementStateID.Taken;

					if(GameObject.Find("Dresser-Others/page/Prrticle_lightTip_1(Clone)") != null) Destroy(GameObject.Find("Dresser-Others/page/Prrticle_lightTip_1(Clone)"));

					exSprite pageSprite = page.gameObject.GetComponent<exSprite>();
					Color pageColor = pageSprite.color;
					// Only the alpha is set to 0. The page object stays active but can no longer
					// be seen.
					pageColor.a = 0;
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
		// Example: with 8 hidden objects, the eighth find makes hiddenObjectsFound equal 8, and
		// the sound plays if sounds are on.
		if (hiddenObjectsFound == hiddenObjects.length && PlayHocSound && Save.data.areSoundsON){
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound = false;
		}

		switch(gameMode) {
			case GameMode.Hot: break;
			case GameMode.HiddenObjects: break;
			case GameMode.Exploration:
				// Picking up the reward item in Exploration turns an idle exit into Go.
				if(item.prefab == itemObtainedOnCompleteHO && NavBox_Livingroom.currentState == GameElementStateID.Idle) NavBox_Livingroom.currentState = GameElementStateID.Go;
				break;
		}
	}




	public override void Main () {}
}
