/*
 * Runs one game screen with four puzzle elements (Pond_feuilles, Pond_statue, Pond_ponton,
 * Pond_Roseaux), a notebook page and three navigation boxes, all driven by flags on the current
 * save profile. Start rebuilds the scene from those flags and from Carnet.pageStatus.
 * scriptedEvents reacts to the pointer over each element: when the needed item or tool is in hand
 * it solves the puzzle, sets the matching profile flag and calls SetGameModeComplete.
 * changeGameMode blocks or frees the navigation boxes by mode and highlights each puzzle whose
 * flag is still false. Update fades the reeds sprite in, and findItem plays a one-time completion
 * sound and moves idle navigation boxes to Go.
 */
using UnityEngine;
using System;

[Serializable]
public class Pond : GameScreen {
	
	/// <summary>
	/// Hidden by Start until isUseSecateur is set, and shown again by the reeds handler when the
	/// cut is made.
	/// </summary>
	public GameElement navBox_Bottom;
	/// <summary>
	/// Hidden by Start until isPasserelle is set, and shown by the ponton handler when the pontoon
	/// is placed.
	/// </summary>
	public GameElement navBox_Statue;
	public GameElement navBox_MainMap;
	public GameElement Pond_feuilles;
	public GameElement page;
	public GameElement Pond_statue;
	public GameElement Pond_ponton;
	public GameElement Pond_Roseaux;
	/// <summary>
	/// Its alpha marks whether the pontoon is placed: the ponton handler shows its hover text only
	/// while this alpha is 0.
	/// </summary>
	public exSprite Pond_ponton_Sprite;
	/// <summary>
	/// Set when the reeds are cut. While it is set, Update adds 0.01 to the reeds sprite alpha each
	/// frame until the alpha goes past 1; for example, a start at 0.5 passes 1 after about 51
	/// frames.
	/// </summary>
	public bool Roseaux_alpha_flag;
	
	public AudioClip PutPontonSound;
	public AudioClip AllFoundSound;
	
	/// <summary>
	/// PlayHotSound and PlayHocSound each let AllFoundSound play once per screen load for the hot
	/// list and the hidden-object list; Start sets both to true.
	/// </summary>
	public  bool PlayHotSound;
	public  bool PlayHocSound;
	/// <summary>
	/// Hidden in Start and shown, with its particle and move effects, only when the page is taken.
	/// </summary>
	public GameObject goPage;
	
	public override void Start () {
		base.Start ();
		PlayHotSound = true;
		PlayHocSound = true;
		goPage.SetActive (false);
		
		//跨越土塘的木桥
		if(Save.data.profiles[Save.data.currentProfile].isPasserelle)
		{
			// Pontoon already placed: repeat the end state of the ponton handler (statue hidden,
			// pontoon opaque, statue nav box at z -30), so a reload looks the same as the live
			// result.
			Pond_statue.gameObject.SetActive(false);
			var dian = 0.0f;
			dian=255;
			Color color;
			color=Pond_ponton_Sprite.color;
			color.a=dian;
			Pond_ponton_Sprite.color=color;
			
			var dian_z = -30;
			Vector3 temp;
			temp=navBox_Statue.gameObject.transform.position;
			temp.z=dian_z;
			navBox_Statue.gameObject.transform.position=temp;
			
		}
		else
		{
			// With no pontoon, the statue nav box stays hidden so it cannot be used.
			navBox_Statue.gameObject.SetActive(false);
			
		}
		
		
		
		if(Save.data.profiles[Save.data.currentProfile].isUseBalai)
		{
			// Leaves already cleared: the page becomes takeable only if the notebook does not
			// already hold it.
			Pond_feuilles.gameObject.SetActive(false);
			if(!Carnet.pageStatus[page.geName])
			{
				page.gameObject.SetActive(true);
				page.currentState = GameElementStateID.CanTake;
			}
			
		}
		
		
		//Roseaux
		
		
		if(Save.data.profiles[Save.data.currentProfile].isUseSecateur)
		{
			// Reeds already cut: set full alpha right away instead of waiting for the Update fade,
			// and use the same nav-box z as the cutting handler.
			var dian = 1;
			Color color;
			color=((exSprite)(Pond_Roseaux.gameObject.GetComponent(typeof(exSprite)))).color;
			color.a=dian;
			((exSprite)(Pond_Roseaux.gameObject.GetComponent(typeof(exSprite)))).color=color;
			
			var dian_z = -30;
			Vector3 temp;
			temp=navBox_Bottom.gameObject.transform.localPosition;
			temp.z=dian_z;
			navBox_Bottom.gameObject.transform.localPosition=temp;
			
		}
		else
		{
			navBox_Bottom.gameObject.SetActive(false);	
		}
		
	
		// Runs after both branches, so a page already in the notebook stays hidden whatever the
		// leaves branch did.
		if(Carnet.pageStatus[page.geName])
		{
			page.gameObject.SetActive(false);
		}
		
		
		
		
	}
	
	public override void Update () {
	
		// The fade works on whatever alpha the sprite has when the flag is set, and it keeps
		// running every frame while the flag stays true.
		if(Roseaux_alpha_flag)
		{
			if(((exSprite)Pond_Roseaux.gameObject.GetComponent(typeof(exSprite))).color.a <= 1)
			{
				var dian = 0.0f;
				Color color;
				
				dian=((exSprite)(Pond_Roseaux.gameObject.GetComponent(typeof(exSprite)))).color.a + 0.01f;
				color=((exSprite)(Pond_Roseaux.gameObject.GetComponent(typeof(exSprite)))).color;
				color.a=dian;
				((exSprite)(Pond_Roseaux.gameObject.GetComponent(typeof(exSprite)))).color=color;
				
		
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Hot and HiddenObjects make all three nav boxes Inactive. Complete and Exploration share one
	/// branch that sets them back to Idle and highlights each puzzle whose profile flag is still
	/// false. None and Map leave the nav boxes unchanged.
	/// </summary>
	public  override void changeGameMode(GameMode gm, bool transition) {
		base.changeGameMode(gm, transition);
		switch(gm) {
		case GameMode.None:
			break;
		
		case GameMode.Map :
			break;
		
		case GameMode.Hot :
			
			navBox_Bottom.currentState = GameElementStateID.Inactive;
			navBox_Statue.currentState = GameElementStateID.Inactive;
			navBox_MainMap.currentState = GameElementStateID.Inactive;
			
			break;
		case GameMode.HiddenObjects :
			
			navBox_Bottom.currentState = GameElementStateID.Inactive;
			navBox_Statue.currentState = GameElementStateID.Inactive;
			navBox_MainMap.currentState = GameElementStateID.Inactive;
			
			break;
		 
		case GameMode.Complete  :
		case GameMode.Exploration :
			
			navBox_Bottom.currentState = GameElementStateID.Idle;
			navBox_Statue.currentState = GameElementStateID.Idle;
			
			if(!Save.data.profiles[Save.data.currentProfile].isUseBalai)
			{
				
				GameObject va=null;
				
				// highlight returns an object whose local x and y are then moved to a fixed offset
				// for each element (leaves at -4.7, -7), and z is kept. The pontoon highlight
				// below is not moved.
				va=Pond_feuilles.highlight(2);
				var dian_x = -4.7f;
				Vector3 tempA;
				tempA=va.transform.localPosition;
				tempA.x=dian_x;
				va.transform.localPosition=tempA;
				
		
				var dian_y = -7;
				Vector3 temp;
				temp=va.transform.localPosition;
				temp.y=dian_y;
				va.transform.localPosition=temp;
			}
			
			//雕像
			
			if(!Save.data.profiles[Save.data.currentProfile].Statue_GirlDisplayOrNot)
			{
				
				GameObject obj=null;
				
				obj=Pond_statue.highlight(3);
				var dian_x = -29;
				Vector3 tempA;
				tempA=obj.transform.localPosition;
				tempA.x=dian_x;
				obj.transform.localPosition=tempA;
				
		
				var dian_y = 4;
				Vector3 temp;
				temp=obj.transform.localPosition;
				temp.y=dian_y;
				obj.transform.localPosition=temp;
			}
			
			//芦苇
			if(!Save.data.profiles[Save.data.currentProfile].isUseSecateur)
			{
				
				GameObject obj=null;
				
				obj=Pond_Roseaux.highlight(4);
				var dian_x = 330;
				Vector3 tempA;
				tempA=obj.transform.localPosition;
				tempA.x=dian_x;
				obj.transform.localPosition=tempA;
				
		
				var dian_y = -170;
				Vector3 temp;
				temp=obj.transform.localPosition;
				temp.y=dian_y;
				obj.transform.localPosition=temp;
			}
			
			//木桥
			if(!Save.data.profiles[Save.data.currentProfile].isPasserelle)
			{
				
				Pond_ponton.highlight(5);
				
			}
			
			navBox_MainMap.currentState = GameElementStateID.Idle;
			
			// The reward item is created only when the mode change comes with a transition.
			// findItem then watches for that same prefab.
			if (transition) {
				Item.create(itemObtainedOnCompleteHO, itemObtainedGE, itemObtainedPosInSlot);
			}
			break;
		}
	}
	
	/// <summary>
	/// Every puzzle branch follows one pattern. In Exploration an unsolved element is reset to
	/// Idle. If it is Idle and the right item or tool is in hand, it is solved and showTopTextType
	/// becomes 1. The wrong tool or any item gives 2, and an empty hand or a solved puzzle gives 0.
	/// </summary>
	public override void scriptedEvents(GameElement ge, bool mouseOver) {
		base.scriptedEvents(ge, mouseOver);
		
		if(mouseOver) {
			if (page == ge) {
				if (gameMode == GameMode.Exploration) {
					// Makes the page takeable on hover unless it is already takeable or taken.
					if(page.currentState != GameElementStateID.CanTake && page.currentState != GameElementStateID.Taken)
					{
						page.currentState = GameElementStateID.CanTake;		
					}
					
				}
				
				// The page is taken only with both hands empty: no held item and no held tool.
				if(null == Item.inHand && null == HUDTool.ToolInHand) {
					
					if(page.currentState == GameElementStateID.CanTake && Carnet.pageStatus[page.geName]==false) {
						GUIManager.main.displayTopText("MESSAGE_NEWPAGE");
						page.currentState = GameElementStateID.Taken;
						// The page stays in the scene with alpha 0 and state Taken, so a second
						// hover fails the CanTake check and does nothing.
						var dian = 0;
						Color color;
						color=((exSprite)(page.gameObject.GetComponent(typeof(exSprite)))).color;
						color.a=dian;
						((exSprite)(page.gameObject.GetComponent(typeof(exSprite)))).color=color;
				

						Carnet.geName = page.geName;
						Carnet.existCarnet = true;
						Carnet.main.SetCarnetData();
						ScreenManager.main.SetGameModeComplete();
						goPage.SetActive(true);
						((Item)(goPage.GetComponent(typeof(Item)))).myParticle();
						((Item)(goPage.GetComponent(typeof(Item)))).othersMove(true);
					}
					
				}
			}
			//芦苇
			else if(ge == Pond_Roseaux) {
				if (gameMode == GameMode.Exploration) {
					// The reeds puzzle is only unsolved while isUseSecateur is false. Once it is
					// solved, its state is no longer reset to Idle here.
					if(!Save.data.profiles[Save.data.currentProfile].isUseSecateur && Pond_Roseaux.currentState != GameElementStateID.Idle)
					{
						Pond_Roseaux.currentState = GameElementStateID.Idle;		
						
					}
					
				}
				
				
				
				// An Idle, uncut reed with a tool in hand takes this outer branch. A tool with
				// another name falls to the inner else (2). An item in hand with no tool reaches
				// the else-if (2), and everything else gets 0.
				if(Pond_Roseaux.currentState == GameElementStateID.Idle && null != HUDTool.ToolInHand  && !Save.data.profiles[Save.data.currentProfile].isUseSecateur)
					if(HUDTool.ToolInHand.gameObject.name == "Tool4_Secateur")
				{
					Pond_Roseaux.currentState = GameElementStateID.Open;
					navBox_Bottom.gameObject.SetActive(true);
					
					//去掉闪动开关
					if(GameObject.Find("Pond-Others/Pond_Roseaux/Prrticle_lightTip_3(Clone)")!=null)
					{
						
						GameObject.Destroy(GameObject.Find("Pond-Others/Pond_Roseaux/Prrticle_lightTip_3(Clone)"));
					}
					
					Roseaux_alpha_flag=true;
					
					
					
					var dian_z = -30;
					Vector3 temp;
					temp=navBox_Bottom.gameObject.transform.localPosition;
					temp.z=dian_z;
					navBox_Bottom.gameObject.transform.localPosition=temp;
					
					GameElement.showTopTextType = 1;
					
					GUIManager.main.hud.ToolsBagClose();
					GUIManager.main.hud.ResetCursor();
					// The Complete and Exploration branch of changeGameMode highlights the reeds
					// only while this flag is false.
					Save.data.profiles[Save.data.currentProfile].isUseSecateur = true;
					// Spawns a navigation trigger at the NavBox_Bottom child of the current
					// screen's navigation node, which shows the newly opened way.
					ToolNavTriger.instance.Create(Orientation.moveTop,ScreenManager.currentScreen.navigationNode.transform.FindChild("NavBox_Bottom").transform.position);
					ScreenManager.main.SetGameModeComplete();
					
				}
				else {
					GameElement.showTopTextType = 2;
				}
				
				
				
				else if(Pond_Roseaux.currentState == GameElementStateID.Idle && null != Item.inHand  && !Save.data.profiles[Save.data.currentProfile].isUseSecateur)
				{
					GameElement.showTopTextType = 2;
				}
				
				else {
					GameElement.showTopTextType = 0;
				}
			
				
				
				if (gameMode == GameMode.Exploration) {
					Pond_Roseaux.showTopText();	
				}
			}
			
			
			//木桥
			else if(ge == Pond_ponton) {
				if (gameMode == GameMode.Exploration) {
					if(!Save.data.profiles[Save.data.currentProfile].isPasserelle && Pond_ponton.currentState != GameElementStateID.Idle)
					{
						Pond_ponton.currentState = GameElementStateID.Idle;		
					}
					
				}
				
				
				
				// Same outer and inner if structure as the reeds. Here the right thing to hold is
				// an item whose prefab matches the itemRequired of state 0, and a held tool gives
				// text type 2.
				if(Pond_ponton.currentState == GameElementStateID.Idle && null != Item.inHand  && !Save.data.profiles[Save.data.currentProfile].isPasserelle)
					if(Item.inHand.prefab == Pond_ponton.state[0].itemRequired)
						{
					Pond_ponton.currentState = GameElementStateID.Open;
					navBox_Statue.gameObject.SetActive(true);
					
					
					var dian = 255;
					Color color;
					color=Pond_ponton_Sprite.color;
					color.a=dian;
					Pond_ponton_Sprite.color=color;
					
					
					// The held item is removed from the inventory and destroyed before Item.inHand
					// is cleared, because both calls use that reference.
					Inventory.main.removeItem(Item.inHand);
					Item.inHand.destroy();
					Item.inHand = null;
					if(GameObject.Find("Pond-Others/Pond_ponton/Prrticle_lightTip_4(Clone)")!=null)
					{
						Destroy(GameObject.Find("Pond-Others/Pond_ponton/Prrticle_lightTip_4(Clone)"));
					}
					
					Pond_statue.gameObject.SetActive(false);
					
					
					var dian_z = -30;
					Vector3 temp;
					temp=navBox_Statue.gameObject.transform.position;
					temp.z=dian_z;
					navBox_Statue.gameObject.transform.position=temp;
					
					GameElement.showTopTextType = 1;
					
					
					// The text is shown here because the closing showTopText below runs only while
					// the pontoon sprite is transparent, and it was just made opaque.
					Pond_ponton.showTopText();
					if(Pond_ponton.currentState == GameElementStateID.Open && Save.data.areSoundsON)
						audio.PlayOneShot(PutPontonSound);
					Save.data.profiles[Save.data.currentProfile].isPasserelle = true;
					ToolNavTriger.instance.Create(Orientation.moveTop,ScreenManager.currentScreen.navigationNode.transform.FindChild("NavBox_Statue").transform.position);
					ScreenManager.main.SetGameModeComplete();
					
				}
				else {
					GameElement.showTopTextType = 2;
				}

				
				else if(Pond_ponton.currentState == GameElementStateID.Idle && null != HUDTool.ToolInHand  && !Save.data.profiles[Save.data.currentProfile].isPasserelle)
				{
					GameElement.showTopTextType = 2;
				}
				
				else {
					GameElement.showTopTextType = 0;
				}
				
				// Hover text for the pontoon appears only before placement, while its sprite alpha
				// is still 0.
				if(Pond_ponton_Sprite.color.a == 0 && gameMode == GameMode.Exploration) {
					Pond_ponton.showTopText();	
				}
				

				
				
			}
			
			//雕像
			else if(ge == Pond_statue) {
				if (gameMode == GameMode.Exploration) {
					// The statue counts as unsolved until the pontoon is placed. After that, Start
					// and the ponton handler hide the statue, so it no longer gets hover events.
					if(!Save.data.profiles[Save.data.currentProfile].isPasserelle && Pond_statue.currentState != GameElementStateID.Idle)
					{
						Pond_statue.currentState = GameElementStateID.Idle;		
					}
					
				}
				
				
				if(Pond_statue.currentState == GameElementStateID.Idle)
				{
					
					//去掉闪动开关
					
					if(GameObject.Find("Pond-Others/Pond_statue/Prrticle_lightTip_2(Clone)")!=null&&Save.data.profiles[Save.data.currentProfile].Statue_GirlDisplayOrNot)
					{
						Destroy(GameObject.Find ("Pond-Others/Pond_statue/Prrticle_lightTip_2(Clone)"));
					}
					
					GameElement.showTopTextType = 0;
					
					Pond_statue.showTopText();	
				}
				
				
			}
			else if (ge == Pond_feuilles)
			{
				if (gameMode == GameMode.Exploration) {
					if(!Save.data.profiles[Save.data.currentProfile].isUseBalai && Pond_feuilles.currentState != GameElementStateID.Idle)
					{
						Pond_feuilles.currentState = GameElementStateID.Idle;		
					}
					
				}
				
				
				
				// The same consume-the-item pattern as the pontoon, with a prefab match against
				// the itemRequired of state 0 on Pond_feuilles.
				if(Pond_feuilles.currentState == GameElementStateID.Idle && null != Item.inHand  && !Save.data.profiles[Save.data.currentProfile].isUseBalai)
					if(Item.inHand.prefab == Pond_feuilles.state[0].itemRequired)
						
					{
					Pond_feuilles.currentState = GameElementStateID.Open;
					
					Inventory.main.removeItem(Item.inHand);
					Item.inHand.destroy();
					Item.inHand = null;
					if(GameObject.Find("Pond-Others/Pond_feuilles/Prrticle_lightTip_1(Clone)")!=null)
					{
						Destroy(GameObject.Find ("Pond-Others/Pond_feuilles/Prrticle_lightTip_1(Clone)"));
					}
					
					// Clearing the leaves uncovers the page and makes it takeable. The page branch
					// above then takes care of collecting it.
					Pond_feuilles.gameObject.SetActive(false);
					page.gameObject.SetActive(true);
					page.currentState = GameElementStateID.CanTake;
					
					GameElement.showTopTextType = 1;
					
					
					Save.data.profiles[Save.data.currentProfile].isUseBalai = true;
					
					
					ScreenManager.main.SetGameModeComplete();		
					
				}
				else {
					GameElement.showTopTextType = 2;
				}
				else if(Pond_feuilles.currentState == GameElementStateID.Idle && null != HUDTool.ToolInHand  && !Save.data.profiles[Save.data.currentProfile].isUseBalai)
				{
					GameElement.showTopTextType = 2;
				}
				
				else {
					GameElement.showTopTextType = 0;
				}
				
				if (gameMode == GameMode.Exploration) {
					Pond_feuilles.showTopText();	
				}
			}
		}
	}
	
	/// <summary>
	/// base.findItem runs first, and then the hot and hidden-object counters are checked. Each list
	/// plays AllFoundSound once, when its found count equals its length and sounds are on.
	/// </summary>
	public override void findItem(Item item) {
		base.findItem(item);
		
		if (hotFound == hot.length && PlayHotSound && Save.data.areSoundsON) {
			audio.PlayOneShot(AllFoundSound);
			PlayHotSound = false;
		}
		
		if (hiddenObjectsFound == hiddenObjects.length && PlayHocSound && Save.data.areSoundsON) {
			audio.PlayOneShot(AllFoundSound);
			PlayHocSound = false;
		}
		
		switch(gameMode) {
		case GameMode.Hot :
			break;
		
		case GameMode.HiddenObjects :
			break;
		
		case GameMode.Exploration :
			
			// Only the reward item from changeGameMode frees the navigation. Each box that is Idle
			// becomes Go, and an Inactive box stays as it is.
			if(item.prefab ==  itemObtainedOnCompleteHO) {
			
			if (navBox_Bottom.currentState == GameElementStateID.Idle) {
				navBox_Bottom.currentState = GameElementStateID.Go ;
			}
			if (navBox_Statue.currentState == GameElementStateID.Idle) {
				navBox_Statue.currentState = GameElementStateID.Go;
			}
			if (navBox_MainMap.currentState == GameElementStateID.Idle) {
				navBox_MainMap.currentState = GameElementStateID.Go;
			}
		}
			break;
		}
		
	}
	
	

	public override void Main () {}
}
