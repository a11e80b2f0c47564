/*
 * Drives the workbench screen, whose extra step is taking the secateur with the glove tool. Start
 * hides the secateur and the spider if tool slot 3 is already set in the profile. scriptedEvents
 * checks the tool held while hovering over the secateur; on success it sets slot 3, logs analytics
 * events and ends the mode. changeGameMode and findItem manage the inside-hut navigation box, the
 * reward item, the secateur highlight and a one-time sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class Workbench : GameScreen {
	
	//GameElement
	public GameElement NavBox_InsideHut;
	
	//Hide Objects
	public GameElement Secateur;
	public GameObject Araignee;
	public GameObject tool;
	public GameObject SecateurObject;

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
		PlayHocSound = true;
		// The pickup tool object stays hidden until the secateur is taken.
		tool.SetActive(false);
		// Slot 3 set means the secateur was already taken, so it and the spider are not shown
		// again.
		if(Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3] == true){
			SecateurObject.SetActive(false);
			Araignee.SetActive(false);
		}
		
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
			NavBox_InsideHut.currentState = GameElementStateID.Inactive;
			break;	
		case GameMode.HiddenObjects:
			NavBox_InsideHut.currentState = GameElementStateID.Inactive;
			break;	
		case GameMode.Complete:
			NavBox_InsideHut.currentState = GameElementStateID.Idle;
			// The secateur is highlighted only while slot 3 is still unset.
			if(!Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3]) Secateur.highlight(2);
			// A true transition means the search was just finished, so the reward item is created
			// then.
			if (transition == true)// hide objects are found
			{
					Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
			}
			break;
		case GameMode.Exploration:
					NavBox_InsideHut.currentState = GameElementStateID.Idle;
				if(!Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3]) Secateur.highlight(2);
				if (transition == true)// hide objects are found
				{
						Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
		  }
				break;
		}
	}
	
	
	public override void scriptedEvents(GameElement ge, bool mouseOver) {
		base.scriptedEvents(ge, mouseOver);//this takes care about hot function

		if (mouseOver == true)
		{
			if(ge == Secateur ){
				if((gameMode == GameMode.Exploration)  && Secateur.currentState == GameElementStateID.Empty &&  Secateur.currentState != GameElementStateID.Idle) Secateur.currentState = GameElementStateID.Idle;
				// Only a HUD tool counts here; an item in hand instead sets top-text type 2 in the
				// branch below.
				if (Secateur.currentState == GameElementStateID.Idle && HUDTool.ToolInHand && !Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3])
				{ 
					// The match is by the tool object's name, so renaming "Tool3_Gant" in the
					// scene stops this branch from running.
					if(HUDTool.ToolInHand.gameObject.name.Equals("Tool3_Gant"))//get the need item
					{
						Secateur.currentState = GameElementStateID.Taken ;
						if(GameObject.Find("Workbench-Others/Workbench-Secateur/Prrticle_lightTip_1(Clone)") != null) Destroy(GameObject.Find("Workbench-Others/Workbench-Secateur/Prrticle_lightTip_1(Clone)"));
						Color cd = Secateur.gameObject.GetComponent<exSprite>().color;
						// Alpha 0 hides the secateur sprite without deactivating its game element.
						cd.a = 0;
						Secateur.gameObject.GetComponent<exSprite>().color = cd;
						Araignee.SetActive(false);
						// Shows the pickup tool, starts its particle and calls othersMove(false)
						// on it.
						tool.SetActive(true);
						((Item)tool.GetComponent(typeof(Item))).myParticle();
						((Item)tool.GetComponent(typeof(Item))).othersMove(false);
										
						GameElement.showTopTextType = 1;
						// Closes the tools bag and resets the cursor once the tool has been used.
						GUIManager.main.hud.ToolsBagClose();
						GUIManager.main.hud.ResetCursor();
						// Setting slot 3 lets Start hide the secateur on later visits.
						Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3] = true;
						var dict = new Dictionary<string,string>();
						dict.Add("Profile", Save.data.currentProfile.ToString());
						MFlurryAnd.GetInstance().logEventWithParameters("Find a tool", dict, false);
						// Checked after slot 3 is set, so taking the last of the four tools here
						// also logs "Find all tools" with the same profile parameter.
						if(Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[0] && Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[1] && Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2] && Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3]) MFlurryAnd.GetInstance().logEventWithParameters("Find all tools", dict, false);
						ScreenManager.main.SetGameModeComplete();
					}else GameElement.showTopTextType = 2; 
				}
				else if (Secateur.currentState == GameElementStateID.Idle && Item.inHand  && !Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3]) GameElement.showTopTextType = 2;
					
				else GameElement.showTopTextType = 0; 
				// In Exploration, hovering always shows the secateur's top text, using the type
				// set above.
				if(gameMode == GameMode.Exploration)Secateur.showTopText();
			}
		}
	}
	
	public override void findItem(Item item) 
	{
		base.findItem(item);
		// Cleared after the first play, so the sound plays at most once per load.
		if(hiddenObjectsFound == hiddenObjects.length && PlayHocSound && Save.data.areSoundsON)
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
			// Unlike the other screens, picking up the reward item in Complete can also set the
			// box to Go.
			case GameMode.Complete:
			case GameMode.Exploration:
				if(item.prefab == itemObtainedOnCompleteHO && NavBox_InsideHut.currentState == GameElementStateID.Idle)
				{
					NavBox_InsideHut.currentState = GameElementStateID.Go;
				}
				break;
		}
	}//function
}
