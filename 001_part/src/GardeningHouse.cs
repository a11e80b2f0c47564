using UnityEngine;

/// ------------------------------------------------------------
/// GardeningHouse
/// inherits from GameScreen
/// contains the contents and behaviors proper to this GameScreen
/// ------------------------------------------------------------

[System.Serializable]
public class GardeningHouse : GameScreen {
//// EXPOSED MEMBERS ///////////////////////////////////////////////
	public GameElement navBox_MainMap;
	public GameElement navBox_InsideHut;
	public GameElement porte_Cabane;
	public GameObject	porte_CabaneObject;
	public GameObject	porte_CabaneON;
	public AudioClip 	OpenLock;
	public AudioClip 	AllFoundSound;
	
	/// <summary>
	/// Each flag lets the all-found chime play once per screen start; Start sets both back to true.
	/// </summary>
	public bool PlayHotSound;
	public bool PlayHocSound;
	
//// PUBLIC METHODS ////////////////////////////////////////////////




    ///
    /// The screen is started as an GameScreen: from the base class' Start method.
    ///
    /// Selects whether the small navigation box is active or not
	///
	/// 
	/// 
	public override void Start () {
		base.Start();
		PlayHotSound = true;
		PlayHocSound = true;
		
		// The shed door was already opened on this profile, so the door is restored in its open
		// form and the inside-hut nav box is pulled forward to z = -30; otherwise that nav box
		// stays hidden until the key is used.
		if (Save.data.profiles[Save.data.currentProfile].isUseClede_La){
	        // The same -30 depth is set again when the door is opened in scriptedEvents, so both
	        // paths leave the nav box at one depth.
	        int zpos = -30;
	        Vector3 templocation  = this.navBox_InsideHut.gameObject.transform.position;
	    	templocation.z        = zpos;
	        this.navBox_InsideHut.gameObject.transform.position = templocation;	
			porte_CabaneObject.SetActive(false);
			porte_CabaneON.SetActive(true);
		}else{
			this.navBox_InsideHut.gameObject.SetActive(false);	
		}
	}

    ///
    /// No update needed
    ///
	public override void Update () {
		
	}
	
    ///
    /// This method is called every time a new gameMode is set in this GameScreen
    ///
    /// Some Game Elements are altered for each GameMode:
    /// - Navigation boxes are disabled during Hot and HiddenObjects
    /// - The door (porte_Cabane) is highlighted while it is still locked
    /// - Item drop in the slotbox after HiddenObjects is done
    ///
	public override void changeGameMode(GameMode gm, bool transition) {
		base.changeGameMode(gm, transition);

        // Navigation boxes go Inactive while a Hot or HiddenObjects search runs, and back to Idle
        // on Complete or Exploration.
        switch(gm){
        case GameMode.None:
            break;
        case GameMode.Map:
            break;
        case GameMode.Hot:
            navBox_InsideHut.currentState = GameElementStateID.Inactive;
            navBox_MainMap.currentState = GameElementStateID.Inactive;
            break;
        case GameMode.HiddenObjects:
            navBox_InsideHut.currentState = GameElementStateID.Inactive;
            navBox_MainMap.currentState = GameElementStateID.Inactive;
            break;
        case GameMode.Complete:
        case GameMode.Exploration:
            navBox_InsideHut.currentState = GameElementStateID.Idle;
            navBox_MainMap.currentState = GameElementStateID.Idle;
            // While the door is still locked it is highlighted, and the help bubble is moved to a
            // fixed local spot; the bubble's own z is kept.
            if (!Save.data.profiles[Save.data.currentProfile].isUseClede_La){
				GameObject bulleAide = null;
                bulleAide = porte_Cabane.highlight(2);
	            bulleAide.transform.localPosition =  new Vector3(20.6f,8f,bulleAide.transform.localPosition.z);
			}
            // The reward item drops into the slot only when the mode change came with a
            // transition, so a plain mode reset does not create it twice.
            if (transition)
                Item.create(this.itemObtainedOnCompleteHO, this.itemObtainedGE, this.itemObtainedPosInSlot);
            break;
        }
	}

    ///
    /// This GameScreen overloads only one scripted event
    /// - touch opens porte_Cabane is player has item required
    ///
	public override void scriptedEvents(GameElement ge, bool mouseOver)	{
		base.scriptedEvents(ge, mouseOver);
		
		if(mouseOver) {	
			if (ge == this.porte_Cabane) {
				// In Exploration a locked door that has left Idle is forced back to Idle, so the
				// key check below can run on any hover.
				if(gameMode == GameMode.Exploration && !Save.data.profiles[Save.data.currentProfile].isUseClede_La && porte_Cabane.currentState != GameElementStateID.Idle) porte_Cabane.currentState = GameElementStateID.Idle;//没有钥匙
				
				// Key use is tested only while the door is Idle, an item is in hand and the door
				// has not been opened on this profile.
				if(porte_Cabane.currentState == GameElementStateID.Idle && Item.inHand != null && !Save.data.profiles[Save.data.currentProfile].isUseClede_La)    //开锁画面
				{
					// Only the item set as required by the door's first state opens it; any other
					// item shows top text type 2.
					if (Item.inHand.prefab == porte_Cabane.state[0].itemRequired) {
						porte_Cabane.currentState = GameElementStateID.Open;
					    this.navBox_InsideHut.gameObject.SetActive(true);
						
						// The hint particle is found by its full scene path, so renaming the door
						// object or the particle prefab leaves the particle in place.
						if(GameObject.Find("GardeningHouse-Others/GardeningHouse-Porte Cabane/Prrticle_lightTip_1(Clone)") != null)
							Destroy(GameObject.Find("GardeningHouse-Others/GardeningHouse-Porte Cabane/Prrticle_lightTip_1(Clone)"));
				            
						// The key is taken out of the inventory before its object is destroyed,
						// and Item.inHand is cleared last so nothing keeps the destroyed item.
						Inventory.main.removeItem(Item.inHand);
						Item.inHand.destroy();
						Item.inHand = null;
			            porte_Cabane.gameObject.SetActive(false);
						porte_CabaneON.SetActive(true);
	
						int zpos = -30;
						Vector3 templocation =  this.navBox_InsideHut.gameObject.transform.position;
				    	templocation.z       =  zpos;
						this.navBox_InsideHut.gameObject.transform.position = templocation;
						GameElement.showTopTextType = 1;
						
						// The unlock sound is played before the profile flag is set, while
						// porte_Cabane.currentState is still Open.
						if(porte_Cabane.currentState == GameElementStateID.Open && Save.data.areSoundsON) audio.PlayOneShot(OpenLock);
						// Saving this flag makes Start restore the open door on later visits and
						// blocks every later key check.
						Save.data.profiles[Save.data.currentProfile].isUseClede_La = true;
						// The navigation arrow points at the NavBox_InsideHut child of the current
						// screen's navigation node, so that child name must stay as it is.
						ToolNavTriger.instance.Create(Orientation.moveTop,ScreenManager.currentScreen.navigationNode.transform.FindChild("NavBox_InsideHut").transform.position);
                	    ScreenManager.main.SetGameModeComplete();
					}else {
						GameElement.showTopTextType = 2;
					}
				}else if(porte_Cabane.currentState == GameElementStateID.Idle && HUDTool.ToolInHand != null && !Save.data.profiles[Save.data.currentProfile].isUseClede_La){	
					GameElement.showTopTextType = 2;	
				}else {
					GameElement.showTopTextType = 0;
				}
				
				// The top text appears only in Exploration, though the text type is set in every
				// mode.
				if(gameMode == GameMode.Exploration)porte_Cabane.showTopText();
			}
		}
	}

    ///
    /// When a hidden object is found, play a special sound "allFound" if all items have been found in HO or HOT
    ///
	public override void findItem(Item item) {
        base.findItem(item);
		// The chime plays when the found count reaches the total; the flag stops it from playing
		// again on later finds in the same visit.
		if(GameScreen.hotFound == GameScreen.hot.length && Save.data.areSoundsON && PlayHotSound) {
			audio.PlayOneShot(AllFoundSound);
			PlayHotSound = false;
		} 
		if(GameScreen.hiddenObjectsFound == GameScreen.hiddenObjects.length && Save.data.areSoundsON && PlayHocSound) {
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound = false;
		} 
		switch (gameMode) {
			case GameMode.Hot:
				break;
			case GameMode.HiddenObjects:
				break;
			case GameMode.Exploration:
        		// Finding the reward item in Exploration sends both nav boxes from Idle to Go;
        		// boxes in any other state are left as they are.
        		if (item.prefab == itemObtainedOnCompleteHO) {
		            if(navBox_InsideHut.currentState == GameElementStateID.Idle) navBox_InsideHut.currentState = GameElementStateID.Go;
		            if(navBox_MainMap.currentState == GameElementStateID.Idle) navBox_MainMap.currentState = GameElementStateID.Go;
	        	}
	            break;
            default:
            	break;
		}
	}

//// MAIN //////////////////////////////////////////////////////////
	public override void Main () {
	}
}
