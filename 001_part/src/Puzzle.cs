/*
 * Sets up a scene where a table and two plume spots each take a matching inventory item, and each
 * is then swapped for its puzzle counterpart. Start shows either the scene element or the puzzle
 * object for each of the three, based on flags in the current save profile, so placements persist
 * across visits. scriptedEvents handles hovering with an item in hand, uses up items and sets
 * those flags. Update keeps the main camera's orthographic size at half the value it had when
 * Start ran.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Puzzle : GameScreen {
	public GameElement 	Table;
	public GameElement 	plumeDroite;
	public GameElement 	plumeGauche;
	
	public GameObject 	puzzleFragment;
	public GameObject 	puzzleOverall;
	public GameObject 	puzzlePlumeDroite;
	public GameObject 	puzzlePlumeGauche;
	
	public float	cameraSize;
	
	public override void Start () {
		base.Start();
		// Each scene element is shown only while its saved flag is false, and its puzzle object
		// only while the flag is true, so one of each pair is active.
		Table.gameObject.SetActive(!Save.data.profiles[Save.data.currentProfile].isActiveFragment);
		plumeDroite.gameObject.SetActive(!Save.data.profiles[Save.data.currentProfile].isPlumeDroite);
		plumeGauche.gameObject.SetActive(!Save.data.profiles[Save.data.currentProfile].isPlumeGauche);
		puzzleFragment.SetActive(Save.data.profiles[Save.data.currentProfile].isActiveFragment);
		puzzlePlumeDroite.SetActive(Save.data.profiles[Save.data.currentProfile].isPlumeDroite);
		puzzlePlumeGauche.SetActive(Save.data.profiles[Save.data.currentProfile].isPlumeGauche);
		// The size is halved once here. For example, a size of 10 at Start gives 5, and Update
		// re-applies 5 every frame if anything else changes it.
		cameraSize=Camera.main.orthographicSize/2;
	}
	
	public override void Update () {
		if(Camera.main.orthographicSize!=cameraSize){
			Camera.main.orthographicSize=cameraSize;	
		}
	}
	
	public override void  changeGameMode ( GameMode gm ,   bool transition  ){
		base.changeGameMode(gm , transition);
		switch(gm)
		{
		case GameMode.None			:							break;
		case GameMode.Map			:							break;
		case GameMode.Hot			:							break;
		case GameMode.HiddenObjects	:							break;
		// The reward item is created only on a transition into Exploration, using fields inherited
		// from GameScreen.
		case GameMode.Exploration	:   if(transition) Item.create(itemObtainedOnCompleteHO , itemObtainedGE , itemObtainedPosInSlot) ;    break;
		}
	}
	
	public override void  scriptedEvents ( GameElement ge ,   bool mouseOver  ){
		base.scriptedEvents(ge , mouseOver);
		
		if(mouseOver){
			if(ge == Table){
				// The table accepts an item only after both plume puzzle objects are active, only
				// while the table is Idle, and only with an item in hand.
				if(puzzlePlumeDroite.activeSelf && puzzlePlumeGauche.activeSelf && Table.currentState == GameElementStateID.Idle && Item.inHand != null)
				{
					if(Item.inHand.prefab == Table.state[0].itemRequired)
					{
						// Opening the table uses up the held item: it is removed from the
						// inventory and destroyed, and the hand is cleared.
						Table.currentState = GameElementStateID.Open;
						puzzleFragment.SetActive(true);
						Table.gameObject.SetActive(false);
						Save.data.profiles[Save.data.currentProfile].isActiveFragment=true;		
						Inventory.main.removeItem(Item.inHand);
						Item.inHand.destroy();
						Item.inHand = null;
						// showTopTextType is a static code that showTopText reads. It is set to 1
						// on a match, and to 2 for a wrong item or a tool held over the idle
						// table.
						GameElement.showTopTextType=1;
						Save.data.profiles[Save.data.currentProfile].isActiveFragment=true;
					}else{
						GameElement.showTopTextType=2;
					}
				}
				else if(Table.currentState == GameElementStateID.Idle && HUDTool.ToolInHand)
				{
			        GameElement.showTopTextType=2;
				}else{
					GameElement.showTopTextType=0;
				}
				
				if(	gameMode == GameMode.Exploration )       Table.showTopText();
			}else if(ge == plumeDroite){
				if(plumeDroite.currentState == GameElementStateID.Idle && Item.inHand != null)
				{
					if(Item.inHand.prefab == plumeDroite.state[0].itemRequired)
					{
						plumeDroite.currentState = GameElementStateID.Open;
						puzzlePlumeDroite.SetActive(true);
						Save.data.profiles[Save.data.currentProfile].isPlumeDroite=true;	
						plumeDroite.gameObject.SetActive(false);
						// getPlumeNum counts the plume items still held. The held item is removed
						// only when the count reaches zero. With a count of 2, the first placement
						// leaves the item in hand and the second uses it up.
						Save.data.profiles[Save.data.currentProfile].getPlumeNum-=1;
						Item.plumeBleme=true;
						if(Save.data.profiles[Save.data.currentProfile].getPlumeNum==0){
							Inventory.main.removeItem(Item.inHand);
							Item.inHand.destroy();
							Item.inHand = null;
						}
						GameElement.showTopTextType=1;
						Save.data.profiles[Save.data.currentProfile].isPlumeDroite=true;
					}else{
					}
				}else if(plumeDroite.currentState == GameElementStateID.Idle && HUDTool.ToolInHand){
				}else{
					GameElement.showTopTextType = 0;
				}
				if(	gameMode == GameMode.Exploration )       plumeDroite.showTopText();
			}else if(ge == plumeGauche){
				if(plumeGauche.currentState == GameElementStateID.Idle && Item.inHand != null)
				{
					if(Item.inHand.prefab == plumeGauche.state[0].itemRequired)
					{
						plumeGauche.currentState = GameElementStateID.Open;
						puzzlePlumeGauche.SetActive(true);
						Item.plumeBleme=true;
						Save.data.profiles[Save.data.currentProfile].isPlumeGauche=true;	
						plumeGauche.gameObject.SetActive(false);
						Save.data.profiles[Save.data.currentProfile].getPlumeNum-=1;
						if(Save.data.profiles[Save.data.currentProfile].getPlumeNum==0){
							Inventory.main.removeItem(Item.inHand);
							Item.inHand.destroy();
							Item.inHand = null;
						}
						GameElement.showTopTextType=1;
						Save.data.profiles[Save.data.currentProfile].isPlumeGauche=true;
					}else{
					}
				}else if(plumeGauche.currentState == GameElementStateID.Idle && HUDTool.ToolInHand){
				}else{
					GameElement.showTopTextType=0;
				}
				if(	gameMode == GameMode.Exploration )       plumeGauche.showTopText();
			}
	         
		}
	
	    // After every event in Exploration, each of the three elements that is not Open is set
	    // back to Idle.
	    if(gameMode == GameMode.Exploration) {
			if(Table.currentState != GameElementStateID.Open)	 Table.currentState = GameElementStateID.Idle;
			if(plumeDroite.currentState != GameElementStateID.Open)	 plumeDroite.currentState = GameElementStateID.Idle;
			if(plumeGauche.currentState != GameElementStateID.Open)	 plumeGauche.currentState = GameElementStateID.Idle;
	    }
		
		
	}
	
	public override void  findItem ( Item item  ){
		base.findItem(item);
		
		switch(gameMode)
		{
		case GameMode.Hot			:  				break;
		case GameMode.HiddenObjects	:  				break;
		case GameMode.Exploration	:     				break;
		
		}
	}

	public override void Main()
	{
	
	}
}
