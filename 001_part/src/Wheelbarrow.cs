/*
 * Drives the wheelbarrow screen. changeGameMode blocks the glass-roof navigation box during the
 * Hot and HiddenObjects modes, then re-enables it in Complete and Exploration. On a finishing
 * transition it also creates the reward item. findItem plays a one-time sound when all hidden
 * objects are found, and sets the box to Go once the reward item is picked up in Exploration.
 */
using UnityEngine;

public class Wheelbarrow : GameScreen 
{
	
	//GameElement
	public GameElement navBox_GlassRoof;
	
	//Sound
	public AudioClip AllFoundSound;
	public bool PlayHocSound;
	// =======================
	// basic function
	// =======================
	// Use this for initialization
	public override void Start ()
	{
		base.Start();
		// Cleared after the first play, so the sound plays at most once per load.
		PlayHocSound = true;
	}
	
	// Update is called once per frame
	public override void Update () 
	{
	
	}
	
	public override void  changeGameMode (GameMode gm, bool transition) 
	{
		base.changeGameMode(gm,transition);//call parent class function
		switch (gm)
		{
		case GameMode.None:
			break;	
		case GameMode.Map:
			break;	
		case GameMode.Hot:
			navBox_GlassRoof.currentState = GameElementStateID.Inactive;
			break;	
		case GameMode.HiddenObjects:
			navBox_GlassRoof.currentState = GameElementStateID.Inactive;
			break;	
		case GameMode.Complete:
			navBox_GlassRoof.currentState = GameElementStateID.Idle;
			// A true transition means the search was just finished, so the reward is created once
			// at that moment.
			if (transition == true)// hide objects are found
			{
					Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
			}
			break;
		case GameMode.Exploration:
					navBox_GlassRoof.currentState = GameElementStateID.Idle;
				if (transition == true)// hide objects are found
				{
						Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
				}
				break;
		}
	}
	
	
	public override void scriptedEvents(GameElement ge, bool mouseOver) 
	{
		base.scriptedEvents(ge, mouseOver);//this takes care about hot function
	}
	
	public override void findItem(Item item) 
	{
		base.findItem(item);
		// The count is compared after base.findItem has handled the item.
		if((hiddenObjectsFound == hiddenObjects.length)  && PlayHocSound && Save.data.areSoundsON) 
		{
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound = false;
		}
		switch (gameMode)
		{
			case GameMode.None:
				break;	
			case GameMode.Hot:
				break;	
			case GameMode.HiddenObjects:
				break;	
			case GameMode.Exploration:
				// The box goes from Idle to Go only when the picked item is the reward.
				if(item.prefab == itemObtainedOnCompleteHO && navBox_GlassRoof.currentState == GameElementStateID.Idle)
				{
					navBox_GlassRoof.currentState = GameElementStateID.Go;
				}
				break;
		}
	}//function
}
