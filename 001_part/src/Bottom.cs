/*
 * Runs a one-exit hidden-object screen with two all-found cues. The pond navigation box is
 * Inactive during Hot and HiddenObjects and Idle in Exploration and Complete. It is set to Go when
 * the completion item is found in Exploration.
 */
using UnityEngine;
using System;



[System.Serializable]
public class Bottom : GameScreen
{
 public GameElement navBox_Pond;
 
 public AudioClip AllFoundSound;
 /// <summary>
 /// PlayHotSound and PlayHocSound are separate one-shot flags, so completing the Hot set and
 /// completing the hidden-object set each trigger AllFoundSound once per Start.
 /// </summary>
 public bool PlayHotSound;
 public bool PlayHocSound;

 public override void Start()
{
  base.Start();	
  PlayHotSound = true;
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
			      navBox_Pond.currentState=GameElementStateID.Inactive;
			      break;
		      case GameMode.HiddenObjects:
			      navBox_Pond.currentState=GameElementStateID.Inactive;
			      break;
		      case GameMode.Complete:
		      case GameMode.Exploration:
			      
			       navBox_Pond.currentState=GameElementStateID.Idle;
			      		      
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
		      
		      // Both checks run on every call; if both sets are complete in the same call and
		      // neither flag is cleared yet, AllFoundSound is played twice.
		      if (hotFound == hot.length)
			 if(PlayHotSound == true)
		if(Save.data.areSoundsON == true)
           			   {
				   GetComponent<AudioSource>().PlayOneShot(AllFoundSound);
				   PlayHotSound = false;
				   }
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
			      // Only an Idle box is promoted, so a box already at Go or still Inactive is
			      // unchanged.
			      if (item.prefab == itemObtainedOnCompleteHO&&navBox_Pond.currentState==GameElementStateID.Idle)
				      navBox_Pond.currentState=GameElementStateID.Go;
		      break;
		      }
	    }
}
