/*
 * Drives the well screen, where the rope and then the bucket must be placed to reach a fragment.
 * Start rebuilds the screen from the profile's isUseCorde and isUseSeau flags. scriptedEvents
 * reacts to hovering with the required item in hand, sets those flags and ends the mode through
 * ScreenManager. changeGameMode and findItem then switch the map navigation box, create the reward
 * item and play a one-time sound when a search is finished.
 */
using UnityEngine;

public class Well : GameScreen {	
	//GameElement
	public GameElement NavBox_MainMap;
	
	//Hide Objects
	public GameElement Well_Fragment;
	public GameElement Well_Corde;
	public GameElement Well_Seau;
	public GameElement Fragment_Tips;

	//Sound
	public AudioClip WaterMove;
	public AudioClip AllFoundSound;
	/// <summary>
	/// Both flags start true and are cleared after the first play, so each "all found" sound plays
	/// at most once per screen load.
	/// </summary>
	public bool PlayHotSound;
	public bool PlayHocSound;
	// =======================
	// basic function
	// =======================


	// Use this for initialization
	public override void Start () {
		base.Start();
		PlayHotSound = true;
		PlayHocSound = true;
		//Change State
		if(Save.data.profiles[Save.data.currentProfile].isUseCorde){
			// Replaces the rope sprite's alpha with a nonzero value; because it is then nonzero,
			// the alpha == 0 check in scriptedEvents no longer shows the rope's top text.
			int c =255;
			Color cd = Well_Corde.gameObject.GetComponent<exSprite>().color;
			cd.a = c;
			Well_Corde.gameObject.GetComponent<exSprite>().color = cd;
			Well_Corde.currentState = GameElementStateID.Empty;
			Well_Corde.gameObject.SetActive (true);
			// The rope is placed but the bucket is not, so the bucket is shown and made usable.
			if(!Save.data.profiles[Save.data.currentProfile].isUseSeau){
				Well_Seau.gameObject.SetActive (true);
				Well_Seau.currentState = GameElementStateID.Idle;
			}
		}
		
		// Checked after the rope block, so a used bucket overrides it: the rope is hidden and the
		// fragment is left Empty.
		if(Save.data.profiles[Save.data.currentProfile].isUseSeau){
			int c =255;
			Color cd = Well_Seau.gameObject.GetComponent<exSprite>().color;
			cd.a = c;
			Well_Seau.gameObject.GetComponent<exSprite>().color = cd;
			Well_Seau.currentState = GameElementStateID.Empty;
			Well_Corde.gameObject.SetActive (false);
			Well_Seau.gameObject.SetActive (true);
			Well_Fragment.currentState = GameElementStateID.Empty;
		}
	}

	public override void Update () {
		// Use at mode C
		if(Well_Seau.currentState == GameElementStateID.Open) Fragment_Tips.gameObject.SetActive(false);
	}

	public override void  changeGameMode (GameMode gm, bool transition) {
		base.changeGameMode(gm, transition);//call parent class function
		switch (gm)
		{
		case GameMode.None:
			break;	
		case GameMode.Map:
			break;	
		case GameMode.Hot:
			// The way back to the map is blocked while a search mode runs.
			NavBox_MainMap.currentState = GameElementStateID.Inactive;
			break;	
		case GameMode.HiddenObjects:
			NavBox_MainMap.currentState = GameElementStateID.Inactive;
			break;	
		case GameMode.Complete:
			NavBox_MainMap.currentState = GameElementStateID.Idle;
			// The fragment hint is highlighted only until the bucket has been used.
			if(!Save.data.profiles[Save.data.currentProfile].isUseSeau) Fragment_Tips.highlight(2);
			// A true transition means the search was just finished, so the reward item is created
			// now and not on a later mode change.
			if (transition == true)// hide objects are found
			{
					Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
			}
			break;
		case GameMode.Exploration:
				NavBox_MainMap.currentState = GameElementStateID.Idle;
				if(!Save.data.profiles[Save.data.currentProfile].isUseSeau) Fragment_Tips.highlight(2);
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
			if(ge == Well_Corde ){
				// In Exploration the rope is forced to Idle until it has been used, so the item
				// check below can match.
				if((gameMode == GameMode.Exploration)  && !Save.data.profiles[Save.data.currentProfile].isUseCorde  &&  Well_Corde.currentState != GameElementStateID.Idle) Well_Corde.currentState = GameElementStateID.Idle;
				if (Well_Corde.currentState == GameElementStateID.Idle && Item.inHand && !Save.data.profiles[Save.data.currentProfile].isUseCorde)
				{ 
					// Only the item named by the rope's first state counts; any other item sets
					// top-text type 2.
					if(Item.inHand.prefab == Well_Corde.state[0].itemRequired)//get the need item
					{
						Well_Corde.currentState = GameElementStateID.Open ;
						// The item is removed from the inventory before Item.inHand is cleared,
						// since removeItem is given that same reference.
						Inventory.main.removeItem(Item.inHand);
						Item.inHand.destroy();
						Item.inHand = null;	
						int c =255;
						Color cd = Well_Corde.gameObject.GetComponent<exSprite>().color;
						cd.a = c;
						Well_Corde.gameObject.GetComponent<exSprite>().color = cd;
						Well_Corde.gameObject.SetActive (true);
						Well_Seau.gameObject.SetActive (true);
						Well_Seau.currentState = GameElementStateID.Idle;
						
						GameElement.showTopTextType = 1;
						Well_Corde.showTopText();
						// Saving the flag lets Start restore the placed rope on later visits.
						Save.data.profiles[Save.data.currentProfile].isUseCorde = true;
						
						ScreenManager.main.SetGameModeComplete();
					}else GameElement.showTopTextType = 2; 
				}
				else if (Well_Corde.currentState == GameElementStateID.Idle && HUDTool.ToolInHand  && !Save.data.profiles[Save.data.currentProfile].isUseCorde) GameElement.showTopTextType = 2;
				else GameElement.showTopTextType = 0; 
				// While the sprite is still fully transparent, hovering in Exploration shows the
				// rope's top text.
				if(Well_Corde.gameObject.GetComponent<exSprite>().color.a == 0 && gameMode == GameMode.Exploration)Well_Corde.showTopText();
			}else if(ge == Well_Seau ){
				if (Well_Seau.currentState == GameElementStateID.Idle && Item.inHand && !Save.data.profiles[Save.data.currentProfile].isUseSeau)
				{ 
					if(Item.inHand.prefab == Well_Seau.state[0].itemRequired)//get the need item
					{
						Well_Seau.currentState = GameElementStateID.Open ;
						// Removes the hint particle under the fragment tip, if one exists.
						if(GameObject.Find("Well_Others/Fragment_Tips/Prrticle_lightTip_1(Clone)") != null) Destroy(GameObject.Find("Well_Others/Fragment_Tips/Prrticle_lightTip_1(Clone)"));
						Inventory.main.removeItem(Item.inHand);
						Item.inHand.destroy();
						Item.inHand = null;
						Well_Fragment.showTopText();
						int c =255;
						Color cd = Well_Seau.gameObject.GetComponent<exSprite>().color;
						cd.a = c;
						Well_Seau.gameObject.GetComponent<exSprite>().color = cd;
						Well_Corde.gameObject.SetActive (false);
						// Placing the bucket marks the fragment as taken.
						Well_Fragment.currentState = GameElementStateID.Taken;
						GameElement.showTopTextType = 1;
						Well_Seau.showTopText();
						if(Well_Seau.currentState == GameElementStateID.Open && Save.data.areSoundsON )audio.PlayOneShot(WaterMove);
						Save.data.profiles[Save.data.currentProfile].isUseSeau = true;
						ScreenManager.main.SetGameModeComplete();
					}else GameElement.showTopTextType = 2; 
				}
				else if (Well_Seau.currentState == GameElementStateID.Idle && HUDTool.ToolInHand  && !Save.data.profiles[Save.data.currentProfile].isUseSeau) GameElement.showTopTextType = 2;
				else GameElement.showTopTextType = 0; 
				if(Well_Seau.gameObject.GetComponent<exSprite>().color.a == 0 && gameMode == GameMode.Exploration)Well_Seau.showTopText();
			}
		}
	}
	
	public override void findItem(Item item) {
		base.findItem(item);
		// Counts are compared after base.findItem has handled the item.
		if((hotFound == hot.length) && PlayHotSound && Save.data.areSoundsON) {
			audio.PlayOneShot(AllFoundSound);
			PlayHotSound = false;
		}

		if((hiddenObjectsFound == hiddenObjects.length)  && PlayHocSound && Save.data.areSoundsON) {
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
				// Picking up the reward item in Exploration opens the way back to the map, but
				// only from Idle.
				if(item.prefab == itemObtainedOnCompleteHO && NavBox_MainMap.currentState == GameElementStateID.Idle)
				{
					NavBox_MainMap.currentState = GameElementStateID.Go;
				}
				break;
		}
	}//function
}
