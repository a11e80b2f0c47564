/*
 * Drives one scene of a hidden-object game. It switches four navigation boxes between Inactive and
 * Idle as the game mode changes, and it lets the player collect a page element whose status Carnet
 * records. Start has to run first: it arms the two one-shot all-found sounds, hides goPage and
 * hides the page if it is already collected. Each override calls its GameScreen base first.
 * changeGameMode, scriptedEvents and findItem all share the Carnet page status, the page state and
 * the navigation box states.
 */
using UnityEngine;
[System.Serializable]

public class Glassroof : GameScreen
{
	public GameElement navBox_GreenHouse;
	public GameElement navBox_Flowers;
	public GameElement navBox_Watering;
	public GameElement navBox_Wheelbarrow;
	
	public GameElement page;
	public GameObject goPage;
	
	public AudioClip AllFoundSound;
	/// <summary>
	/// Cleared once the all-hot-found sound has played, so that sound plays at most once per Start.
	/// PlayHocSound does the same for hidden objects.
	/// </summary>
	public bool PlayHotSound;
	public bool PlayHocSound = false;
	
	public override void Start ()
	{
		base.Start ();
		// Start arms both sounds again, replacing the field initialiser value of PlayHocSound.
		PlayHotSound = true;
		PlayHocSound = true;
		goPage.SetActive(false);
		// A page that is already collected is hidden so it cannot be taken again.
		if(Carnet.pageStatus[page.geName])
			page.gameObject.SetActive(false);
	}


	public override void Update ()
	{
 
	}

	
	public override void changeGameMode (GameMode gm, bool transition)
	{
		base.changeGameMode (gm, transition);
		
		switch (gm) {
		case GameMode.None:
			break;
			
		case GameMode.Map:			
			break;
			
		// During both search modes every navigation box is Inactive, which keeps the player in the
		// scene until the mode changes.
		case GameMode.Hot:
			navBox_Flowers.currentState = 	GameElementStateID.Inactive;
			navBox_Watering.currentState =  GameElementStateID.Inactive;
			navBox_Wheelbarrow.currentState = GameElementStateID.Inactive;	
			navBox_GreenHouse.currentState = GameElementStateID.Inactive;
			break;
		
			
		case GameMode.HiddenObjects:
			navBox_Flowers.currentState = 	GameElementStateID.Inactive;
			navBox_Watering.currentState =  GameElementStateID.Inactive;
			navBox_Wheelbarrow.currentState = GameElementStateID.Inactive;	
			navBox_GreenHouse.currentState = GameElementStateID.Inactive;
			break;
		
			
		// Complete and Exploration set the boxes back to Idle and highlight the page while it is
		// uncollected. The completion item is created only when transition is true.
		case GameMode.Complete:
			navBox_Flowers.currentState = 	GameElementStateID.Idle;
			navBox_Watering.currentState =  GameElementStateID.Idle;
			navBox_Wheelbarrow.currentState = GameElementStateID.Idle;		
			navBox_GreenHouse.currentState = GameElementStateID.Idle;	
			if(Carnet.pageStatus[page.geName] == false)
				page.highlight(2);
			if(transition) Item.create (itemObtainedOnCompleteHO,itemObtainedGE,itemObtainedPosInSlot);
			break;	
			
		case GameMode.Exploration:
			navBox_Flowers.currentState = 	GameElementStateID.Idle;
			navBox_Watering.currentState =  GameElementStateID.Idle;
			navBox_Wheelbarrow.currentState = GameElementStateID.Idle;	
			navBox_GreenHouse.currentState = GameElementStateID.Idle;
			if(Carnet.pageStatus[page.geName] == false)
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
				// Hovering over the page in Exploration makes it takeable. Collecting it also
				// needs an empty hand, no tool in hand and no Carnet record of the page.
				if(gameMode == GameMode.Exploration && page.currentState != GameElementStateID.CanTake)
					page.currentState = GameElementStateID.CanTake;
				if(Item.inHand == null && HUDTool.ToolInHand == null && page.currentState == GameElementStateID.CanTake && Carnet.pageStatus[page.geName] == false )
					{
						GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
						page.currentState = GameElementStateID.Taken ;
						
						// The highlight particle is found by its scene path and removed once the
						// page is taken.
						if(GameObject.Find("Glassroof_Others/Glassroof-Page/Prrticle_lightTip_1(Clone)") != null)
							Destroy(GameObject.Find("Glassroof_Others/Glassroof-Page/Prrticle_lightTip_1(Clone)")); 
						// Setting alpha to 0 hides the page sprite while its object stays active.
						int alphaValue = 0;
						Color color = ((exSprite)(page.gameObject.GetComponent (typeof(exSprite)))).color;
						color.a = alphaValue;
						((exSprite)(page.gameObject.GetComponent (typeof(exSprite)))).color = color;
						// The page name is passed to Carnet before SetCarnetData runs. The screen
						// is then marked complete, and goPage is shown and animated through its
						// Item component.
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
		// hotFound equal to hot.length means every hot object is found. The flag is cleared only
		// when the sound actually plays, so with sounds off it stays armed.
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
			// In Exploration, picking up the completion item switches every Idle navigation box to
			// Go. Boxes in any other state are left alone.
			if (item.prefab == itemObtainedOnCompleteHO)
			{
				if(navBox_Flowers.currentState == GameElementStateID.Idle)
					navBox_Flowers.currentState = GameElementStateID.Go;
				if(navBox_Watering.currentState == GameElementStateID.Idle)
					navBox_Watering.currentState = GameElementStateID.Go;
				if(navBox_Wheelbarrow.currentState == GameElementStateID.Idle)
					navBox_Wheelbarrow.currentState = GameElementStateID.Go;				
				if(navBox_GreenHouse.currentState == GameElementStateID.Idle)
					navBox_GreenHouse.currentState = GameElementStateID.Go;
			}
			break;
		}
	}

    public override void Main()
    {

    }
}
