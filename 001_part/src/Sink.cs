/*
 * A hidden-object scene that also holds a collectable notebook page. Its navigation box to the
 * kitchen follows the same mode rules as other screens. Start hides the page object when
 * Carnet.pageStatus already marks the page as collected. Hovering over the page in Exploration
 * with empty hands collects it, updates Carnet, and switches the screen to Complete.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Sink : GameScreen {
	public GameElement 	navBox_Kitchen;
	public GameElement 	page;
	public GameObject 	goPage;
	public GameObject 	pageObject;	
	public AudioClip 	AllFoundSound;
	public bool 		PlayHocSound;	
	
	public override void Start() {
		base.Start();
		PlayHocSound=true;
		// goPage stays hidden until the page is collected in scriptedEvents.
		goPage.SetActive(false);
		if(Carnet.pageStatus[page.geName]) pageObject.SetActive(false);
	}

	public override void Update () {
	}

	public override void  changeGameMode ( GameMode gm ,   bool transition  ){
		base.changeGameMode(gm , transition);
		switch(gm)
		{
		case GameMode.None			:							break;
		case GameMode.Map			:							break;
		case GameMode.Hot			: 	navBox_Kitchen.currentState = GameElementStateID.Inactive;						break;
		case GameMode.HiddenObjects	:  	navBox_Kitchen.currentState = GameElementStateID.Inactive;						break;
		case GameMode.Complete :
		case GameMode.Exploration	:   
			navBox_Kitchen.currentState = GameElementStateID.Idle;
			// The page is highlighted only while it is not yet collected.
			if(!Carnet.pageStatus[page.geName]) page.highlight(2);
			if(transition) Item.create(itemObtainedOnCompleteHO , itemObtainedGE , itemObtainedPosInSlot) ;
			break;
		}
	}
	
	public override void  scriptedEvents ( GameElement ge ,   bool mouseOver  ){
		base.scriptedEvents(ge , mouseOver);
		
		if(mouseOver){
			if(ge == page){
				if(gameMode == GameMode.Exploration)
				{
					// The page is moved into CanTake unless it is already in CanTake or Taken.
					if(page.currentState != GameElementStateID.CanTake && page.currentState != GameElementStateID.Taken)
					page.currentState = GameElementStateID.CanTake;
				}
					
				// Collection needs no item or tool in hand and the page in CanTake. If the page
				// was already collected, only its text is shown and the method returns.
				if(Item.inHand==null && HUDTool.ToolInHand == null && page.currentState == GameElementStateID.CanTake)
				{
					if(Carnet.pageStatus[page.geName]) {
						page.showTopText();
						return;
					}
				
					GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
					page.currentState = GameElementStateID.Taken;
					
					if(GameObject.Find("Sink-Others/page/Prrticle_lightTip_1(Clone)"))
						Destroy((GameObject)GameObject.Find("Sink-Others/page/Prrticle_lightTip_1(Clone)"));
						
					// Setting the sprite's alpha to 0 hides the page in place without disabling
					// its GameElement.
					int alpha=0 ;
					Color col = ((exSprite)(page.gameObject.GetComponent(typeof(exSprite)))).color;
					col.a = alpha;
					((exSprite)(page.gameObject.GetComponent(typeof(exSprite)))).color = col;
					
					// Carnet's static fields are set before SetCarnetData is called, and the game
					// mode is set to Complete before goPage is shown.
					Carnet.geName 		= page.geName;
					Carnet.existCarnet	=true;
					Carnet.main.SetCarnetData();
					ScreenManager.main.SetGameModeComplete();
					goPage.SetActive(true);
					((Item)goPage.GetComponent(typeof(Item))).myParticle();
					((Item)goPage.GetComponent(typeof(Item))).othersMove(true);
					
				}else{
					page.showTopText();
				}
			}
	    }
		
	}
	
	public override void  findItem ( Item item  ){
		base.findItem(item);
		
		// The all-found sound plays at most once per screen start, only when every hidden object
		// is found and sounds are on.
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
			
			if(item.prefab == itemObtainedOnCompleteHO && navBox_Kitchen.currentState == GameElementStateID.Idle)
			{
					navBox_Kitchen.currentState = GameElementStateID.Go;
			}
				
				
			break;
		
		}
	}

	public override void Main()
	{
		
	}
	
}
