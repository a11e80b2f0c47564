/*
 * Runs a scene with a single stairs navigation box and a collectable page tracked by Carnet. Start
 * arms the one-shot sounds, hides goPage, and hides pageObject if the page is already collected.
 * Mode changes set the box to Inactive or Idle. Hovering collects the page and completes the
 * screen. findItem sets the box to Go when the completion item is picked up.
 */
using UnityEngine;
[System.Serializable]

public class Kidroom : GameScreen
{
	public GameElement navBox_Stairs;
	
	public GameElement page;
	public GameObject goPage;
	public GameObject pageObject;
	
	public AudioClip AllFoundSound;
	public bool PlayHotSound;
	public bool PlayHocSound = false;
	public override void Start ()
	{
		base.Start ();
		PlayHotSound = true;
		PlayHocSound = true;
		// goPage stays hidden until the page is collected.
		goPage.SetActive(false);
		if(Carnet.pageStatus[page.geName])
			pageObject.SetActive(false);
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
			
		case GameMode.Hot:
			navBox_Stairs.currentState = 	GameElementStateID.Inactive;	
			break;
		
			
		case GameMode.HiddenObjects:
			navBox_Stairs.currentState = 	GameElementStateID.Inactive;	
			break;
		
			
		// Complete and Exploration set the box back to Idle and highlight the page while it is
		// uncollected. transition decides whether the completion item is created.
		case GameMode.Complete:
			navBox_Stairs.currentState = 	GameElementStateID.Idle;	
			if(Carnet.pageStatus[page.geName] == false)
				page.highlight(2);
			if(transition) Item.create (itemObtainedOnCompleteHO,itemObtainedGE,itemObtainedPosInSlot);
			break;	
			
		case GameMode.Exploration:
			navBox_Stairs.currentState = 	GameElementStateID.Idle;	
			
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
				// A Taken page is not set back to CanTake.
				if(gameMode == GameMode.Exploration && page.currentState != GameElementStateID.CanTake  && page.currentState != GameElementStateID.Taken)
					page.currentState = GameElementStateID.CanTake;
				// If any condition fails, for example an item or tool in hand or a page already
				// recorded, the page's top text is shown instead.
				if(Item.inHand == null && HUDTool.ToolInHand == null && page.currentState == GameElementStateID.CanTake && Carnet.pageStatus[page.geName] == false )
				{
					GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
					page.currentState = GameElementStateID.Taken ;
				
					if(GameObject.Find("Kidroom-Others/Kidroom-journal/Prrticle_lightTip_1(Clone)") != null)
						Destroy(GameObject.Find("Kidroom-Others/Kidroom-journal/Prrticle_lightTip_1(Clone)")); 
				
					// Alpha 0 hides the sprite while its object stays active.
					int alphaValue = 0;
					Color color = ((exSprite)(page.gameObject.GetComponent (typeof(exSprite)))).color;
					color.a = alphaValue;
					((exSprite)(page.gameObject.GetComponent (typeof(exSprite)))).color = color;
					Carnet.geName = page.geName;
					Carnet.existCarnet  =true;
					Carnet.main.SetCarnetData();
					ScreenManager.main.SetGameModeComplete();
					goPage.SetActive(true);
					((Item)(goPage.GetComponent (typeof(Item)))).myParticle();
					((Item)(goPage.GetComponent (typeof(Item)))).othersMove(true);
				}
				else
					page.showTopText();
			}
		} 		
	}
	
	public override void findItem (Item item)
	{
		base.findItem (item);
		// Each sound plays at most once per Start and only while sounds are on.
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
			// Only the completion item moves an Idle stairs box to Go.
			if (item.prefab == itemObtainedOnCompleteHO)
			{
				if(navBox_Stairs.currentState == GameElementStateID.Idle)
					navBox_Stairs.currentState = GameElementStateID.Go;
			}
			break;
		}
	}

    public override void Main()
    {

    }
}
