/*
 * Drives a clickable scene object from a table of per-state settings. Assigning currentState looks
 * up the GameElementState entry at the enum's integer value and applies its visibility, click
 * layer, sprite, animation, sound, item award and attached behaviour script. Start finds a child
 * tagged Mask and any BoxCollider, then applies the editor-chosen state once unless setInitialized
 * ran first. showTopText cycles captions from the first state's text blocks on mouse release, and
 * the remaining methods spawn particle prefabs from GUIManager as children of this object.
 */
using UnityEngine;

[System.Serializable]
public class GameElementState
{
	/// <summary>
	/// Overwritten with the state enum's name each time the setter applies this state, so an edited
	/// value does not last.
	/// </summary>
	public string sName;
	public bool render = true;
	public bool interactive = true;
	public AudioClip audioClip;
	public bool playAudioOnChange;
	public SpriteDef sprite;
	public exSpriteAnimClip animationClip;
	public MouseState mouseState;
	public Texture cursorPicture;
	public string scriptOnChange;
	public string functionOnStartScript;
	public string parametersOnStartScript;
	public string functionOnCompleteScript;
	public string parametersOnCompleteScript;
	public Item itemObtained;
	public Item itemRequired; //item required to change state
	/// <summary>
	/// Read only from the first state entry, in blocks of four lines per text kind; currentTopText
	/// is the position within a block, kept in 0 to 3.
	/// </summary>
	public string[] topTextOnSelect;
	public int currentTopText;
	public string tipTextOnOver;
	public GameObject gameObjectSpawned;
}

[System.Serializable]
[ExecuteInEditMode]
[RequireComponent(typeof(exSprite))]
public class GameElement : MonoBehaviour {
	
	public string geName;
	/// <summary>
	/// Serialized copy of the state; writing it directly stores the id without any of the side
	/// effects the currentState setter applies.
	/// </summary>
	public GameElementStateID CurrentState = GameElementStateID.Idle; //current in editor
	/// <summary>
	/// Indexed by casting GameElementStateID to int, so the array needs an entry at every enum
	/// value that is used.
	/// </summary>
	public GameElementState[] state;
	
	public int slotID;
	/// <summary>
	/// Child tagged Mask found in Start; its renderer is hidden and its collider and layer follow
	/// the current state.
	/// </summary>
	private GameObject mask;
	
	// for no highlight hotspot
	private BoxCollider boxCollider;
	
	//top text kind: item or exit hotspot
	[System.NonSerialized]
	public static int showTopTextType = 0;
	
	// Values of showTopTextType: the text block shown by showTopText.
	public enum showType { Nothing, NotShow, WrongItemType }
	
	public exSprite geSprite
	{
		// Looks the component up on every access rather than caching it.
		get{ return GetComponent<exSprite>(); }
	}
	
	/// <summary>
	/// Set once the editor state has been applied, or by setInitialized, so Start does not apply
	/// CurrentState again.
	/// </summary>
	private bool initialized = false;
	
	
	public virtual void Start () {
		
		//look if there is an mask object (slave game element) with the hotspot
		Component[] childTransforms;
		// The search includes this object itself; if several children carry the Mask tag, the last
		// one found is kept.
		childTransforms = gameObject.GetComponentsInChildren(typeof(Transform));
		
		foreach (Transform child in childTransforms)
		{
			if(child.gameObject.CompareTag("Mask")){
				mask = child.gameObject;
				mask.renderer.enabled = false; //hide mask(slave game element)
				if(state[(int)CurrentState].interactive)
				{
					mask.layer = LayerMask.NameToLayer("ActiveGE");
				}
				else
				{
					mask.layer = LayerMask.NameToLayer("Default");
				}
			}
		}
		
		//for hotspot with box collider
		boxCollider = (BoxCollider)gameObject.GetComponent(typeof(BoxCollider));
		
		if(boxCollider)
		{
			// An object with its own BoxCollider is its own hotspot; it goes on ActiveGE here
			// regardless of state, and the setter below then sets the layer by the interactive
			// flag.
			gameObject.layer = LayerMask.NameToLayer("ActiveGE");
		}
		if(!initialized)
		{
			// Goes through the property setter so the editor state's sprite, layers, audio and
			// script are applied, not just stored.
			currentState = CurrentState; //apply the editor setting
			initialized = true;
		}
		
	
	}
	
	public virtual void setInitialized()
	{
		initialized = true;
	}
	
	public virtual void OnApplicationFocus()
	{
	}
	
	/// <summary>
	/// GameElement state setter and getter.
	/// </summary>
	/// <value>
	/// The current state.
	/// </value>
	public virtual GameElementStateID currentState
	{
		get{
			return CurrentState;
		}
		set{
			// The id is stored before the null and empty checks, so an element without a state
			// table still records it.
			CurrentState = value;
			if(this.state == null)
				return;
			
			if(state.Length == 0)
				return;
			
			//current state info
			state[(int)CurrentState].sName = CurrentState.ToString();
			
		 	//renderer
		    gameObject.renderer.enabled = state[(int)CurrentState].render;
			
			//change mask enable with render enable
			if(mask)
			{
				// The mask's collider is switched with the render flag, so a hidden element's
				// hotspot is switched off too.
				mask.collider.enabled = state[(int)CurrentState].render;
				
				if(state[(int)CurrentState].interactive)
				{
					mask.layer = LayerMask.NameToLayer("ActiveGE");
				}
				else
				{
					mask.layer = LayerMask.NameToLayer("Default");
				}
				
			}
			
			//change hotspot with out mask where we use box collider
			if(boxCollider)
			{
				if(state[(int)CurrentState].interactive)
				{
					gameObject.layer = LayerMask.NameToLayer("ActiveGE");
				}
				else
				{
					gameObject.layer = LayerMask.NameToLayer("Default");
				}
			}
			
			// Special case for the object named MailBox: entering its Empty state clears
			// Girl.mailGateFlag.
			if(gameObject.name.ToString().Equals("MailBox") && CurrentState.ToString().Equals("Empty"))
				Girl.mailGateFlag = false;
			
			//audio
			if(state[(int)CurrentState].playAudioOnChange)playAudio();
			
			//sprite
			if(state[(int)CurrentState].sprite.atlas && gameObject.GetComponent("exSprite"))
			{
				// With a texture set, the frame index is found in the atlas by that texture's
				// name; without one, frame 0 of the atlas is shown.
				exSprite exSpt = gameObject.GetComponent("exSprite") as exSprite;
				
				if(state[(int)CurrentState].sprite.texture)
					exSpt.SetSprite(state[(int)CurrentState].sprite.atlas,state[(int)CurrentState].sprite.atlas.GetIndexByName(state[(int)CurrentState].sprite.texture.name),true);
				else{
					exSpt.SetSprite(state[(int)CurrentState].sprite.atlas,0,true);
				}
					
				
			}
			
			//animation
			if(state[(int)CurrentState].animationClip && gameObject.GetComponent("exSpriteAnimation"))
			{
				exSpriteAnimation animation = null;
				animation = gameObject.GetComponent("exSpriteAnimation") as exSpriteAnimation;
				
				// The clip plays by name only if the animation component knows that name;
				// otherwise nothing plays.
				if(animation.GetAnimation(state[(int)CurrentState].animationClip.name) != null)
				animation.Play(state[(int)CurrentState].animationClip.name);
			}
			
			//item
			if(state[(int)CurrentState].itemObtained)
			{
				// The item appears at the mouse position converted through the GUI camera, with z
				// taken from this element so it shares its depth.
				Vector3 tempVector = GUIManager.main.GUICamera.ScreenToWorldPoint(Input.mousePosition);
				tempVector.z = transform.position.z;
				Item.create(state[(int)CurrentState].itemObtained,this, tempVector);
				InputDetection.instance.ResetClickCount();
			}
			
			if(!string.IsNullOrEmpty(state[(int)CurrentState].scriptOnChange))
			{
				// The behaviour is added by type name only when absent, so re-entering a state
				// reuses the same component and overwrites its target, functions and parameters.
				if(!gameObject.GetComponent(state[(int)CurrentState].scriptOnChange))
					gameObject.AddComponent(state[(int)CurrentState].scriptOnChange);
				
			 	((gameObject.GetComponent(state[(int)CurrentState].scriptOnChange) as GEBehaviour)).target = gameObject;
				((gameObject.GetComponent(state[(int)CurrentState].scriptOnChange) as GEBehaviour)).functionOnStart = state[(int)CurrentState].functionOnStartScript;
				((gameObject.GetComponent(state[(int)CurrentState].scriptOnChange) as GEBehaviour)).parametersOnStart = state[(int)CurrentState].parametersOnStartScript;
				((gameObject.GetComponent(state[(int)CurrentState].scriptOnChange) as GEBehaviour)).functionOnComplete = state[(int)CurrentState].functionOnCompleteScript;
				((gameObject.GetComponent(state[(int)CurrentState].scriptOnChange) as GEBehaviour)).parametersOnComplete = state[(int)CurrentState].parametersOnCompleteScript;
			}
			
			
		}
		
	}
	
	/// <summary>
	/// Acts only on left-button release while no Girl, TutoBulle or Carnet overlay exists, loading
	/// is over and the first state has caption lines. Example: kind 1 with currentTopText 2 shows
	/// index 6, then the counter becomes 3.
	/// </summary>
	public virtual void showTopText(){
		if(Input.GetMouseButtonUp(0)
		&& !Girl.existGirl
		&& !TutoBulle.existBulle
		&& LoadingScreen.loadingOver
		&& !Carnet.existCarnet
		&& state[0].topTextOnSelect.Length != 0)
		{
			// topTextOnSelect holds blocks of four lines per text kind, so kind 1 reads indices 4
			// to 7; a block past the array's end, or whose first line is empty, is disabled.
			if(showTopTextType * 4 >= state[0].topTextOnSelect.Length || string.IsNullOrEmpty(state[0].topTextOnSelect[showTopTextType * 4]))
				return;
			
			int curIndex;
			curIndex = state[0].currentTopText + showTopTextType * 4;
						
			// Past the end or on an empty line the cycle restarts at the block's first line, which
			// the check above keeps non-empty. Example: block 0 holds two lines; after index 1 the
			// counter is 2, index 2 is empty, so index 0 is shown.
			if(curIndex >= state[0].topTextOnSelect.Length || string.IsNullOrEmpty(state[0].topTextOnSelect[curIndex]) )
				state[0].currentTopText = 0;
			
			curIndex = state[0].currentTopText + showTopTextType * 4;
			GUIManager.main.displayTopText(state[0].topTextOnSelect[curIndex]);
			
			//create tip sign for top text
			if(showTopTextType == 0)
			{
				// Only kind 0 places a tip sign; the previous sign is destroyed first, so this
				// method leaves at most one, and its start time is recorded.
				Vector3 m_v3Curpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				m_v3Curpos.z = -80;
				if(GUIManager.main.CurTipSign)
				{
					GUIManager.DestroyImmediate(GUIManager.main.CurTipSign);
					GUIManager.main.CurTipSign = null;
				}
				
				GUIManager.main.CurTipSign = GUIManager.Instantiate(GUIManager.main.TipSign,m_v3Curpos,Quaternion.identity) as GameObject;
				GUIManager.main.TipSignBeginTime = Time.time;
			}
			
			// Wraps after 3 because each block has four lines.
			if(state[0].currentTopText == 3)
				state[0].currentTopText = 0;
			else
				++state[0].currentTopText;
			
	 	}

	}
	
	public virtual void playAudio()
	{
		// Needs both a clip on the current state and sounds switched on in the save data;
		// PlayOneShot lets sounds overlap.
		if(state[(int)currentState].audioClip && Save.data.areSoundsON)
			gameObject.audio.PlayOneShot(state[(int)currentState].audioClip);
	}
	
	public virtual void callFunction(string functionName)
	{
		// The message goes to the current screen's object, not to this element.
		ScreenManager.currentScreen.gameObject.SendMessage(functionName);	
	}
	
	/// <summary>
	/// Changes the flag of the given state, which need not be the current one, and moves the mask
	/// and box-collider layers at once by the new value.
	/// </summary>
	public virtual void setStateInteractive(GameElementStateID st, bool interact)
	{
		
		state[(int)st].interactive = interact;
		if(mask)
		{
			if(interact)
			{
				mask.layer = LayerMask.NameToLayer("ActiveGE");
			}
			else
			{
				mask.layer = LayerMask.NameToLayer("Default");
			}
			
		}
		//change hotspot with out mask where we use box collider
		if(boxCollider)
		{
			if(interact)
			{
				gameObject.layer = LayerMask.NameToLayer("ActiveGE");
			}
			else
			{
				gameObject.layer = LayerMask.NameToLayer("Default");
			}
		}
		
		
	}
	
	/// <summary>
	/// Instantiates particle prefab fxid as a child at the centre of the sprite's bounding
	/// rectangle, local z -2, and returns the instance.
	/// </summary>
	public virtual GameObject highlight(int fxid)
	{
		GameObject go = null;
		go = Object.Instantiate(GUIManager.main.particles[fxid]) as GameObject;
		go.transform.parent = this.gameObject.transform;
		
		go.transform.localPosition = ((exPlane)((exSprite)GetComponent(typeof(exSprite)))).boundingRect.center;
		int zValue = -2;
		Vector3 v3pos = go.transform.localPosition;
		v3pos.z = zValue;
		go.transform.localPosition = v3pos;
		
		return go;
		
	}
	
	//maison
	public virtual void lightTips(int parti)
	{
		GameObject go = null;
		go = Object.Instantiate(GUIManager.main.particles[parti]) as GameObject;
		go.transform.parent = this.gameObject.transform;
		float x = ((exPlane)((exSprite)GetComponent(typeof(exSprite)))).boundingRect.center.x + 15;
		Vector3 v3Var = go.transform.localPosition;
		v3Var.x = x;
		go.transform.localPosition = v3Var;
		
		float y = ((exPlane)((exSprite)GetComponent(typeof(exSprite)))).boundingRect.center.y - 10;
		v3Var = go.transform.localPosition;
		v3Var.y = y;
		go.transform.localPosition = v3Var;
		
		int zValue = -2;
		v3Var = go.transform.localPosition;
		v3Var.z = zValue;
		go.transform.localPosition = v3Var;
	}

	//well
	public virtual void Well_CordeTip(int parti)
	{
		// Places the particle at fixed local x and y instead of the sprite centre, z -2 as in the
		// other tips.
		GameObject go = null;
		go = Object.Instantiate(GUIManager.main.particles[parti]) as GameObject;
		go.transform.parent = this.gameObject.transform;
		float x = (58.59019f);
		Vector3 v3Var = go.transform.localPosition;
		v3Var.x = x;
		go.transform.localPosition = v3Var;
		
		float y = (-71.87756f);
		v3Var = go.transform.localPosition;
		v3Var.y = y;
		go.transform.localPosition = v3Var;
		
		int zValue = -2;
		v3Var = go.transform.localPosition;
		v3Var.z = zValue;
		go.transform.localPosition = v3Var;
	}
	
	//living room
	public virtual void Library_TvTip(int parti)
	{
		// Same pattern as the other fixed tips, with its own fixed local x and y.
		GameObject go = null;
		go = Object.Instantiate(GUIManager.main.particles[parti]) as GameObject;
		go.transform.parent = this.gameObject.transform;
		float x = (123.1681f); 
		Vector3 v3Var = go.transform.localPosition;
		v3Var.x = x;
		go.transform.localPosition = v3Var;
		
		float y = (-39f); 
		v3Var = go.transform.localPosition;
		v3Var.y = y;
		go.transform.localPosition = v3Var;
		
		int zValue = -2;
		v3Var = go.transform.localPosition;
		v3Var.z = zValue;
		go.transform.localPosition = v3Var;
	}
	
	//pond bridge
	public virtual void Pond_PontonTip(int parti)
	{
		// Same pattern again; y here is an integer assigned into the float vector.
		GameObject go = null;
		go = Object.Instantiate(GUIManager.main.particles[parti]) as GameObject;
		go.transform.parent = this.gameObject.transform;
		float x = 31.20058f;
		Vector3 v3Var = go.transform.localPosition;
		v3Var.x = x;
		go.transform.localPosition = v3Var;
		
		int y = -20;
		v3Var = go.transform.localPosition;
		v3Var.y = y;
		go.transform.localPosition = v3Var;
		
		int zValue = -2;
		v3Var = go.transform.localPosition;
		v3Var.z = zValue;
		go.transform.localPosition = v3Var;
	}
	
	//reeds
	public virtual void Pond_RoseauxTip(int parti)
	{
		GameObject go = null;
		go = Object.Instantiate(GUIManager.main.particles[parti]) as GameObject;
		go.transform.parent = this.gameObject.transform;
		
		// Here x and y are set in world space through position, while z is still set in local
		// space.
		int x = 394;
		Vector3 v3Var = go.transform.position;
		v3Var.x = x;
		go.transform.position = v3Var;
		
		int y = -42;
		v3Var = go.transform.position;
		v3Var.y = y;
		go.transform.position = v3Var;
		
		int zValue = -2;
		v3Var = go.transform.localPosition;
		v3Var.z = zValue;
		go.transform.localPosition = v3Var;
	}
	
	/// <summary>
	/// Reports what Start found; both stay false until Start has run.
	/// </summary>
	public virtual bool hasMask()
	{
		if(mask)
			return true;
		
		return false;
	}
	public virtual bool hasBoxCollider()
	{
		if(boxCollider)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Empty hooks that subclasses can override.
	/// </summary>
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
