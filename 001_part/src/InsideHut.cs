/*
 * Runs a scene with three navigation boxes and a collectable page tracked by Carnet. Start arms
 * the two one-shot all-found sounds, hides goPage, and hides pageObject when the page is already
 * recorded. changeGameMode makes the boxes Inactive during the search modes and Idle otherwise,
 * highlighting the page while it is uncollected. scriptedEvents collects the page on hover,
 * completes the screen and shows goPage. findItem plays the sounds and, in Exploration, sets Idle
 * boxes to Go when the completion item is picked up.
 */
using UnityEngine;
[System.Serializable]

public class InsideHut : GameScreen
{
	public GameElement navBox_GardeningHouse;
	
	public GameElement navBox_TrapDoor;
	
	public GameElement navBox_WorkBench;

	public GameElement page;
	public GameObject goPage;
	/// <summary>
	/// The object hidden in Start when the page is already collected, used here instead of the page
	/// element itself.
	/// </summary>
	public GameObject pageObject;
	
	public AudioClip AllFoundSound;
	public bool PlayHotSound;
	public bool PlayHocSound = false;
	public override void Start ()
	{
		base.Start ();
		PlayHotSound = true;
		PlayHocSound = true;
		goPage.SetActive(false);
		if(Carnet.pageStatus[page.geName])
			pageObject.SetActive(false);
	}


	public override void Update ()
	{
		// Pressing F12 creates the completion item at any time, in any mode.
		if(Input.GetKeyDown(KeyCode.F12))
			Item.create(itemObtainedOnCompleteHO,itemObtainedGE,itemObtainedPosInSlot); 
	}

	
	public override void changeGameMode (GameMode gm, bool transition)
	{
		base.changeGameMode (gm, transition);
		
		switch (gm) {
		case GameMode.None:
			break;
			
		case GameMode.Map:			
			break;
			
		case GameMode.Hot:
			navBox_GardeningHouse.currentState = 	GameElementStateID.Inactive;
			navBox_TrapDoor.currentState =  GameElementStateID.Inactive;
			navBox_WorkBench.currentState = GameElementStateID.Inactive;	
			break;
		
			
		case GameMode.HiddenObjects:
			navBox_GardeningHouse.currentState = 	GameElementStateID.Inactive;
			navBox_TrapDoor.currentState =  GameElementStateID.Inactive;
			navBox_WorkBench.currentState = GameElementStateID.Inactive;	
			break;
		
			
		// Complete and Exploration set the boxes back to Idle. The completion item is created only
		// when transition is true.
		case GameMode.Complete:
			navBox_GardeningHouse.currentState = 	GameElementStateID.Idle;
			navBox_TrapDoor.currentState =  GameElementStateID.Idle;
			navBox_WorkBench.currentState = GameElementStateID.Idle;	
			if(!Carnet.pageStatus[page.geName])
				page.highlight(2);
			if(transition) Item.create (itemObtainedOnCompleteHO,itemObtainedGE,itemObtainedPosInSlot);
			break;	
			
		case GameMode.Exploration:
			navBox_GardeningHouse.currentState = 	GameElementStateID.Idle;
			navBox_TrapDoor.currentState =  GameElementStateID.Idle;
			navBox_WorkBench.currentState = GameElementStateID.Idle;	
			
			if (!Carnet.pageStatus[page.geName])
			page.highlight(2);
			
			if(transition) Item.create (itemObtainedOnCompleteHO,itemObtainedGE,itemObtainedPosInSlot);
			break;			
		}
	}
 

	public override void scriptedEvents (GameElement ge, bool mouseOver)
	{
		base.scriptedEvents (ge, mouseOver);
 
		if (mouseOver) {			
			if(ge == page)
			{
				// Hovering over the page in Exploration makes it takeable, but a Taken page is
				// never set back to CanTake.
				if(gameMode == GameMode.Exploration && page.currentState != GameElementStateID.CanTake  && page.currentState != GameElementStateID.Taken)
					page.currentState = GameElementStateID.CanTake;
			// Collecting needs an empty hand, no tool in hand, a takeable page and no Carnet
			// record of the page.
			if(Item.inHand == null && HUDTool.ToolInHand == null && page.currentState == GameElementStateID.CanTake && Carnet.pageStatus[page.geName] == false )
			{
				GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
				page.currentState = GameElementStateID.Taken ;
				
				if(GameObject.Find("InsideHut-Others/InsideHut-Page/Prrticle_lightTip_1(Clone)") != null)
					Destroy(GameObject.Find("InsideHut-Others/InsideHut-Page/Prrticle_lightTip_1(Clone)")); 
				// Alpha 0 hides the page sprite while its object stays active.
				int alphaValue = 0;
				Color color = ((exSprite)(page.gameObject.GetComponent (typeof(exSprite)))).color;
				color.a = alphaValue;
				((exSprite)(page.gameObject.GetComponent (typeof(exSprite)))).color = color;
				// Carnet receives the page name before SetCarnetData runs. The screen is then
				// completed, and goPage is shown and animated through its Item component.
				Carnet.geName = page.geName;
				Carnet.existCarnet  =true;
				Carnet.main.SetCarnetData();
				ScreenManager.main.SetGameModeComplete();
				goPage.SetActive(true);
				((Item)(goPage.GetComponent (typeof(Item)))).myParticle();
				((Item)(goPage.GetComponent (typeof(Item)))).othersMove(true);
				
			}}	
		} 		
	}
	
	public override void findItem (Item item)
	{
		base.findItem (item);
		// Each sound plays at most once per Start and only while sounds are on. With sounds off,
		// its flag stays set.
		if(hotFound == hot.length && PlayHotSound && Save.data.areSoundsON)
		{
			audio.PlayOneShot(AllFoundSound);
			PlayHotSound = false;
		}
		if(hiddenObjectsFound == hiddenObjects.length && PlayHocSound && Save.data.areSoundsON)
		{
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound = false;
		}
		switch (gameMode)
		{
		
		case GameMode.Hot:
			break;
			
			
		case GameMode.HiddenObjects:
			break;
			
			
		case GameMode.Exploration:
			// Only the completion item turns Idle boxes to Go.
			if (item.prefab == itemObtainedOnCompleteHO)
			{
				if(navBox_GardeningHouse.currentState == GameElementStateID.Idle)
					navBox_GardeningHouse.currentState = GameElementStateID.Go;
				if(navBox_TrapDoor.currentState == GameElementStateID.Idle)
					navBox_TrapDoor.currentState = GameElementStateID.Go;
				if(navBox_WorkBench.currentState == GameElementStateID.Idle)
					navBox_WorkBench.currentState = GameElementStateID.Go;
			}
			break;
		}
	}

    public override void Main()
    {

    }
}
