/*
 * Runs the attic screen. Start restores the scene from the current save profile. changeGameMode
 * switches the navigation boxes and the puzzle particle between states. scriptedEvents handles
 * taking Gants, which marks tool slot 2, reveals the tool and the puzzle particle and completes
 * the mode. Start reads that slot on later visits, and it unlocks nav_Puzzle once the profile
 * holds enough fragments and plumes. findItem plays a one-time sound and opens the boxes when the
 * completion item is found.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Attic : GameScreen
{
 /// <summary>
 /// nav_Puzzle, navBox_Stairs and NavBox__Wardrobe are set as a group by changeGameMode and
 /// findItem; Start also shows or hides nav_Puzzle according to isGoPuzzle.
 /// </summary>
 public GameElement nav_Puzzle;
 public GameElement navBox_Stairs;

 public GameElement NavBox__Wardrobe;
 public GameElement puzzleParticale;

 public GameElement Gants;
 public GameObject tool;
 public GameObject GantsObject;

 public AudioClip AllFoundSound;
 /// <summary>
 /// Start sets this true and findItem clears it after playing AllFoundSound, so that sound plays at
 /// most once per Start.
 /// </summary>
 public bool PlayHocSound;

 public override void Start()
{
  base.Start();
  PlayHocSound = true;

  tool.SetActive(false);
  // Gants starts Empty on every Start, so the take check in scriptedEvents fails until the closing
  // line of that method moves Gants to CanTake.
  Gants.currentState=GameElementStateID.Empty;

  // Slot 2 is the flag scriptedEvents sets when Gants is taken; if it is already owned, the Gants
  // sprite is hidden and the puzzle particle shown, otherwise the particle stays hidden.
  if(Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2])
  {
                 GantsObject.SetActive(false);
                 puzzleParticale.gameObject.SetActive(true);
   }
   if(!Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2])
        	  puzzleParticale.gameObject.SetActive(false);

  // Reaching 14 fragments and 2 plumes sets isGoPuzzle in the save and completes the screen once;
  // the puzzle check passes on every later visit as well.
  if(!Save.data.profiles[Save.data.currentProfile].isGoPuzzle&&Save.data.profiles[Save.data.currentProfile].fragmentNum>=14&&Save.data.profiles[Save.data.currentProfile].getPlumeNum>=2)

        {
        	  Save.data.profiles[Save.data.currentProfile].isGoPuzzle=true;
          ScreenManager.main.SetGameModeComplete();
        }


        if(Save.data.profiles[Save.data.currentProfile].isGoPuzzle)
        {
           // The block moves nav_Puzzle to z -30 and pushes the particle to z 180; z then no
           // longer exceeds 0, so a later Start on the same object takes the else branch and hides
           // the box.
           if(nav_Puzzle.gameObject.transform.position.z>0)
           {
            nav_Puzzle.gameObject.SetActive(true);
        	  nav_Puzzle.gameObject.transform.position = new Vector3(nav_Puzzle.gameObject.transform.position.x,nav_Puzzle.gameObject.transform.position.y,-30);
            puzzleParticale.gameObject.transform.position = new Vector3(puzzleParticale.gameObject.transform.position.x,puzzleParticale.gameObject.transform.position.y,180);
            Destroy (GameObject.Find ("Attic-Others/PuzzlePar/Prrticle_lightTip_2(Clone)"));
           }
           else
           {
            nav_Puzzle.gameObject.SetActive(false);
           }
        }
        else
        {
         nav_Puzzle.gameObject.SetActive(false);
        }


 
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
			      nav_Puzzle.currentState=GameElementStateID.Inactive;
			      navBox_Stairs.currentState=GameElementStateID.Inactive;
			   NavBox__Wardrobe.currentState=GameElementStateID.Inactive;
			      puzzleParticale.currentState=GameElementStateID.Empty;
			      break;
		      case GameMode.HiddenObjects:
			      nav_Puzzle.currentState=GameElementStateID.Inactive;
			      navBox_Stairs.currentState=GameElementStateID.Inactive;
			   NavBox__Wardrobe.currentState=GameElementStateID.Inactive;
			      puzzleParticale.currentState=GameElementStateID.Empty;
			      break;
		      case GameMode.Complete:
		      case GameMode.Exploration:
			      
			       nav_Puzzle.currentState=GameElementStateID.Idle;
			      navBox_Stairs.currentState=GameElementStateID.Idle;
			      NavBox__Wardrobe.currentState=GameElementStateID.Idle;
			       puzzleParticale.currentState=GameElementStateID.Idle;
			      
			       // Gants is highlighted only while slot 2 is free; the puzzle particle is always
			       // highlighted here, and its returned highlight object is placed at local x 6.6,
			       // y -11.7.
			       if(!Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2])
	    	    Gants.highlight(2);
	                GameObject item = null;
	                item = puzzleParticale.highlight(3);
	                item.transform.localPosition = new Vector3(6.6f, item.transform.localPosition.y, item.transform.localPosition.z);
	                item.transform.localPosition = new Vector3(item.transform.localPosition.x, -11.7f, item.transform.localPosition.z);
			      // Only a call with transition true creates the completion item from
			      // itemObtainedOnCompleteHO into itemObtainedGE at itemObtainedPosInSlot.
			      if (transition)
				      Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
			      break;
		      }
	    }
	    
	    
	    public override void scriptedEvents(GameElement ge, bool mouseOver)
	    {
		    base.scriptedEvents(ge, mouseOver);
		    if (gameMode != GameMode.Exploration)
		     return;
		     
		     if (mouseOver)
		     {  if(ge==Gants)
		        {
		          // The take needs empty hands (no Item and no HUD tool), Gants in CanTake and
		          // slot 2 not yet owned.
		          if (Item.inHand == null && HUDTool.ToolInHand == null && Gants.currentState == GameElementStateID.CanTake&&!Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2])
	            {
	               Gants.currentState=GameElementStateID.Taken;
	               if( GameObject.Find ("Attic-Others/Attic-Gants/Prrticle_lightTip_1(Clone)")!=null)
	               Destroy (GameObject.Find ("Attic-Others/Attic-Gants/Prrticle_lightTip_1(Clone)"));
	               
                           tool.SetActive(true);
                           tool.GetComponent<Item>().myParticle();
                 	   tool.GetComponent<Item>().othersMove(false);
                           
                               puzzleParticale.gameObject.SetActive(true); 
                             
                            ScreenManager.main.SetGameModeComplete();
                                
                               // The Gants top text is shown only if the profile already holds at
                               // least one of tool slots 0, 1 or 3.
                               if(Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[0]||Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[1]||Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3])
				  {
					GameElement.showTopTextType = 0;
					Gants.showTopText();
				   }
		              // GantsObject stays active; its sprite alpha is set to 0 and it is moved to
		              // local z 1.
		              GantsObject.gameObject.GetComponent<exSprite>().color = new Color(GantsObject.gameObject.GetComponent<exSprite>().color.r, GantsObject.gameObject.GetComponent<exSprite>().color.g,
				                                            GantsObject.gameObject.GetComponent<exSprite>().color.b, 0);
		              GantsObject.transform.localPosition=new Vector3( GantsObject.transform.localPosition.x,  GantsObject.transform.localPosition.y,1);
                           // Recording slot 2 in the save lets Start and changeGameMode skip the
                           // Gants step on later visits.
                           Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2] = true;
                           
		Dictionary<string, string> flurryParams = new Dictionary<string,string>();
		flurryParams.Add("Profile",Save.data.currentProfile.ToString()); 
                MFlurryAnd.GetInstance().logEventWithParameters("Find a tool", flurryParams, false);
	            }
		        }
	            else if(ge==puzzleParticale)
	            if(gameMode == GameMode.Exploration)
	            {
                       GameElement.showTopTextType = 0;
		       puzzleParticale.showTopText();
		    }
     }
		    
     
		    // Runs after every Exploration call, whatever element ge is, so hovering anything arms
		    // Gants; once Taken it is not reset here.
		    if (gameMode == GameMode.Exploration && Gants.currentState != GameElementStateID.Taken)  Gants.currentState=GameElementStateID.CanTake;
	   }

 	    public override void findItem(Item item)
	    {
		     
		      base.findItem(item);
		      
		      
		      // The > 0 test means an empty hiddenObjects list never plays the sound; otherwise it
		      // plays once when every hidden object is found and sounds are on.
		      if (hiddenObjectsFound > 0 && hiddenObjectsFound == hiddenObjects.length)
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
			      // Each of the three boxes moves from Idle to Go on its own when the found item
			      // is the completion prefab; a box in any other state is left unchanged.
			      if (item.prefab == itemObtainedOnCompleteHO&&navBox_Stairs.currentState==GameElementStateID.Idle)
				      navBox_Stairs.currentState=GameElementStateID.Go;
				       if (item.prefab == itemObtainedOnCompleteHO&&NavBox__Wardrobe.currentState==GameElementStateID.Idle)
				      NavBox__Wardrobe.currentState=GameElementStateID.Go;
				       if (item.prefab == itemObtainedOnCompleteHO&&nav_Puzzle.currentState==GameElementStateID.Idle)
				      nav_Puzzle.currentState=GameElementStateID.Go;
		      break;
		      }
	    }
}
