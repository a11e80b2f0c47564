/*
 * Runs a scene where, after the hidden-object phase, hovering over a switch element in Exploration
 * turns the profile's light on. The saved isLightUp flag controls how the scene looks on load,
 * whether the switch is highlighted, and whether hovering does anything. changeGameMode sets the
 * exit's state per mode, scriptedEvents handles the switch, and findItem plays the all-found sound
 * and unlocks the exit.
 */
using UnityEngine;

[System.Serializable]
public class ElectricMeter : GameScreen {

	// GAME ELEMENTS
	public GameElement navBox_Patio;
	public GameElement computerON;
	public GameElement computerOFF;

	public AudioClip AllFoundSound;
	public bool PlayHocSound;


	public override void Start() {
		base.Start();

		PlayHocSound = true;

		// If the light was turned on in an earlier visit, the switched version replaces the
		// original and its state is set to Empty, so the hover logic ignores it.
		if(Save.data.profiles[Save.data.currentProfile].isLightUp) {
			computerON.currentState = GameElementStateID.Empty;
			computerOFF.gameObject.SetActive(true);
			computerON.gameObject.SetActive(false);
		}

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
				navBox_Patio.currentState = GameElementStateID.Inactive;
				break;
			case GameMode.HiddenObjects:
				navBox_Patio.currentState = GameElementStateID.Inactive;
				break;
			// Complete falls through to Exploration, so both modes unlock the exit.
			case GameMode.Complete:
			case GameMode.Exploration:

				navBox_Patio.currentState = GameElementStateID.Idle;
				if(!Save.data.profiles[Save.data.currentProfile].isLightUp) {
					GameObject tmp = null;
					tmp = computerON.highlight(2);
					// highlight returns the effect object, which is then moved to a fixed spot
					// measured from half the screen width (screenWidth/2 - 8, -35).
					tmp.gameObject.transform.localPosition = new Vector3(Globals.screenWidth/2 - 8, -35, tmp.gameObject.transform.localPosition.z);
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

			if(ge == computerON) {

				// While the light is still off, hovering in Exploration makes the switch usable.
				// The next check can then trigger it during the same hover.
				if(gameMode == GameMode.Exploration && !Save.data.profiles[Save.data.currentProfile].isLightUp && computerON.currentState != GameElementStateID.CanUse) computerON.currentState = GameElementStateID.CanUse;
				if(computerON.currentState == GameElementStateID.CanUse && !Save.data.profiles[Save.data.currentProfile].isLightUp) {
					// Setting Empty before saving isLightUp makes later hovers fall into the else
					// branch.
					computerON.currentState = GameElementStateID.Empty;

					if(GameObject.Find("ElectricMeter-Others/ElectricMeter-interrupteur/Prrticle_lightTip_1(Clone)") != null) Destroy(GameObject.Find("ElectricMeter-Others/ElectricMeter-interrupteur/Prrticle_lightTip_1(Clone)"));


					computerOFF.gameObject.SetActive(true);
					computerON.gameObject.SetActive(false);

					Save.data.profiles[Save.data.currentProfile].isLightUp = true;
					// The flag at achievement index 1 is only ever turned on here, never off.
					if(!Save.data.Achivements[1]) Save.data.Achivements[1] = true; 

					// Top text type 1 follows a successful action, and 0 is the default text.
					// showTopText reads this shared static below.
					GameElement.showTopTextType = 1;

					ScreenManager.main.SetGameModeComplete();

				} else GameElement.showTopTextType = 0;

				if(gameMode == GameMode.Exploration) computerON.showTopText();


			}
		}
	}

	//----------------------------------------------------------------//
	// HIDDEN OBJECTS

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
				if(item.prefab == itemObtainedOnCompleteHO && navBox_Patio.currentState == GameElementStateID.Idle) navBox_Patio.currentState = GameElementStateID.Go;
				break;
		}
	}




	public override void Main () {}
}
