/*
 * Runs a game screen with a locked trap and a trapdoor to a cellar, driven by two flags in the
 * current save profile: unlocked and opened. Start rebuilds the screen from those flags, and
 * scriptedEvents advances them when the pointer passes over the trap with the required item in
 * hand, then over the trapdoor. Update plays the alpha changes those events start. changeGameMode
 * enables or disables the two navigation boxes, and findItem plays a one-time completion sound. In
 * this code the trapdoor reaches CanUse only once the trap is unlocked.
 */
using UnityEngine;

[System.Serializable]

public class Trapdoor : GameScreen {

	
	public GameElement navBox_Cellar;
	public GameElement NavBox_InsideHut;
	public GameElement Trappe;
	public GameElement Trappedoor;
	
	public exSprite TrappeAtlas;
	
	public GameObject TrappeObject;
	
	public AudioClip OpenTrap;
	public AudioClip OpenTrapLock;
	public AudioClip AllFoundSound;
	
	
	/// <summary>
	/// One-shot guards, set true in Start and cleared in findItem once AllFoundSound has played for
	/// that mode.
	/// </summary>
	public bool PlayHotSound;
	public bool PlayHocSound;
	
	
	
	
	/// <summary>
	/// tempNum starts at 100, so the first faded frame sets alpha 100/100 = 1, tempNum becomes 101,
	/// is reset to 100 and fading stops.
	/// </summary>
	bool trappeFading = false;
	int tempNum = 100;
	
	
	/// <summary>
	/// Two-stage trapdoor sequence sharing tempDoorNum; the counter is not reset between the
	/// stages.
	/// </summary>
	bool tempDoorOpen = false;
	bool tempDoor = false;
	int tempDoorNum = 100;
	
	
	/// <summary>
	/// Highlight objects from highlight(2) on the trap and on the trapdoor, kept so they can be
	/// destroyed once used.
	/// </summary>
	GameObject go;
	GameObject go1;
	

	public override void  Start (){
		base.Start();
		PlayHotSound = true;
		PlayHocSound = true;
		
		if(Save.data.profiles[Save.data.currentProfile].isTrappeOpen)
		{
			Trappedoor.currentState = GameElementStateID.Open;
			Trappe.gameObject.SetActive(false);
			
			var videColor = Trappedoor.gameObject.GetComponent<exSprite>().color;
			var vide = 1;
			videColor.a = vide;
			Trappedoor.gameObject.GetComponent<exSprite>().color = videColor;
			
			// Same z of -30 that scriptedEvents gives the cellar nav box on opening, so a restored
			// screen matches a freshly opened one.
			var avovId = -30;
			var avovPos = navBox_Cellar.gameObject.transform.position;
			avovPos.z = avovId;
			navBox_Cellar.gameObject.transform.position = avovPos;
		}
		else
		{
			// Until the trapdoor is opened, the cellar nav box stays inactive.
			navBox_Cellar.gameObject.SetActive(false);
		}
		
		if(Save.data.profiles[Save.data.currentProfile].isTrappeUnLock)
		{	
			var trappeColor = Trappe.gameObject.GetComponent<exSprite>().color;
			var trappeV = 1;
			trappeColor.a = trappeV;
			Trappe.gameObject.GetComponent<exSprite>().color = trappeColor;
			
			// Skipped when already open, so the Open state set above is not replaced by CanUse.
			if(!Save.data.profiles[Save.data.currentProfile].isTrappeOpen){
				Trappedoor.currentState = GameElementStateID.CanUse;
			}
		}
	}
	
	
	
	public override void Update() {
		
		
		if(trappeFading){
			Trappe.gameObject.GetComponent<exSprite>().color = new Color(1,1,1,tempNum++ / 100.0f);
			if(tempNum > 100){ 
				tempNum = 100;
				trappeFading = false;
			}
		}
		
		
		if(tempDoor){
			Trappedoor.gameObject.GetComponent<exSprite>().color = new Color(1,1,1,tempDoorNum++ / 100.0f);
			if(tempDoorNum > 100){
				tempDoor = false;
				tempDoorOpen = true;
				navBox_Cellar.gameObject.SetActive(true);
			}
		}
		// Checked after tempDoor, so it runs in the same frame: tempDoorNum is 101, alpha 1.01,
		// the counter reaches 102, and the nav trigger is created at once.
		if(tempDoorOpen){
			Trappedoor.gameObject.GetComponent<exSprite>().color = new Color(1,1,1,tempDoorNum++ / 100.0f);
			if(tempDoorNum > 100)
			{
				tempDoorOpen = false;
				ToolNavTriger.instance.Create(Orientation.moveTopRight, navBox_Cellar.transform.position);
			}
		}

	}



	public override void changeGameMode (GameMode gm, bool transition){

		base.changeGameMode (gm, transition);
			
		switch(gm) {	

		case GameMode.None:
			break;
		case GameMode.Map:
			break;
		case GameMode.Hot:
			// Hot and HiddenObjects modes disable both nav boxes; Complete falls through to
			// Exploration, which sets them back to Idle.
			NavBox_InsideHut.currentState = GameElementStateID.Inactive;
			navBox_Cellar.currentState = GameElementStateID.Inactive;	
			break;
		case GameMode.HiddenObjects:		
			NavBox_InsideHut.currentState = GameElementStateID.Inactive;
			navBox_Cellar.currentState = GameElementStateID.Inactive;	
			break;
		case GameMode.Complete:
			
		case GameMode.Exploration:
			NavBox_InsideHut.currentState = GameElementStateID.Idle;
			navBox_Cellar.currentState = GameElementStateID.Idle;
			
			if(!Save.data.profiles[Save.data.currentProfile].isTrappeUnLock)
			{
				// While the trap is locked, a highlight is placed at a fixed local position over
				// it.
				go = Trappe.highlight(2);
				var goPos = go.transform.localPosition;
				goPos.x = 195.5f;
				go.transform.localPosition = goPos;
				goPos = go.transform.localPosition;
				goPos.y = -222;
				go.transform.localPosition = goPos;
			}
			
			if(transition)
				Item.create(itemObtainedOnCompleteHO,itemObtainedGE,itemObtainedPosInSlot);	
			break;	
			
		}


	}



	public override void scriptedEvents (GameElement ge, bool mouseOver){

		base.scriptedEvents (ge, mouseOver);
		
		if(mouseOver){			
			if(ge == Trappe){
				
				
				// Forces the locked trap back to Idle in Exploration so the item check below can
				// match.
				if(gameMode == GameMode.Exploration &&!Save.data.profiles[Save.data.currentProfile].isTrappeUnLock && Trappe.currentState != GameElementStateID.Idle )
					Trappe.currentState = GameElementStateID.Idle;
				
				if(Trappe.currentState == GameElementStateID.Idle && Item.inHand && !Save.data.profiles[Save.data.currentProfile].isTrappeUnLock){
					// The held item's prefab must equal the first state's itemRequired.
					if(Item.inHand.prefab == Trappe.state[0].itemRequired){
						Trappe.currentState = GameElementStateID.Open;
						
						if(Trappe.currentState == GameElementStateID.Open && Save.data.areSoundsON) 
						audio.PlayOneShot(OpenTrapLock);
						
						trappeFading = true;
						// The item is removed from the inventory and destroyed before Item.inHand
						// is cleared, since both calls need the reference.
						Inventory.main.removeItem(Item.inHand);
						Destroy (go);
					
						go1 = Trappedoor.highlight(2);
						var go1Pos = go1.transform.localPosition;
						go1Pos.x = 975;
						go1.transform.localPosition = go1Pos;
						go1Pos = go1.transform.localPosition;
						go1Pos.y = -582;
						go1.transform.localPosition = go1Pos;
						
						Item.inHand.destroy();
						Item.inHand = null;
						Save.data.profiles[Save.data.currentProfile].isTrappeUnLock = true;
						Trappedoor.currentState = GameElementStateID.CanUse;
						// showTopTextType is 1 on success, 2 for a wrong item or a tool, 0
						// otherwise; the text is shown only in Exploration.
						GameElement.showTopTextType = 1;
						ScreenManager.main.SetGameModeComplete();
						
					}else{
						GameElement.showTopTextType=2;
					}
					
				}else if(Trappe.currentState == GameElementStateID.Idle && HUDTool.ToolInHand&& !Save.data.profiles[Save.data.currentProfile].isTrappeUnLock ){
					GameElement.showTopTextType = 2;
					
				}else{
					GameElement.showTopTextType = 0;
				}
				
			
				if(gameMode == GameMode.Exploration)
					Trappe.showTopText();
				
			}
			else if(ge == Trappedoor){
				// Opens only once: the trapdoor must be CanUse and the opened flag still false.
				if(Trappedoor.currentState == GameElementStateID.CanUse && !Save.data.profiles[Save.data.currentProfile].isTrappeOpen){
					
					Trappedoor.currentState = GameElementStateID.Open;
					Destroy(go1);
					navBox_Cellar.gameObject.SetActive(true);
					// Removes a particle clone under the trap, found by scene path, before the
					// trap is hidden.
					if(GameObject.Find("Trapdoor-Others/Trappe/Prrticle_lightTip_1(Clone)") != null){
						Destroy(GameObject.Find("Trapdoor-Others/Trappe/Prrticle_lightTip_1(Clone)"));
					}
					Trappe.gameObject.SetActive(false);
					
					tempDoor = true;
					
					var Z = -30;
					var Pos = navBox_Cellar.gameObject.transform.position;
					Pos.z = Z;
					navBox_Cellar.gameObject.transform.position = Pos;
				
					GameElement.showTopTextType = 0;
					Trappedoor.showTopText();
					
					if(Trappedoor.currentState == GameElementStateID.Open && Save.data.areSoundsON) 
						audio.PlayOneShot(OpenTrap);
					
					// The opened flag is saved before the mode is set to Complete, matching what
					// Start restores.
					Save.data.profiles[Save.data.currentProfile].isTrappeOpen = true;
					ScreenManager.main.SetGameModeComplete();
				}
			}
		}
		
	}
	
	public override void findItem(Item item){
	    
		base.findItem(item);
		
		// The sound plays once, when every hot or hidden object has been found.
		if(hotFound == hot.length && PlayHotSound && Save.data.areSoundsON) {
			audio.PlayOneShot(AllFoundSound);
			PlayHotSound = false;
		}
		
		if(hiddenObjectsFound == hiddenObjects.length && PlayHocSound && Save.data.areSoundsON) {
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound = false;
		}
		
		
		switch(gameMode){
			
		case GameMode.Hot:
			
			break;
			
		case GameMode.HiddenObjects:
			
			break;
			
		case GameMode.Exploration:
			
			// In Exploration, picking up itemObtainedOnCompleteHO turns any Idle nav box to Go.
			if(item.prefab == itemObtainedOnCompleteHO){
				if(navBox_Cellar.currentState == GameElementStateID.Idle) navBox_Cellar.currentState = GameElementStateID.Go;	
				if(NavBox_InsideHut.currentState == GameElementStateID.Idle) NavBox_InsideHut.currentState = GameElementStateID.Go;
					
			}
			break;

		}
			
		}
		
	
	
}
