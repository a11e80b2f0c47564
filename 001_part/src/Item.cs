/*
 * Runs a collected item from pickup to its slot. create clones a prefab, fills its fields and
 * calls take. take parents the item under the container for the current game mode, records its
 * slot, and either snaps it there or starts an iTween flight. Flights chain through callbacks
 * named as strings: startMoving at the start, itemMoving on each update, then goToInventory,
 * getInSlot, getBackInSlot, inHiddenObjectsUI, GoToBag or destroy on arrival. The static itemMove
 * and inHand are shared by every item, so one item's flight or drag blocks mouse handling on all
 * the others. Update lets the player drag an item out of its slot and sends it back on release,
 * and the arrival callbacks write tool, tutorial and achievement state into the current save
 * profile.
 */
using UnityEngine;
using Boo.Lang; //Hash
using System.Collections.Generic;

[System.Serializable]
public class Item : MonoBehaviour {
	/// <summary>
	/// Index into Inventory.main.slot, HotUI.main.slot or the hidden-objects cells, depending on
	/// the mode. A value of -1 makes take leave the item where it is.
	/// </summary>
	public int slotID;
	public Item prefab;
	public GameElement gameElement;
	/// <summary>
	/// iTween speed used by every MoveTo here, so a flight's duration grows with its distance.
	/// </summary>
	private float moveSpeed = 650;
	/// <summary>
	/// Seconds iTween waits before starting the flights that pass a delay: goToInventory, GoToBag,
	/// othersMove and the Hot mode move.
	/// </summary>
	private float moveDelay = 0.3F;
	private GameObject particleSys;
	/// <summary>
	/// Set by create before take runs; take moves the item here first, so flights start from the
	/// pickup point.
	/// </summary>
	private Vector3 initialPos;
	private Vector3 currentPos;//for the scaling of the particles
	private float deltaMove;
	/// <summary>
	/// Multiplier that itemMoving applies to the distance moved in one update to get the particle
	/// start size.
	/// </summary>
	private float scaleParticlesCoef = 10;//pour le scaling des particules
	private bool mouseOver = false;

	public static bool hintNavTemp = false;
	public static bool hintNavTemp_2 = false;
    public static bool hintNavTemp_3 = false;
    public static bool hintNavTemp_4 = false;
    /// <summary>
    /// Static flags raised by getInSlot for the fragment and feather clones; nothing in this class
    /// clears them.
    /// </summary>
    public static bool plumeBleme = false;
    public static bool fragment = false;
	public static bool fragment_1 = false;
	public static bool plumeBleme_1=false;

    bool cursorTemp = false;
	
	/// <summary>
	/// Static and shared by every item: while it is true, Update returns early on all items.
	/// Flights set it, and each arrival callback clears it.
	/// </summary>
	public static bool itemMove = false;//set to false if we click on the item (if we don't want to trigger 2 types of move)

	/// <summary>
	/// take reads this to choose between snapping the item into place and flying it there. create
	/// sets it true while the screen is still loading.
	/// </summary>
	public bool inSlot = false;//true if the item is in a slot of the HUD
	
	/// <summary>
	/// Static, so only one item can be held at a time. Update compares it with this item to know
	/// which one follows the cursor.
	/// </summary>
	public static Item inHand;//which item has been clicked on, useful for test on mouse button up
	
	private bool isTool;

    public virtual void Start()
    {
    }

    /// <summary>
    /// Places, registers and launches a newly created item. create calls it after setting
    /// initialPos, gameElement, prefab and inSlot.
    /// </summary>
    public virtual void take () {
		// Exploration flight target: x and y stay zero, and z is filled in below only for items
		// not yet in a slot.
		Vector3 move=Vector3.zero;//vers x la vue 2D
        // We clone the initial position
        gameObject.transform.position = initialPos;
        
		//we move the item to the right inventory
		if(ScreenManager.currentScreen.gameMode == GameMode.Exploration)
			gameObject.transform.parent = GUIManager.main.inventoryItems.gameObject.transform;
        else if (ScreenManager.currentScreen.gameMode == GameMode.Hot)
            gameObject.transform.parent = GUIManager.main.hotItems.gameObject.transform;
        else if (ScreenManager.currentScreen.gameMode == GameMode.HiddenObjects)
            gameObject.transform.parent = GUIManager.main.hiddenObjectsItems.gameObject.transform;

        //if the object is not already in slot
        if (!inSlot)
		{
			//effect and sound
			Vector3 itemLocalPos = gameObject.transform.localPosition;
			// Zeroing local z puts the item on its container's plane; the particle child is then
			// offset 2 along local z.
			itemLocalPos.z = 0;
			gameObject.transform.localPosition = itemLocalPos;
			move.z = gameObject.transform.position.z;//en z pour vue 2D
        	// Particle effect child. itemMoving scales it by movement, and getInSlot shrinks it
        	// and removes it.
        	particleSys = (GameObject)Instantiate(GUIManager.main.particles[0]);
			particleSys.transform.parent = gameObject.transform;
			particleSys.transform.localPosition = Vector3.zero;
			Vector3 particleLocalPos = particleSys.transform.localPosition;
			particleLocalPos.z = 2;
			particleSys.transform.localPosition = particleLocalPos;
        	GUIManager.main.playSound(GUIManager.main.sound.itemSound);
			//for the scaling of the particules
			currentPos = gameObject.transform.position;
		}
		
		//we add the item to the inventory or to the cells, then we initialize the script variable slotID
        if (ScreenManager.currentScreen.gameMode == GameMode.Exploration)
        {
			// With an empty saved inventory, the else branch adds the item directly. Otherwise the
			// saved entries are scanned first for the two special names.
			if(Save.data.profiles[Save.data.currentProfile].inventory.Length != 0)
			{
				bool b=true;
				// Looks for a saved entry matching this clone: INVENTORY_FRAG for the fragment,
				// SPECIAL_BLUEFEATHER for the feather. A match takes its slot from
				// getFragOrPlumeSlotID and stops the scan.
				for(int i1 = 0;i1<Save.data.profiles[Save.data.currentProfile].inventory.Length;i1++)
				{
					if(gameObject.name.Equals("Fragment(H)_Wheelbarrow_Item(Clone)"))
					{
						if(Save.data.profiles[Save.data.currentProfile].inventory[i1].Equals("INVENTORY_FRAG")){
							slotID = Inventory.main.getFragOrPlumeSlotID(gameObject.name);
				            Save.data.profiles[Save.data.currentProfile].fragmentNum = Save.data.profiles[Save.data.currentProfile].fragmentNum + 1;
				            // fragmentNum is capped: with 14 stored, the increment gives 15 and
				            // the clamp returns it to 14. The same clamp follows each increment
				            // below.
				            if (Save.data.profiles[Save.data.currentProfile].fragmentNum > 14)
				                Save.data.profiles[Save.data.currentProfile].fragmentNum = 14;
							fragment_1 = true; 
							b=false;
							break;
						}
					}
					else if(gameObject.name.Equals("Watering-PlumeBleue-GUI(Clone)"))
					{
						if(Save.data.profiles[Save.data.currentProfile].inventory[i1].Equals("SPECIAL_BLUEFEATHER")){
							slotID = Inventory.main.getFragOrPlumeSlotID(gameObject.name);
							b=false;
							break;
						}
					}
				}
				// The two special clones are only added when their counter (fragmentNum or
				// getPlumeNum) is still zero. Either way, slotID is then reassigned from
				// getSlotID, replacing any value found in the scan.
				if(gameObject.name.Equals("Fragment(H)_Wheelbarrow_Item(Clone)") || gameObject.name.Equals("Watering-PlumeBleue-GUI(Clone)"))
				{
		            if(Save.data.profiles[Save.data.currentProfile].fragmentNum==0 && gameObject.name.Equals("Fragment(H)_Wheelbarrow_Item(Clone)") || gameObject.name.Equals("Watering-PlumeBleue-GUI(Clone)")&&Save.data.profiles[Save.data.currentProfile].getPlumeNum==0)
					{
						Inventory.main.addItem(this);
						if(gameObject.name.Equals("Fragment(H)_Wheelbarrow_Item(Clone)"))
						{
					        Save.data.profiles[Save.data.currentProfile].fragmentNum = Save.data.profiles[Save.data.currentProfile].fragmentNum + 1;
					        if (Save.data.profiles[Save.data.currentProfile].fragmentNum > 14)
					            Save.data.profiles[Save.data.currentProfile].fragmentNum = 14;

							fragment_1 = true;
					    }	
					}
					slotID = Inventory.main.getSlotID(this);
				}
	            else if(!gameObject.name.Equals("marteau_Statue_Item(Clone)"))
	            {
	                // Every other item except marteau_Statue_Item(Clone) is appended and takes the
	                // last slot. That one is never added; goToInventory later sends it to the HUD
	                // mask.
	                Inventory.main.addItem(this);
	                slotID = Inventory.main.getLastSlotID();
	            }  
			}
			else
			{
				if(!gameObject.name.Equals("marteau_Statue_Item(Clone)"))
				{
					if(gameObject.name.Equals("Fragment(H)_Wheelbarrow_Item(Clone)"))
					{
				        Save.data.profiles[Save.data.currentProfile].fragmentNum = Save.data.profiles[Save.data.currentProfile].fragmentNum + 1;
				        if (Save.data.profiles[Save.data.currentProfile].fragmentNum > 14)
				            Save.data.profiles[Save.data.currentProfile].fragmentNum = 14;
						fragment_1 = true; 
				    }
					Inventory.main.addItem(this);
					slotID = Inventory.main.getLastSlotID();
				}
			}
			// A slotID of -1 skips placement. Otherwise a loaded item snaps to its slot, and a new
			// one flies to the world x,y origin, after which OnComplete runs goToInventory.
			if(!slotID.Equals(-1))
			{
				if(inSlot)
				{
					gameObject.transform.position = Inventory.main.slot[slotID].go.transform.position;
				}
				else
				{
					itemMove = true;
					if(gameObject.name=="Fragment(H)_Wheelbarrow_Item(Clone)")
					GUIManager.main.displayTopText("MESSAGE_NEWFRAG");
					// iTween finds the OnStart, OnUpdate and OnComplete methods on this GameObject
					// by name. Renaming startMoving, itemMoving or goToInventory breaks the chain.
					iTween.MoveTo(gameObject, new Hash { {"position", move}, {"speed", moveSpeed}, {"OnStart", "startMoving"}, {"OnComplete", "goToInventory"}, {"OnUpdate", "itemMoving"}, {"easeType", iTween.EaseType.easeInOutQuad} });
				}
			}
        }
        else if (ScreenManager.currentScreen.gameMode == GameMode.Hot)
        {
            // Hot mode places the item in the first empty HotUI slot and copies the index onto its
            // game element when one is set.
            slotID = HotUI.main.getEmptySlotID();
            HotUI.main.slot[slotID].item = this;
			if(gameElement)
			{
            	gameElement.slotID = slotID;
			}
			if(inSlot)
			{
				gameObject.transform.position = HotUI.main.slot[slotID].go.transform.position;
				// A loaded item calls getInSlot directly, so the arrival steps still run without a
				// flight.
				getInSlot();
			}
			else
			{
				// The Hot flight goes straight to the slot after moveDelay and ends in getInSlot.
				iTween.MoveTo(gameObject, new Hash { {"position", HotUI.main.slot[slotID].go.transform.position}, {"speed", moveSpeed}, {"delay", moveDelay}, {"OnComplete", "getInSlot"}, {"OnUpdate", "itemMoving"}, {"easeType", iTween.EaseType.easeInOutSine} });
				itemMove = true;
			}
        }
        else if (ScreenManager.currentScreen.gameMode == GameMode.HiddenObjects)
        {
			// Hidden-objects mode needs gameElement, since the cell index comes from it.
			slotID = gameElement.slotID;
			// When the prefab is the screen's reward item, the screen is given the position of its
			// cell label.
			if(ScreenManager.currentScreen.gameMode == GameMode.HiddenObjects)
				if(prefab == ScreenManager.currentScreen.itemObtainedOnCompleteHO)
					ScreenManager.currentScreen.setItemObtainedInfo(gameElement, HiddenObjectsUI.main.cells[gameElement.slotID].label.gameObject.transform.position);
			if(inSlot)
			{
				gameObject.transform.position = HiddenObjectsUI.main.cells[gameElement.slotID].label.gameObject.transform.position;
				inHiddenObjectsUI ();
			}
			else
			{
				itemMove = true;
           		iTween.MoveTo(gameObject, new Hash { {"position", HiddenObjectsUI.main.cells[gameElement.slotID].label.gameObject.transform.position}, {"speed", moveSpeed}, {"OnComplete", "inHiddenObjectsUI"}, {"OnUpdate", "itemMoving"}, {"easeType", iTween.EaseType.easeInOutQuad} });
			}
        }
    }
	
	/// <summary>
	/// Second leg of an Exploration flight, called by iTween after take's first move. It does
	/// nothing in any mode other than Exploration and Complete.
	/// </summary>
	public virtual void goToInventory()
    {
		if(ScreenManager.currentScreen.gameMode == GameMode.Exploration || ScreenManager.currentScreen.gameMode == GameMode.Complete)
        {
            // If it s the marteau, we activate the touch of the tools and we adapt the position
            if (gameObject.name.Equals("marteau_Statue_Item(Clone)"))
            {
				//marteau
                Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[1] = true;
				
				//Flurry: add log for finding a tool: variant with parameters
				Dictionary<string, string> articleParams = new Dictionary<string, string>(); 
				// The profile index is the only parameter sent with the tool analytics events.
				articleParams.Add("Profile", Save.data.currentProfile.ToString());
				MFlurryAnd.GetInstance().logEventWithParameters("Find a tool", articleParams, false);
				// The second event is sent only when all four tool slots are true, counting the
				// one just set.
				if(Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[0]==true && Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[1]==true && Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2]==true && Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3]==true)
					MFlurryAnd.GetInstance().logEventWithParameters("Find all tools", articleParams, false);

                Vector3 itemMovingDest;

                itemMovingDest = GameObject.Find("HUDMask").transform.position;
                // Fixed depth for the flight to the HUD mask; GoToBag uses the same value. This
                // flight ends in destroy rather than in a slot.
                itemMovingDest.z = -55;
                itemMove = true;
                iTween.MoveTo(gameObject, new Hash { {"position", itemMovingDest}, {"speed", moveSpeed}, {"delay", moveDelay}, {"OnComplete", "destroy"}, {"OnUpdate", "itemMoving"}, {"easeType", iTween.EaseType.easeInOutSine} });
				
				// The page message appears only if the profile already holds a tool other than
				// slot 1.
				if(Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[0]==true||Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2]==true||Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3]==true)
                    GUIManager.main.displayTopText("MESSAGE_UPDATEPAGE");
            }
            else
            {
                Vector3 itemMovingPos=Inventory.main.slot[slotID].go.transform.position;
				// The flight ends at the slot's x but with fixed y and z values, not at the slot's
				// own position.
				itemMovingPos.y = -339;
				itemMovingPos.z = -80;
				//we move the object to his slot
                itemMove = true;

				iTween.MoveTo(gameObject, new Hash { {"position", itemMovingPos}, {"speed", moveSpeed}, {"delay", moveDelay}, {"OnComplete", "getInSlot"}, {"OnUpdate", "itemMoving"}, {"easeType", iTween.EaseType.easeInOutSine} });
                
            }
        }
    }

	/// <summary>
	/// Returns a dragged or refused item to its slot, looking the slot up again with getSlotID.
	/// startMoving disables the buttons at the start, and getBackInSlot re-enables them and clears
	/// inHand.
	/// </summary>
	public virtual void backToInventory()
    {
		//we move the object to his slot
		slotID = Inventory.main.getSlotID(this);
        itemMove = true;

		iTween.MoveTo(gameObject, new Hash { {"position", Inventory.main.slot[slotID].go.transform.position}, {"speed", moveSpeed}, {"OnStart", "startMoving"}, {"OnComplete", "getBackInSlot"}, {"easeType", iTween.EaseType.easeInOutSine} });
    }
	
	public virtual void startMoving() {
		// Disables the inventory buttons for the duration of a flight; getInSlot, getBackInSlot
		// and destroy switch them back on.
		Inventory.buttonsActive = false;
	}
	
	//we scale the particles when the item is moving
	public virtual void itemMoving() {
		if(particleSys) {
			// Particle size follows speed: moving 3 units since the last update gives a start size
			// of 30, and a still item gets 0.
			float deltaMove = Vector3.Distance(currentPos, gameObject.transform.position) * scaleParticlesCoef;
			(particleSys.GetComponent(typeof(ParticleSystem)) as ParticleSystem).startSize = deltaMove;
			// Stored so the next update measures only the latest step.
			currentPos = gameObject.transform.position;
		}
	}
	//the item has arrived, we update the inventory's icon
	public virtual void inHiddenObjectsUI ()
    {
        // Read before Destroy, since this item's game element gives the cell.
        Cell cell = HiddenObjectsUI.main.cells[gameElement.slotID];

        if (itemMove == true)
            itemMove = false;
        ScreenManager.currentScreen.findItem(this);
		
		// Counts down the remaining copies. 3 becomes 2 and the label shows "Name x2"; 2 becomes 1
		// and it shows the name alone; 1 becomes 0, the label turns black and the stroke appears.
		cell.count--;
		if(cell.count > 1)
		{
        	cell.label.text = Loca.NameCodetoText(gameElement.geName) + " x" + cell.count;
			// The label's mesh is rebuilt after each change of text or colour.
			cell.label.UpdateMesh((cell.label.gameObject.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh);
		}
		else if(cell.count == 1)
		{
			cell.label.text = Loca.NameCodetoText(gameElement.geName);
			cell.label.UpdateMesh((cell.label.gameObject.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh);
		}
		else if(cell.count == 0)
		{
			cell.label.topColor = Color.black;
			cell.label.botColor = Color.black;
			cell.label.UpdateMesh((cell.label.gameObject.GetComponent(typeof(MeshFilter)) as MeshFilter).mesh);
			cell.stroke.gameObject.SetActive(true);
		}
		//we destroy the item
        Destroy(gameObject);
    }
	
	 //the item has arrived in it's slot
    public virtual void getInSlot(){

		// New particles are emitted at zero size, and the effect object is destroyed two seconds
		// later, so particles already emitted can finish.
		if(particleSys) {
			(particleSys.GetComponent(typeof(ParticleSystem)) as ParticleSystem).startSize = 0;
			Destroy (particleSys, 2);
		}

        // Tutorial step 58 is moved to 81 and opened when the item lands; other values are left
        // unchanged.
        if (Save.data.profiles[Save.data.currentProfile].tutoIndex[0] == 58)
        {
            Save.data.profiles[Save.data.currentProfile].openTuto[0] = true;
            Save.data.profiles[Save.data.currentProfile].tutoIndex[0] = 81;
            Save.data.profiles[Save.data.currentProfile].isBigTuto[0] = false;
        }

        // Called before the mode check, so the screen is told about the item in every mode, Hot
        // included.
        ScreenManager.currentScreen.findItem(this);
		if(itemMove == true) {
			itemMove = false;
		}
		
        if (ScreenManager.currentScreen.gameMode == GameMode.Exploration ||
			ScreenManager.currentScreen.gameMode == GameMode.Complete) {
            inSlot = true;
            Inventory.buttonsActive = true;
            Inventory.main.updateInventoryDisplay(false);
            // For the fragment and feather clones, the flag is raised only while the label is
            // still transparent. Update makes the label opaque once the item is in a slot, so the
            // flag marks that first arrival.
            if (gameObject.name.Equals("Fragment(H)_Wheelbarrow_Item(Clone)") || gameObject.name.Equals("Watering-PlumeBleue-GUI(Clone)"))
            {
                if ((gameObject.GetComponentInChildren(typeof(exSpriteFont))as exSpriteFont).topColor.a == 0)
                {
				
					if(gameObject.name.Equals("Fragment(H)_Wheelbarrow_Item(Clone)"))
           			{
						fragment=true;
					}
					else if(gameObject.name.Equals("Watering-PlumeBleue-GUI(Clone)"))
					{
						plumeBleme=true;   
				  	}
                }
            }
        }
		// hintNavTemp is raised only when destroyNav is null and the mode is Exploration or
		// Complete.
		if(GUIManager.main.destroyNav==null) {
			if(ScreenManager.currentScreen.gameMode == GameMode.Exploration || ScreenManager.currentScreen.gameMode == GameMode.Complete)
			{
				hintNavTemp = true;
			}
		}
	}
	
	//the item has arrived, we set the parameters
	public virtual void getBackInSlot() {
		// Unlike getInSlot, this arrival skips findItem and the inventory display update.
		inSlot = true;
		inHand = null;
		Inventory.buttonsActive = true;
		if(itemMove == true) {
			itemMove = false;
		}
	}
	//to zoom on the item if the player put the mouse over it
	public virtual void Update(){
		// While the menu popup is open, the mouse handling below is skipped, but the label fix-up
		// at the end still runs.
		if(!MenuBoutonOnclick.isPop)
		{
			// An unloaded screen, a held tool, a tutorial bubble, the open notebook or any running
			// flight blocks interaction.
			if(ScreenManager.currentScreenLoaded == false || HUDTool.ToolInHand || TutoBulle.existBulle || Carnet.existCarnet || itemMove){
				return;
			}
			if(!GUIManager.inputActive || !Camera.main){
				return;
			}
			Ray ray = GUIManager.main.GUICamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// The mask contains only the Item layer, and the ray reaches at most 200 units. The
			// hit must also be this object, because every item runs the same test.
			int layer = 1<<LayerMask.NameToLayer("Item");
			//if we hit it, we show the grabbing tooltip
			if(Physics.Raycast(ray, out hit, 200, layer) && hit.collider.gameObject == gameObject){			
				//if the item is in the inventory, when the player's mouse go down on it, it's scaled
				if(inSlot) {
					if(Input.GetMouseButtonDown(0)){
						inHand = this;
						// The first object you will drag must be the artefact
						// If it is not, we refuse the move by a simple return
						if (inHand.name != "Key_MainGate_Item(Clone)")
						{
                            // While tutorial 5 has not started (-1), picking up any item other
                            // than Key_MainGate_Item(Clone) opens that tutorial and sends the item
                            // back instead of lifting it.
                            if (Save.data.profiles[Save.data.currentProfile].tutoIndex[5] == -1)
                            {
                                Save.data.profiles[Save.data.currentProfile].openTuto[5] = true;
                                Save.data.profiles[Save.data.currentProfile].tutoIndex[5] = 64;
                                Save.data.profiles[Save.data.currentProfile].isBigTuto[5] = true;
                                inHand.backToInventory();
                                inHand = null;
                                return;
                            }
						}
						// From here the item counts as out of its slot, so on the following frames
						// it takes the drag branch below.
						inSlot = false;
						GUIManager.main.hideTip();
						mouseOver = false;
						
						GUIManager.main.hud.ToolsBagClose();
					}
				} else if(mouseOver == true) {
					mouseOver = false;
					GUIManager.main.hideTip();
				}
			} else if(mouseOver == true) {
				mouseOver = false;
				GUIManager.main.hideTip();
			}
			if(inHand && inHand == this)//if the player has grabbed the item
			{
				// Follows the cursor in the GUI camera's world space; local z is then zeroed so
				// the item stays on its container's plane.
				gameObject.transform.position = GUIManager.main.GUICamera.ScreenToWorldPoint(Input.mousePosition);//we set the position with the mouse position
				Vector3 itemLocalPos = gameObject.transform.localPosition;
				itemLocalPos.z = 0;
				gameObject.transform.localPosition = itemLocalPos;
				// Releasing the button sends the item back to its slot through backToInventory.
				if(Input.GetMouseButtonUp(0))//if the player release the mouse button over the item
				{
					inHand.backToInventory();
					inHand = null;
					
				}
			}
        
		}
        // Makes the special label opaque once the item sits in a slot. getInSlot reads the
        // transparent state before this change.
        if(gameObject.name.Equals("Fragment(H)_Wheelbarrow_Item(Clone)") || gameObject.name.Equals("Watering-PlumeBleue-GUI(Clone)"))
        {
			if ((gameObject.GetComponentInChildren(typeof(exSpriteFont)) as exSpriteFont).topColor.a == 0 && inSlot)
			{
				Color topColor = (gameObject.GetComponentInChildren(typeof(exSpriteFont)) as exSpriteFont).topColor;
				topColor.a = 1;
				(gameObject.GetComponentInChildren(typeof(exSpriteFont)) as exSpriteFont).topColor = topColor;
				Color botColor = (gameObject.GetComponentInChildren(typeof(exSpriteFont)) as exSpriteFont).botColor;
				botColor.a = 1;
				(gameObject.GetComponentInChildren(typeof(exSpriteFont)) as exSpriteFont).botColor = botColor;
			}
		}
	}
	
	//function to create an object
	public static void create(Item itemPrefab, GameElement ge, Vector3 initialPosition) {
		// A null prefab or a failed instantiation returns without taking anything.
		Item item = null;
		if(itemPrefab) {
			item = Instantiate(itemPrefab) as Item;
		}
		if(!item) {
			return;
		}
		item.prefab = itemPrefab;
		item.gameElement = ge;
		item.initialPos = initialPosition;
		// Items created while the screen is still loading start in their slot and snap there
		// without particles, sound or flight.
		item.inSlot = !ScreenManager.currentScreenLoaded;

		// Must come after these assignments, because take reads initialPos, gameElement, prefab
		// and inSlot.
		item.take();
	}
	
	//destroy the item after the auto moving
	public virtual void destroy() {
		if(itemMove == true) {
			itemMove = false;
		}
		// A flight that ends here began with startMoving, which took the inventory's buttons.
		Inventory.buttonsActive = true;
		// Unity defers the actual destruction to the end of the frame, so the save updates below
		// still run.
		Destroy(this.gameObject);
		// When any tool is owned and tutorial 3 has not started, that tutorial is opened at step
		// 100 and achievement 6 is set.
		if( Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[0] == true
	    ||Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[1] == true
	    ||Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2] == true
		||Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3] == true )
		{
			if (Save.data.profiles[Save.data.currentProfile].tutoIndex[3] == -1)
			{
				Save.data.profiles[Save.data.currentProfile].openTuto[3] = true;
				Save.data.profiles[Save.data.currentProfile].tutoIndex[3] = 100;
				Save.data.profiles[Save.data.currentProfile].isBigTuto[3] = false;
				if(!Save.data.Achivements[6] == true)
				{Save.data.Achivements[6] = true;}
			}
		}
		// Achievement 7 is set once all four tool slots are true.
		if(Save.data.Achivements[7] == false)
		{
			if(Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[0] == true
	    	&&Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[1] == true
	    	&&Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2] == true
			&&Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3] == true )
			{Save.data.Achivements[7] = true;}
		}
		// Notebook data is reloaded only when a notebook entry name is set.
		if(!string.IsNullOrEmpty(Carnet.geName))
        	Carnet.main.InitData();
	}
	
	//the function trigger when the item need to move automatically
	public virtual void othersMove(bool temp) {
		// The destination depends on temp. True sends the item to the notebook icon and then to
		// destroy. False sends it to the world x,y origin and then to GoToBag, which flies it on
		// to the HUD mask.
		Vector3 dest;
		// Condition to obtain the rush visible at the top left of the screen
		if(gameObject.name.Equals("journal_Kidroom_Item"))
		{
			// For journal_Kidroom_Item, the Navigation object is moved to z 150, and the item is
			// placed 35 units right of and above the cursor at z -20 before the flight.
			GameObject rush = null;
			rush = GameObject.Find("Navigation");
			
			if(rush)
			{
				Vector3 rushPos = rush.transform.position;
				rushPos.z = 150;
				rush.transform.position = rushPos;
			}
			
	        gameObject.transform.position = GUIManager.main.GUICamera.ScreenToWorldPoint(Input.mousePosition);
	        Vector3 itemPos = gameObject.transform.position;
	        itemPos.z = -20;
	        itemPos.x = itemPos.x + 35;
	        itemPos.y = itemPos.y + 35;
	        gameObject.transform.position = itemPos;
		}
		//if its the tool Journal to join the notebook
		if(temp)
		{
			dest = GameObject.Find("Icone_Carnet").transform.position;
	        dest.z = -70;
		}
		else
		{
			dest = new Vector3(0, 0, gameObject.transform.position.z);
		}
		// Resets the particle reference point so the first itemMoving step measures from here.
		currentPos = gameObject.transform.position;//for the scaling of the particles
        
		itemMove = true;

		iTween.MoveTo(gameObject, new Hash { {"position", dest}, {"speed", moveSpeed}, {"delay", moveDelay}, {"OnComplete", temp ? "destroy" : "GoToBag"}, {"OnUpdate", "itemMoving"}, {"easeType", iTween.EaseType.easeInOutSine} });
    }
	
	//go to the bag for tools
	public virtual void GoToBag() {
		// Second leg after othersMove with temp false. It ends in destroy, which switches the
		// inventory buttons back on.
		Vector3 itemMovingDest;
		itemMovingDest = GameObject.Find("HUDMask").transform.position;
		itemMovingDest.z = -55;
		currentPos = gameObject.transform.position;
		isTool = true;
		iTween.MoveTo(gameObject, new Hash { {"position", itemMovingDest}, {"speed", moveSpeed}, {"delay", moveDelay}, {"OnComplete", "destroy"}, {"OnUpdate", "itemMoving"}, {"easeType", iTween.EaseType.easeInOutSine} });
	}
	
	//to make the particules
	public virtual void myParticle() {
        // Same effect setup as take's branch for items not in a slot: the particle child at local
        // z 2, the item sound, and currentPos reset for itemMoving.
        Vector3 itemLocalPos = gameObject.transform.localPosition;
        itemLocalPos.z = 0;
        gameObject.transform.localPosition = itemLocalPos;
        particleSys = (GameObject)Instantiate(GUIManager.main.particles[0]);
		particleSys.transform.parent = gameObject.transform;
        particleSys.transform.localPosition = Vector3.zero;
        Vector3 particleLocalPos = particleSys.transform.localPosition;
        particleLocalPos.z = 2;
        particleSys.transform.localPosition = particleLocalPos;
        GUIManager.main.playSound(GUIManager.main.sound.itemSound);
		currentPos = gameObject.transform.position;
	}
}
