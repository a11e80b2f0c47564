/*
 * Runs a scene with a notebook page and a reed obstacle that only the Tool4_Secateur tool can cut.
 * The saved isCutRoseaux flag and Carnet.pageStatus decide what shows on load and what gets
 * highlighted. Cutting the reeds sets Roseaux_flag, which Update reads to fade the reed sprite out
 * and then deactivate it. It also starts YieldWords, which shows a message after a delay.
 * changeGameMode, scriptedEvents and findItem follow the same mode and exit handling as the
 * scene's other screens.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Flowers : GameScreen {
	// GAME ELEMENTS
	public GameElement navBox_GlassRoof;
	public GameElement page;
	public GameElement Roseaux;
	public GameElement fragment;

	public exSprite Roseaux_Sprite;
	/// <summary>
	/// While this flag is true, Update lowers the reeds' alpha by 0.01 each frame.
	/// </summary>
	public bool Roseaux_flag;


	public AudioClip AllFoundSound;
	public bool PlayHocSound;

	public GameObject goPage;


	public override void Start () {
		base.Start();
		PlayHocSound = true;

		// INSTANCIATE AND SAVE OTHER STUFFS 

		goPage.SetActive(false);

		// Reeds cut in an earlier visit are removed at once, with no fade.
		if(Save.data.profiles[Save.data.currentProfile].isCutRoseaux) Roseaux.gameObject.SetActive(false);

		if(Carnet.pageStatus[ page.geName ]) page.gameObject.SetActive(false);
	}



	public override void Update () {
		if(Roseaux_flag) {
			// Example: starting from alpha 1.0, about 100 frames bring it to 0 or below. The next
			// frame clears the flag and deactivates the reeds.
			if(Roseaux_Sprite.color.a > 0) {
				float a = Roseaux_Sprite.color.a - 0.01f;
				Color tempColor = Roseaux_Sprite.color;
				tempColor.a = a;
				Roseaux_Sprite.color = tempColor;
			}
			else {
				Roseaux_flag = false;
				Roseaux.gameObject.SetActive(false);
			}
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
				navBox_GlassRoof.currentState = GameElementStateID.Inactive;
				break;
			case GameMode.HiddenObjects:
				navBox_GlassRoof.currentState = GameElementStateID.Inactive;
				break;
			// Complete falls through to Exploration. Reeds not yet cut get highlight(2) and a page
			// not yet collected gets highlight(3).
			case GameMode.Complete:
			case GameMode.Exploration:
				navBox_GlassRoof.currentState = GameElementStateID.Idle;

				if(!Save.data.profiles[Save.data.currentProfile].isCutRoseaux) {
					Roseaux.highlight(2);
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

			if(ge == page) {
				// The first hover in Exploration moves an untaken page to CanTake, so the pickup
				// check below can succeed during that same hover.
				if(gameMode == GameMode.Exploration && page.currentState != GameElementStateID.Taken && page.currentState != GameElementStateID.CanTake) page.currentState = GameElementStateID.CanTake;	//change state to can 

				if(!Item.inHand && !HUDTool.ToolInHand && page.currentState == GameElementStateID.CanTake && !Carnet.pageStatus[ page.geName ]) { 
					GUIManager.main.displayTopText ("MESSAGE_NEWPAGE");
					page.currentState = GameElementStateID.Taken;

					if(GameObject.Find("Flowers-Others/Flowers-Page/Prrticle_lightTip_2(Clone)") != null) Destroy(GameObject.Find("Flowers-Others/Flowers-Page/Prrticle_lightTip_2(Clone)"));

					// The page's own geSprite is made fully clear, keeping its RGB values. The
					// object stays active.
					page.geSprite.color = new Color(page.geSprite.color.r, page.geSprite.color.g, page.geSprite.color.b, 0);

					Carnet.geName = page.geName;
					Carnet.existCarnet = true;
					Carnet.main.SetCarnetData(); 
					ScreenManager.main.SetGameModeComplete();

					goPage.SetActive(true);
					(goPage.GetComponent(typeof(Item)) as Item).myParticle();
					(goPage.GetComponent(typeof(Item)) as Item).othersMove(true);
				}
			}


			else if(ge == Roseaux) { 

				// Hovering in Exploration always resets the reeds to Idle, so the tool check below
				// is reached on every hover.
				if(gameMode == GameMode.Exploration && Roseaux.currentState != GameElementStateID.Idle) Roseaux.currentState = GameElementStateID.Idle;
				if(Roseaux.currentState == GameElementStateID.Idle && HUDTool.ToolInHand && !Save.data.profiles[Save.data.currentProfile].isCutRoseaux) {
					// The tool is matched by its GameObject name, so only an object named exactly
					// Tool4_Secateur cuts the reeds.
					if(HUDTool.ToolInHand.gameObject.name == "Tool4_Secateur") {
						Roseaux.currentState = GameElementStateID.Empty;
						// The fragment is set to Taken here and then to Empty a few lines later.
						// Its final state after the cut is Empty.
						fragment.currentState = GameElementStateID.Taken;
						if(GameObject.Find("Flowers-Others/Flowers-Roseaux/Prrticle_lightTip_1(Clone)") != null) Destroy(GameObject.Find("Flowers-Others/Flowers-Roseaux/Prrticle_lightTip_1(Clone)"));

						Roseaux_flag = true;
						GameElement.showTopTextType = 1;
						// After the cut, the tools bag closes and the cursor is reset.
						GUIManager.main.hud.ToolsBagClose(); 
						GUIManager.main.hud.ResetCursor();
						Save.data.profiles[Save.data.currentProfile].isCutRoseaux = true;
						fragment.currentState = GameElementStateID.Empty;
						ScreenManager.main.SetGameModeComplete();
						// The coroutine runs on its own. The mode switch above does not wait for
						// it.
						StartCoroutine(YieldWords());
					} else GameElement.showTopTextType = 2;

				} else if(Roseaux.currentState == GameElementStateID.Idle && Item.inHand && !Save.data.profiles[Save.data.currentProfile].isCutRoseaux) GameElement.showTopTextType = 2; else GameElement.showTopTextType = 0;	
			
				if(gameMode == GameMode.Exploration) Roseaux.showTopText();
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
		if (hiddenObjectsFound == hiddenObjects.length && PlayHocSound && Save.data.areSoundsON){
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound = false;
		}

		switch(gameMode) {
			case GameMode.Hot: break;
			case GameMode.HiddenObjects: break;
			case GameMode.Exploration:
				if(item.prefab == itemObtainedOnCompleteHO && navBox_GlassRoof.currentState == GameElementStateID.Idle) navBox_GlassRoof.currentState = GameElementStateID.Go;
				break;
		}
	}




	public override IEnumerator YieldWords() {
		// The fragment message appears 5.5 seconds after the cut, by which time the fade of about
		// 100 frames may have ended.
		yield return new WaitForSeconds(5.5f);
		GUIManager.main.displayTopText (Loca.NameCodetoText("MESSAGE_NEWFRAG"));
	}





	public override void Main () {}
}
