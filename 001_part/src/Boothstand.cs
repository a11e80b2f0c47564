/*
 * Runs a hidden-object screen with one exit. The pavilion navigation box is Inactive during Hot
 * and HiddenObjects and Idle in Exploration and Complete. It is set to Go when the completion item
 * is found in Exploration. findItem also plays the all-found sound once per Start when every
 * hidden object is found.
 */
using UnityEngine;
using System;



[System.Serializable]
public class Boothstand : GameScreen
{
 public GameElement NavBox_Pavilion;
 
 public AudioClip AllFoundSound;
 public bool PlayHotSound;
 /// <summary>
 /// Start sets PlayHocSound true and findItem clears it after playing, so the sound plays once per
 /// Start.
 /// </summary>
 public bool PlayHocSound;

 public override void Start()
{
  base.Start();	
  PlayHocSound = true;
 
}

 public override void Update()
{
 

}



	    public override void changeGameMode(GameMode gm, bool transition)
	    {
		      base.changeGameMode (gm, transition);
	
		      switch (gm)
		      {
		      case GameMode.None:
			      
			      break;
		      case GameMode.Map:
			      break;
		      case GameMode.Hot:
			      NavBox_Pavilion.currentState=GameElementStateID.Inactive;
			      break;
		      case GameMode.HiddenObjects:
			     NavBox_Pavilion.currentState=GameElementStateID.Inactive;
			      break;
		      case GameMode.Complete:
		      case GameMode.Exploration:
			      
			       NavBox_Pavilion.currentState=GameElementStateID.Idle;
			      		      
			      // Only a call with transition true creates the completion item into its slot.
			      if (transition)
				      Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
			      break;
		      }
	    }
	    
	    public override void scriptedEvents(GameElement ge, bool mouseOver)
	    {
		    base.scriptedEvents(ge, mouseOver);
		    
    
		    
	   }

 	    public override void findItem(Item item)
	    {
		     
		      base.findItem(item);
		      
		      
		      // The test is equality only, so it also holds at 0 == 0 when hiddenObjects is empty.
		      if (hiddenObjectsFound == hiddenObjects.length)
			if(PlayHocSound == true)
		        if(Save.data.areSoundsON == true)
           			   {
				   GetComponent<AudioSource>().PlayOneShot(AllFoundSound);
				   PlayHocSound = false;
				   }
                      
		      switch (gameMode)
		      {
		      case GameMode.None:
		      
			      break;
		      case GameMode.Map:
			      break;
		      case GameMode.Hot:

			      break;
		      case GameMode.HiddenObjects:

			      break;
		      case GameMode.Exploration:
			      // Only an Idle box is promoted to Go, and only for the completion prefab.
			      if (item.prefab == itemObtainedOnCompleteHO&&NavBox_Pavilion.currentState==GameElementStateID.Idle)
				      NavBox_Pavilion.currentState=GameElementStateID.Go;
		      break;
		      }
	    }
}
