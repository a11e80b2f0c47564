/*
 * Runs the cellar's two-step bottle puzzle. The Tool2_Marteau tool on bouteille swaps it for
 * bouteillecasse and records isUseMarteau in the save profile. The Tool3_Gant tool on
 * bouteillecasse then reveals bouteillevide and goPage, registers page WSDIARY_1 with Carnet and
 * completes the mode. Start rebuilds the scene from those two saved flags, and changeGameMode
 * highlights whichever step is still open. findItem plays one-shot all-found sounds and opens the
 * trapdoor when the completion item is found.
 */
using UnityEngine;
using System;



[System.Serializable]
public class Cellar : GameScreen
{
 public GameElement NavBox_Trapdoor;

 public GameElement bouteille;
 public GameObject goPage;
 
 public GameObject bouteilleObject;
 public GameElement bouteillecasse;
 public GameElement bouteillevide;
 public bool bouteillevideFlag;
  
 public float counttime;


 public AudioClip AllFoundSound;
 public bool PlayHotSound;
 public bool PlayHocSound;
 
 public AudioClip HammerBreak;

 public override void Start()
{
  base.Start();	
  PlayHotSound = true;
  PlayHocSound = true;
  goPage.SetActive(false);
 

  counttime =0;
  
  // Page already collected: only bouteillevide is shown, and both bouteille and bouteillecasse are
  // hidden.
  if(Carnet.pageStatus["WSDIARY_1"])
  {
      bouteille.gameObject.SetActive(false);
      bouteillecasse.gameObject.SetActive(false);
      bouteillevide.gameObject.SetActive(true);  
  }

  // Marteau used but page not yet collected restores the middle step, with bouteille hidden and
  // bouteillecasse shown. When the page is collected this test is false, so counttime ends at 0
  // and the first block's layout stands.
  if(Save.data.profiles[Save.data.currentProfile].isUseMarteau&&!Carnet.pageStatus["WSDIARY_1"])
  {
      counttime =10;
      bouteille.gameObject.SetActive(false);
      bouteillecasse.gameObject.SetActive(true);  
  }
     else
          counttime=0;
    
    
    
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
			      NavBox_Trapdoor.currentState=GameElementStateID.Inactive;
			      break;
		      case GameMode.HiddenObjects:
			      NavBox_Trapdoor.currentState=GameElementStateID.Inactive;
			       
			      break;
		      case GameMode.Complete:
		      case GameMode.Exploration:
			      
		         NavBox_Trapdoor.currentState=GameElementStateID.Idle;
		           
		         // Each open step is highlighted: bouteillecasse until the page is collected, and
		         // bouteille until isUseMarteau is set, with bouteille's highlight object placed
		         // at local x -15, y -35.
		         if(!Carnet.pageStatus["WSDIARY_1"])
		              bouteillecasse.highlight(2);
		         if(!Save.data.profiles[Save.data.currentProfile].isUseMarteau)
		         {
		              GameObject item = null;
	                         item = bouteille.highlight(2);
	                         item.transform.localPosition = new Vector3(-15, item.transform.localPosition.y, item.transform.localPosition.z);
	                         item.transform.localPosition = new Vector3(item.transform.localPosition.x, -35, item.transform.localPosition.z);
	                }     
		      if (transition)
				      Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
			      break;
		      }
	    }
	    
	    public override void scriptedEvents(GameElement ge, bool mouseOver)
	    {
		    base.scriptedEvents(ge, mouseOver);
		    
    
		     if (mouseOver)
	            {
	                // Hovering in Exploration first forces bouteillecasse back to Idle, even after
	                // it was Taken, so the WSDIARY_1 page check in the next test is what stops
	                // this step from repeating.
	                if (ge == bouteillecasse)
	                {
	                    
	                      if (gameMode == GameMode.Exploration)
	                      {
		                    if (bouteillecasse.currentState != GameElementStateID.Idle)
		                    bouteillecasse.currentState = GameElementStateID.Idle; 
		                        
	                        }
	                        
	                        if (bouteillecasse.currentState == GameElementStateID.Idle && HUDTool.ToolInHand != null &&!Carnet.pageStatus["WSDIARY_1"])
	                        {
		                        // Only the tool object named Tool3_Gant completes this step; any
		                        // other held tool sets top text type 2.
		                        if (HUDTool.ToolInHand.gameObject.name.Equals("Tool3_Gant"))
		                        {
		                  if( GameObject.Find ("Cellar-Others/Cellar-bouteillecasse/Prrticle_lightTip_1(Clone)")!=null)
	                          Destroy (GameObject.Find ("Cellar-Others/Cellar-bouteillecasse/Prrticle_lightTip_1(Clone)"));
	                        
                                        bouteillevide.gameObject.SetActive(true);
                                       
                                         GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
                                       
                                        
                                        // bouteillecasse is marked Taken and faded to alpha 0
                                        // rather than deactivated.
                                        bouteillecasse.currentState = GameElementStateID.Taken;
                                       bouteillecasse.gameObject.GetComponent<exSprite>().color = new Color(bouteillecasse.gameObject.GetComponent<exSprite>().color.r, 
                                                                                                           bouteillecasse.gameObject.GetComponent<exSprite>().color.g,
                                                                                                                   bouteillecasse.gameObject.GetComponent<exSprite>().color.b,0);
                                          // Carnet.geName and existCarnet are assigned before
                                          // Carnet.main.SetCarnetData is called.
                                          Carnet.geName = "WSDIARY_1";
                                        Carnet.existCarnet =true;
	                                            
                                        Carnet.main.SetCarnetData();
                                          
		ScreenManager.main.SetGameModeComplete();
		
		  GameElement.showTopTextType = 1;
		  
			// After the mode is completed, goPage is shown with its particle and othersMove(true),
			// then the tools bag is closed and the cursor reset.
			goPage.SetActive(true);
			goPage.GetComponent<Item>().myParticle();
			goPage.GetComponent<Item>().othersMove(true);
			
			GUIManager.main.hud.ToolsBagClose();
                     GUIManager.main.hud.ResetCursor();
		                    
		    
		                        }
		                        else
		                        	 GameElement.showTopTextType = 2;
		                       
	                        }
	                         else if (bouteillecasse.currentState == GameElementStateID.Idle && Item.inHand != null&&!Carnet.pageStatus["WSDIARY_1"])
			      	 GameElement.showTopTextType = 2;
		              else
			        GameElement.showTopTextType = 0;
                       
                        // The top text is shown only in Exploration, using the type chosen above.
                        if(gameMode == GameMode.Exploration)
			      bouteillecasse.showTopText (); 
			     
	             }
	             else if (ge == bouteille)
	                {
	                    
	                      if (gameMode == GameMode.Exploration)
	                      {
		                    if (bouteille.currentState != GameElementStateID.Idle)
		                    bouteille.currentState = GameElementStateID.Idle; 
		                        
	                        }


		         	
	                        // The bouteille step needs a HUD tool in hand and isUseMarteau still
	                        // false, so it completes at most once per profile.
	                        if (bouteille.currentState == GameElementStateID.Idle && HUDTool.ToolInHand != null&&!Save.data.profiles[Save.data.currentProfile].isUseMarteau)
	                        {
		                        if (HUDTool.ToolInHand.gameObject.name.Equals("Tool2_Marteau"))
		                        {
		                            bouteille.currentState = GameElementStateID.Taken;
		                           if(bouteille.currentState == GameElementStateID.Taken)
           			   if(Save.data.areSoundsON == true)
					GetComponent<AudioSource>().PlayOneShot(HammerBreak);
					
					if( GameObject.Find ("Cellar-Others/Cellar-bouteille/Prrticle_lightTip_1(Clone)")!=null)
			  Destroy (GameObject.Find ("Cellar-Others/Cellar-bouteille/Prrticle_lightTip_1(Clone)"));
	                        
                                            // bouteillecasse is activated and set Idle so the
                                            // Tool3_Gant step can follow; bouteille itself is
                                            // deactivated.
                                            bouteillecasse.gameObject.SetActive(true);
		                            bouteillecasse.currentState = GameElementStateID.Idle;
		                            
                                            bouteille.gameObject.SetActive(false);
                                             GUIManager.main.hud.ToolsBagClose();
                                            GUIManager.main.hud.ResetCursor();
                                            // Saving isUseMarteau lets Start and changeGameMode
                                            // restore this step on later visits.
                                            Save.data.profiles[Save.data.currentProfile].isUseMarteau = true;

                      GameElement.showTopTextType = 1;
                       ScreenManager.main.SetGameModeComplete();
		    
		                        }
		                        else
		                        	 GameElement.showTopTextType = 2;
		                       
	                        }
	                         else if (bouteille.currentState == GameElementStateID.Idle && Item.inHand != null&&!Save.data.profiles[Save.data.currentProfile].isUseMarteau)
			      	 GameElement.showTopTextType = 2;
		              else
			        GameElement.showTopTextType = 0;
                       
                        if(gameMode == GameMode.Exploration)
			      bouteille.showTopText (); 
			     
	             }
		    }
		    
	   }

 	    public override void findItem(Item item)
	    {
		     
		      base.findItem(item);
		      
		      // Hot completion and hidden-object completion each play AllFoundSound once per
		      // Start, through their own flags.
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
			      // The trapdoor moves to Go only from Idle and only for the completion prefab.
			      if (item.prefab == itemObtainedOnCompleteHO&&NavBox_Trapdoor.currentState==GameElementStateID.Idle)
				      NavBox_Trapdoor.currentState=GameElementStateID.Go;
		      break;
		      }
	    }
}
