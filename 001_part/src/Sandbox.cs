/*
 * A hidden-object scene whose navigation box to the playground is disabled during Hot and
 * HiddenObjects modes and enabled in Exploration and Complete. Picking up the reward item in
 * Exploration sends the box to its Go state.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Sandbox : GameScreen {
	public GameElement 	navBox_Playground;
	public AudioClip 	AllFoundSound;
	public bool 		PlayHocSound;

	public override void Start() {
		base.Start();
		PlayHocSound=true;
	}
	
	public override void Update () {
	
	}
	
	public override void  changeGameMode ( GameMode gm ,   bool transition  ){
		base.changeGameMode(gm , transition);
		switch(gm)
		{
		case GameMode.None			:							break;
		case GameMode.Map			:							break;
		case GameMode.Hot			:  	navBox_Playground.currentState = GameElementStateID.Inactive;					break;
		case GameMode.HiddenObjects	:   navBox_Playground.currentState = GameElementStateID.Inactive;					break;
		// Complete falls through to Exploration, so both enable the navigation box, and a
		// transition also creates the reward item.
		case GameMode.Complete :
		case GameMode.Exploration	:   
			navBox_Playground.currentState = GameElementStateID.Idle;
			if(transition) Item.create(itemObtainedOnCompleteHO , itemObtainedGE , itemObtainedPosInSlot) ;    		break;
		}
	}
	
	public override void  scriptedEvents ( GameElement ge ,   bool mouseOver  ){
		base.scriptedEvents(ge , mouseOver);
		
	}
	
	public override void  findItem ( Item item  ){
		base.findItem(item);
		
		// PlayHocSound is reset only in Start, so the all-found sound plays at most once per
		// screen start, and only with sounds on.
		if(hiddenObjectsFound == hiddenObjects.length && PlayHocSound && Save.data.areSoundsON)
		{
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound=false;
		}
	
		switch(gameMode)
		{
		case GameMode.Hot			:  				break;
		case GameMode.HiddenObjects	:  				break;
		case GameMode.Exploration	:  	
			
			// The box switches to Go only if the reward item is found while the box is Idle.
			if(item.prefab == itemObtainedOnCompleteHO && navBox_Playground.currentState == GameElementStateID.Idle)
			{
					navBox_Playground.currentState = GameElementStateID.Go;
			}
				
				
			break;
		
		}
	}

	public override void Main()
	{
	
	}

}
