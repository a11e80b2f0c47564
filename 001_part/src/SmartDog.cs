/*
 * Gives the player a hint from a dog sprite on hidden-object and hot-spot screens. InitMyMemory
 * records the targets whose renderers are enabled, RemoveItem drops found ones, and
 * DestroyMyMemory clears them. Update reads taps on the GUI layer. A tap on the dog picks a random
 * remaining target, pans the camera there and spawns a particle effect on it. The dog then sleeps
 * for a cooldown held in the static lastChanceTime, canUseDog and isFirstChance fields. A tip
 * bubble fades in and out through iTween, which calls Fade, ShowClose and HiddenTip by name, so
 * those method names must not change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SmartDog : MonoBehaviour
{
	
	/// <summary>
	/// Static, so the cooldown carries across screens. Holds Time.time truncated to whole seconds
	/// at the moment of the last hint.
	/// </summary>
	public static int lastChanceTime = 0;
	/// <summary>
	/// While true, a hint is given even if canUseDog is false, and the cooldown check in Update is
	/// skipped.
	/// </summary>
	public static bool isFirstChance = true;
	public static bool canUseDog = true;
	
	private bool isInit = false;
	
	/// <summary>
	/// Filled only by InitMyMemory and pruned by RemoveItem. The hint picks from this list in
	/// HiddenObjects mode and from curHotList in Hot mode.
	/// </summary>
	private List<GameElement> curHiddenList = new List<GameElement>();
	private List<GameElement> curHotList = new List<GameElement>();
	
	private bool IsTipOn = false; 
	public GameObject particleprefab;
	public GameObject CurParticalGe;
	
	private UISprite close;
	public Camera UICamera;
	public exSprite Tipback;
	public UILabel Tiptex_1;
	public UILabel Tiptex_2;
	public GameElement geDogfind;
	private float FadeTme = 0.3f;
	
	public static SmartDog instance;
	
	/// <summary>
	/// Named sprites here get a fixed hint position instead of one computed from their sprite
	/// bounds.
	/// </summary>
	private Dictionary<string,Vector3> ErrorPngToPos = new Dictionary<string, Vector3>();
	
	public AudioClip DogSound;
	public AudioClip HintSound;
	public static bool canOnClick;
	
	private bool ThingTip;
	
	/// <summary>
	/// Cooldown in seconds between hints, set once in Start from the purchased products.
	/// </summary>
	private int IntervalTime;
	
	/// <summary>
	/// canOnClick and dogHint make each sleep and wake animation switch run once per cooldown
	/// instead of every frame.
	/// </summary>
	private bool dogHint = false, dogHint_1=true;
	public void Start ()
	{
		LocCtrl.i.LoadDB();	
		Tiptex_2.text = LocCtrl.i.db.GetMessage(38);
		instance = this;
		ErrorPngToPos.Add("flamand",new Vector3(-644,-258,-30));
		ErrorPngToPos.Add("Sandbox-Camion-4",new Vector3(-810,-208,-30));
		ErrorPngToPos.Add("Swing-drapeau",new Vector3(-550,450,-30));
		ErrorPngToPos.Add("Pond-HOT-serpe-1",new Vector3(-365,140,-30));
		ErrorPngToPos.Add("Playground-trotinette",new Vector3(280,-480,-30));
		gameObject.GetComponent<exSpriteAnimation>().Stop();
		gameObject.GetComponent<exSpriteAnimation>().Play("DogStand_anim");
		// Products[1] gives a 0 second cooldown, otherwise Products[0] gives 10, otherwise 30.
		if(Save.data.Products[1])
			IntervalTime = 0;
		else if(Save.data.Products[0])
			IntervalTime = 10;
		else
			IntervalTime = 30;
	}
	
	/// <summary>
	/// Call this after the screen's objects are shown, because only targets whose renderer is
	/// enabled at that moment can be hinted. Resetting ThingTip lets the completed-screen tip
	/// appear again.
	/// </summary>
	public void InitMyMemory ()
	{
		if(ScreenManager.currentScreen.HiddenObjectsNode)
			foreach(GameElement ge in GameScreen.hiddenObjects)
		{
			if(ge.gameObject.renderer.enabled)
				{
					curHiddenList.Add(ge);
				}
		}
		
		if(ScreenManager.currentScreen.HotNode)
			foreach(GameElement ge in GameScreen.hot)
		{
			if(ge.gameObject.renderer.enabled)
			{
				curHotList.Add(ge);
			}
		}
		HiddenTip();
		isInit = true;	
		
		ThingTip = false;
	}
	
	/// <summary>
	/// Clears geDogfind only when an effect exists, so a selected target without an effect stays
	/// set.
	/// </summary>
	public void DestoryHit ()
	{
		if(CurParticalGe)
		{
			DestroyImmediate(CurParticalGe);
			CurParticalGe = null;
			geDogfind = null;
		}
	}
	
	/// <summary>
	/// Setting isInit to false stops Update. Alpha goes back to 1 because a fade-out may have left
	/// the bubble transparent.
	/// </summary>
	public void DestroyMyMemory ()
	{
		curHiddenList.Clear ();
		curHotList.Clear();
		DestoryHit();
		isInit = false;
		Tipback.color = new Color(1,1,1,1);
		Tipback.Commit();
		Tiptex_1.color = new Color(1,1,1,1);
		Tiptex_2.color = new Color(1,1,1,1);
	}
	
	/// <summary>
	/// Only the list for the current mode is changed. In other modes the call does nothing.
	/// </summary>
	public void RemoveItem (GameElement item)
	{
		GameMode mode = ScreenManager.currentScreen.gameMode;
		if(mode == GameMode.HiddenObjects)
		{
			if(curHiddenList.Contains(item))
				curHiddenList.Remove(item);
		}
		else if(mode == GameMode.Hot)
		{
			if(curHotList.Contains(item))
				curHotList.Remove(item);
		}
	}
	
	public void Update ()
	{
		if(!isInit)
			return;
		
		if(ScreenManager.currentScreen.gameMode == GameMode.Map)
			return;
		
		// Wake branch: runs once when the cooldown ends (canOnClick was set on sleep), or when the
		// completed-screen tip is up.
		if((canOnClick && canUseDog)||(ThingTip && dogHint))
		{
			dogHint = false;
			// With a zero cooldown there is no wait to announce, so no message is shown, but the
			// bark still plays.
			if(!ThingTip && ScreenManager.currentScreenID!=ScreenID.MainGate)
			{
				if(IntervalTime!=0)
				{
				Tiptex_1.text = LocCtrl.i.db.GetMessage(120);
				TipOn(true);
		
				}
				if(Save.data.areSoundsON && !ThingTip)
				audio.PlayOneShot(DogSound);
			}
			
		
			
			canOnClick = false;
			gameObject.GetComponent<exSpriteAnimation>().Stop();
			gameObject.GetComponent<exSpriteAnimation>().Play("DogStand_anim");
			}
		else if(!ThingTip && !canUseDog && !dogHint)
		{
			// Entered once per cooldown. dogHint stays true so this branch does not repeat until
			// the wake branch clears it.
			canOnClick = true;
			dogHint = true;
			gameObject.GetComponent<exSpriteAnimation>().Stop();
			gameObject.GetComponent<exSpriteAnimation>().Play("DogSleep");
		}
		
		if(!canUseDog &&!isFirstChance)
		{
			// Example: IntervalTime 10 and lastChanceTime 42 make the dog usable again once
			// Time.time reaches 52.
			if(Time.time-lastChanceTime>= IntervalTime)
			{
				canUseDog = true;
			}
		}
		
		// Shows the second tip once when Products[2] is owned and the current profile's current
		// screen is Complete. ThingTip keeps it from showing again until the next InitMyMemory.
		if(Save.data.Products[2] && ScreenManager.currentScreenLoaded && 
		   !ThingTip && !Carnet.existCarnet && 
		   GUIManager.main.IsHideTip && !Item.itemMove &&
		   Save.data.profiles[Save.data.currentProfile].screens[( int )Save.data.profiles[Save.data.currentProfile].currentScreen].gameMode == GameMode.Complete)
		{
			TipOn(false);
			ThingTip = true;
		}
		else
		{
			// Auto-hides the bubble 2.7 s after TipOn. Since close is enabled only by ShowClose,
			// the fade-out never starts before the fade-in has finished.
			if(close && close.enabled&&Time.time - tipTime >= 2.7f)
			{
				
				close.enabled = false;
				
				
				// Stopping first cancels any fade still running, so two tweens never both drive
				// Fade.
				iTween.Stop(this.gameObject);
				iTween.ValueTo(this.gameObject,
					new Hashtable(){
						{"from",Tipback.color.a},
						{"to",0},
						{"onupdate","Fade"},
						{"time",FadeTme},
						{"oncomplete","HiddenTip"}
					});
			}
		
			if(Input.GetMouseButtonDown(0) && !TutoBulle.existBulle 
		   		&& !TouchCameraControl.beScaled && !MainGate.moviePlay && !Item.inHand && !HUDTool.ToolInHand)
			{
				Ray ray = UICamera.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit hit = new RaycastHit();
				
				// Only colliders on the GUI layer within 200 units are hit, so the dog and the
				// background are told apart by object name.
				int layerMask = 1<<LayerMask.NameToLayer("GUI");
			if(Physics.Raycast(ray,out hit,200,layerMask))
			{
				if (hit.collider.gameObject.name == "Dog")
				{
					InputDetection.instance.ResetClickCount();
					#region Tutorial
					// While tutorial slot 2 is at -1, a tap only queues tutorial entry 118 and
					// gives no hint.
					if(Save.data.profiles[Save.data.currentProfile].tutoIndex[2] == -1)
					{
						Save.data.profiles[Save.data.currentProfile].openTuto[2] = true;
						Save.data.profiles[Save.data.currentProfile].tutoIndex[2] = 118;
						Save.data.profiles[Save.data.currentProfile].isBigTuto[2] = false;
					}
					#endregion
					else
					{
						if((canUseDog||isFirstChance) && (ScreenManager.currentScreen.gameMode == GameMode.Hot||ScreenManager.currentScreen.gameMode == GameMode.HiddenObjects))
						{
							switch(ScreenManager.currentScreen.gameMode)
							{
								case GameMode.HiddenObjects:
									// Random.Range with integer bounds excludes the upper bound,
									// so the index runs from 0 to Count-1.
									geDogfind = curHiddenList[Random.Range(0,curHiddenList.Count)];
									break;
								case GameMode.Hot:
									geDogfind = curHotList[Random.Range(0,curHotList.Count)];
									break;
							}
							
							if(geDogfind && geDogfind.gameObject.GetComponent<exSprite>())
							{
								if(Save.data.areSoundsON)
								audio.PlayOneShot(HintSound);
							Vector3 newPos = new Vector3();
							
							// Otherwise the hint sits at the sprite's right edge and half its
							// height lower. For example, localPosition (100,200) with width 60 and
							// height 40 gives (130,180,-30).
							if(ErrorPngToPos.ContainsKey(geDogfind.gameObject.name))
								newPos = ErrorPngToPos[geDogfind.gameObject.name];
							else
							{
								float x = geDogfind.gameObject.transform.localPosition.x + geDogfind.gameObject.GetComponent<exSprite>().width / 2;
								Vector3 temp = geDogfind.gameObject.transform.localPosition;
								newPos = new Vector3(x,temp.y - geDogfind.gameObject.GetComponent<exSprite>().height / 2,-30);
							}
							
							// Removes an earlier hint effect, found by its clone name, so only one
							// is ever on screen.
							GameObject particle = GameObject.Find("Hint_FX(Clone)");
							if(particle)
								Destroy(particle);
							
							TouchCameraControl.main.CameraMove(newPos);
							
							CurParticalGe = (GameObject)Instantiate(particleprefab,newPos,Quaternion.identity);
							// Scales the effect with zoom. At orthographicSize 384 the scale is
							// unchanged, and at 768 it doubles.
							CurParticalGe.transform.localScale = CurParticalGe.transform.localScale * (Camera.main.orthographicSize / 384);
							
								// Counted only when an effect was spawned. Achievement 8 unlocks
								// at the twentieth use.
								Save.data.UseTime++;
								
								if(!Save.data.Achivements[8])
									if(Save.data.UseTime >= 20)
										Save.data.Achivements[8] = true;
							}
						
							
							
							// The cooldown starts and the dog sleeps even when no effect was
							// spawned. canOnClick is set so the wake branch in Update runs when
							// canUseDog returns.
							lastChanceTime= (int)Time.time;
							canOnClick = true;
							dogHint = true;
							canUseDog = false;
							gameObject.GetComponent<exSpriteAnimation>().Stop();
							gameObject.GetComponent<exSpriteAnimation>().Play("DogSleep");
							if(isFirstChance)
								isFirstChance = false;
						}
						else if(!IsTipOn && (ScreenManager.currentScreen.gameMode == GameMode.Hot||ScreenManager.currentScreen.gameMode == GameMode.HiddenObjects|| (!canUseDog&&!ThingTip)))
						{
							// Tutorial slot 2 at 56 moves to 55 and the tap ends here, so no tip
							// is shown.
							if(Save.data.profiles[Save.data.currentProfile].tutoIndex[2] == 56)
							{
								Save.data.profiles[Save.data.currentProfile].openTuto[2] = true;
								Save.data.profiles[Save.data.currentProfile].tutoIndex[2] = 55;
								Save.data.profiles[Save.data.currentProfile].isBigTuto[2] = true;
								return;
							}
							// Reached while the hint is unavailable. Nothing is shown if a bubble
							// is already up.
							Tiptex_1.text = LocCtrl.i.db.GetMessage(817);
							TipOn(true);
						}
						else if(ThingTip)
							TipOn(false);
						else if (canUseDog&&ScreenManager.currentScreenID!=ScreenID.MainGate)
				  		{
							Tiptex_1.text = LocCtrl.i.db.GetMessage(120);
							TipOn(true);				
				  		}
					}
				  
				}
				else if (hit.collider.gameObject.name == "Background")
				{			
					// A background tap fades the bubble out at once instead of waiting for the 2.7
					// s timer.
					if(close)
						close.enabled = false;
					InputDetection.instance.ResetClickCount();
					iTween.Stop(this.gameObject);
					iTween.ValueTo(this.gameObject,
						new Hashtable(){
						{"from",Tipback.color.a},
						{"to",0},
						{"onupdate","Fade"},
						{"time",FadeTme},
						{"oncomplete","HiddenTip"}
					});
				}
			}
			}
		}
	}
	
	/// <summary>
	/// Time of the last TipOn, read by Update for the 2.7 s auto-hide.
	/// </summary>
	private float tipTime;
	
	/// <summary>
	/// true shows Tiptex_1 and false shows Tiptex_2. Both the bubble and the label start at alpha 0
	/// and fade to 1 over FadeTme, after which ShowClose runs.
	/// </summary>
	public void TipOn (bool type)
	{
		tipTime = Time.time;
			if(close)
				close.enabled = false;
		if(type)
		{
					if(Tiptex_2.gameObject.activeSelf)
					Tiptex_2.gameObject.SetActive(false);
					Tiptex_1.gameObject.SetActive(true);
				
				Tiptex_1.color = new Color(1,1,1,0);
		}
		else
		{
					if(Tiptex_1.gameObject.activeSelf)
					Tiptex_1.gameObject.SetActive(false);
					Tiptex_2.gameObject.SetActive(true);
					Tiptex_2.color = new Color(1,1,1,0);
		}
		
			IsTipOn = true;
		
			
			Tipback.gameObject.SetActive(true);
			Tipback.color = new Color(1,1,1,0);
			Tipback.Commit();
			iTween.Stop(this.gameObject);
			iTween.ValueTo(this.gameObject,
				new Hashtable(){
				{"from",0},
				{"to",1f},
				{"onupdate","Fade"},
				{"time",FadeTme},
				{"oncomplete","ShowClose"}
			});
	}
	
	public void ShowClose ()
	{
		
		// Looked up by tag on every call. The enabled state of this sprite is what Update uses to
		// tell that the bubble is fully shown.
		close = GameObject.FindGameObjectWithTag("dogclose").GetComponent(typeof(UISprite)) as UISprite;
		close.enabled = true;
		
	}
	
	/// <summary>
	/// iTween's onupdate callback, called with the tweened alpha on each step of a fade.
	/// </summary>
	public void Fade (float newValue)
	{
		Tipback.color = new Color(1,1,1,newValue);
		Tipback.Commit();
		Tiptex_1.color = new Color(1,1,1,newValue);
		Tiptex_2.color = new Color(1,1,1,newValue);
	}
	
	/// <summary>
	/// Runs at the end of a fade-out. Clearing IsTipOn lets a tap show a tip again.
	/// </summary>
	public void HiddenTip ()
	{
		Tipback.gameObject.SetActive(false);
		Tiptex_1.gameObject.SetActive(false);
		Tiptex_2.gameObject.SetActive(false);
		IsTipOn = false;
	}
}
