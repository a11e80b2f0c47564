/*
 * Runs a scene where the glass roof navigation box stays hidden until the player uses the required
 * item on corde. The cut is stored in the current save profile's isCutCorde, which Start,
 * changeGameMode and scriptedEvents all read. When scriptedEvents performs the cut, it sets that
 * flag, starts a fade that Update continues frame by frame, and marks the screen complete. Mode
 * changes toggle the two navigation boxes between Inactive and Idle. findItem plays the one-shot
 * all-found sounds and sets Idle boxes to Go once the completion item is picked up.
 */
using UnityEngine;
[System.Serializable]

public class GreenHouse : GameScreen
{		
	public GameElement navBox_MainMap;
	public GameElement navBox_GlassRoof;	
	public GameElement corde;
	public exSprite corde_Sprite;
	
	/// <summary>
	/// Set when corde is cut. While it is true, Update raises corde_Sprite's alpha until it reaches
	/// 1.
	/// </summary>
	public bool corde_alpha_flag;
	
	public AudioClip CutSound,DoorOpen;
	public AudioClip AllFoundSound;
	
	public bool PlayHotSound;
	public bool PlayHocSound = false;
	
	public override void Start ()
	{
		base.Start ();
		PlayHotSound = true;
		PlayHocSound = true;
		
		// A saved cut restores the end state at once: corde is hidden, its sprite is fully opaque
		// and the glass roof box is moved to z -30, with no fade or sound. Without a saved cut,
		// the glass roof box is hidden instead.
		if(Save.data.profiles[Save.data.currentProfile].isCutCorde){
			corde.gameObject.SetActive(false);
			int alphaValue = 1;
			Color color = corde_Sprite.color;
			color.a = alphaValue;
			corde_Sprite.color = color;
			int glassroof_position_z = -30;
			Vector3 glassroof_position = navBox_GlassRoof.gameObject.transform.position;
			glassroof_position.z = glassroof_position_z;
			navBox_GlassRoof.gameObject.transform.position = glassroof_position;
		}else
			navBox_GlassRoof.gameObject.SetActive(false);
	}
	
	public override void Update ()
	{
		// Each frame adds 0.01 to the alpha, about 100 frames from 0 to 1; once it is full the door
		// sound plays, once.
		if(corde_alpha_flag)
		{
			if(corde_Sprite.color.a >= 1)
			{
				// The flag is cleared whether or not the sound plays, so the fade and the door
				// sound each happen only once.
				if(Save.data.areSoundsON)
					audio.PlayOneShot(DoorOpen);
				corde_alpha_flag = false;
			}else
			{
				float tmpColor = corde_Sprite.color.a+0.01f;
				Color color = corde_Sprite.color;
				color.a = tmpColor;
				corde_Sprite.color = color;				
			}
			
		}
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
			navBox_GlassRoof.currentState = GameElementStateID.Inactive;
			navBox_MainMap.currentState = GameElementStateID.Inactive;
			break;
		
			
		case GameMode.HiddenObjects:
			navBox_GlassRoof.currentState = GameElementStateID.Inactive;
			navBox_MainMap.currentState = GameElementStateID.Inactive;
			break;
		
			
		// In Complete and Exploration, an uncut corde gets a highlight placed at local x 25, y
		// -397, keeping the highlight's own z.
		case GameMode.Complete:
			navBox_GlassRoof.currentState = GameElementStateID.Idle;
			navBox_MainMap.currentState = GameElementStateID.Idle;
			
			if(!Save.data.profiles[Save.data.currentProfile].isCutCorde){
				GameObject ts = corde.highlight(2);
				ts.transform.localPosition =  new Vector3 (25, -397, ts.transform.localPosition.z);
			}
			if(transition) Item.create (itemObtainedOnCompleteHO,itemObtainedGE,itemObtainedPosInSlot);
			break;	
			
		case GameMode.Exploration:
			navBox_GlassRoof.currentState = GameElementStateID.Idle;
			navBox_MainMap.currentState = GameElementStateID.Idle;
			
			if(!Save.data.profiles[Save.data.currentProfile].isCutCorde){
				GameObject ts = corde.highlight(2);
				ts.transform.localPosition =  new Vector3 (25, -397, ts.transform.localPosition.z);
			}
			if(transition) Item.create (itemObtainedOnCompleteHO,itemObtainedGE,itemObtainedPosInSlot);
			break;			
		}
	}
	

	public override void scriptedEvents (GameElement ge, bool mouseOver)
	{
		base.scriptedEvents (ge, mouseOver);	
		
		// On every call in Exploration, an uncut corde is forced back to Idle, which the use test
		// below requires.
		if(gameMode == GameMode.Exploration && !Save.data.profiles[Save.data.currentProfile].isCutCorde )
			corde.currentState = GameElementStateID.Idle;
		if (mouseOver) {			
			if(ge == corde)
			{
				if(gameMode == GameMode.Exploration && corde.currentState != GameElementStateID.Idle)
					corde.currentState = GameElementStateID.Idle;
		
				// Only a held item is tested here. If it matches the item that corde's first state
				// requires, the cut happens. Any other item sets top text type 2, a held tool also
				// gives 2, and an empty hand gives 0.
				if(corde.currentState == GameElementStateID.Idle && Item.inHand != null && !Save.data.profiles[Save.data.currentProfile].isCutCorde)
				{
					if(Item.inHand.prefab == corde.state[0].itemRequired){
						corde.currentState = GameElementStateID.Open ;
						navBox_GlassRoof.gameObject.SetActive(true);
						if(GameObject.Find("Greenhouse-Others/corde/Prrticle_lightTip_1(Clone)") != null)
							Destroy(GameObject.Find("Greenhouse-Others/corde/Prrticle_lightTip_1(Clone)"));
						// The item is removed from the inventory and destroyed before inHand is
						// cleared, because both calls read it.
						Inventory.main.removeItem (Item.inHand);
						Item.inHand.destroy();
						Item.inHand = null; 
						// Starts the fade that Update carries out, and moves the glass roof box to
						// z -30, the same value Start uses for a saved cut.
						corde_alpha_flag = true;
						int glassroof_position_z = -30;
						Vector3 glassroof_position = navBox_GlassRoof.gameObject.transform.position;
						glassroof_position.z = glassroof_position_z;
						navBox_GlassRoof.gameObject.transform.position = glassroof_position;
						GameElement.showTopTextType = 1;
						
						// currentState was set to Open just above, so only the sound setting
						// decides here.
						if(corde.currentState == GameElementStateID.Open && Save.data.areSoundsON)
							audio.PlayOneShot(CutSound);
						// Saved as soon as the cut happens, so the next Start takes the restored
						// branch.
						Save.data.profiles[Save.data.currentProfile].isCutCorde = true;
						// A navigation hint pointing up is created at the position of the
						// NavBox_GlassRoof child of the current screen's navigation node.
						ToolNavTriger.instance.Create(Orientation.moveTop,ScreenManager.currentScreen.navigationNode.transform.FindChild("NavBox_GlassRoof").transform.position);
						ScreenManager.main.SetGameModeComplete();
					}
					else 
						GameElement.showTopTextType = 2;
				} else  if(corde.currentState == GameElementStateID.Idle && HUDTool.ToolInHand != null && !Save.data.profiles[Save.data.currentProfile].isCutCorde)
						GameElement.showTopTextType = 2;
						else GameElement.showTopTextType = 0;
				
				// The top text chosen through showTopTextType above is shown only in Exploration.
				if(gameMode == GameMode.Exploration)
					corde.showTopText();
		}}	
	} 
	
	public override void findItem (Item item)
	{
		base.findItem (item);
		// Each all-found sound plays at most once per Start and only while sounds are on. With
		// sounds off, its flag stays set.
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
			// Only the completion item turns Idle boxes to Go. Other pickups leave the boxes as
			// they are.
			if (item.prefab == itemObtainedOnCompleteHO)
			{
				if(navBox_GlassRoof.currentState == GameElementStateID.Idle)
					navBox_GlassRoof.currentState = GameElementStateID.Go;
				if(navBox_MainMap.currentState == GameElementStateID.Idle)
					navBox_MainMap.currentState = GameElementStateID.Go;				
			}
			break;
		}
	}

    public override void Main()
    {

    }
}
