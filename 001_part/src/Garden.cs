/*
 * Runs a plain scene with a single exit to the main map and no scripted objects. changeGameMode
 * turns the exit off during the Hot and HiddenObjects phases, unlocks it in Complete or
 * Exploration, and creates the reward item on a transition. findItem plays the all-found sound
 * once for each phase and sets the exit to Go when the reward item is collected.
 */
using UnityEngine;


[System.Serializable]
public class Garden : GameScreen {

	// GAME ELEMENTS
	public GameElement navBox_MainMap;



	//public variables
	public AudioClip AllFoundSound;
	public bool PlayHotSound;
	public bool PlayHocSound;




	public override void Start () {
		base.Start();

		// Both flags are set at load, so each completion sound can play once more each time the
		// scene starts.
		PlayHotSound = true;
		PlayHocSound = true;

	}



	public override void Update () { }

	//----------------------------------------------------------------//
	// Called when mode changed
	public override void changeGameMode (GameMode gm, bool transition) {
		base.changeGameMode(gm, transition);

		switch(gm) {
			case GameMode.None: case GameMode.Map:
				break;
			case GameMode.Hot:
				navBox_MainMap.currentState =GameElementStateID.Inactive;
				break;
			case GameMode.HiddenObjects:
				navBox_MainMap.currentState =GameElementStateID.Inactive;
				break;
			case GameMode.Complete:
			case GameMode.Exploration:
			
				navBox_MainMap.currentState =GameElementStateID.Idle;
				// The reward item is created only on a mode transition, so restoring the mode
				// without one creates no duplicate.
				if(transition) Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot); // je crée l'item
				break;
		}
	}

	//----------------------------------------------------------------//
	// event manager
	public override void scriptedEvents(GameElement ge, bool mouseOver ) {
		// This scene adds no behaviour of its own on hover. All events go to the base handler.
		base.scriptedEvents(ge, mouseOver);
	}

	//----------------------------------------------------------------//
	// HIDDEN OBJECTS
	public override void findItem(Item item) {
		base.findItem(item);
		// Example: with 5 Hot objects, the fifth find plays the sound once if sounds are on. If
		// sounds are off, the flag stays set.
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
				// Only the reward item sets an idle exit to Go. Other finds, or an exit in another
				// state, are left unchanged.
				if(item.prefab == itemObtainedOnCompleteHO && navBox_MainMap.currentState == GameElementStateID.Idle) navBox_MainMap.currentState = GameElementStateID.Go;
				break;


		}
	}




	public override void Main () {}
}
