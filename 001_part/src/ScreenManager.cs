/*
 * Loads game screens additively. loadScreen records the screen in the profile, remembers the
 * current background, screen object and camera, disables input and starts an asynchronous additive
 * load. Update polls that load; when progress reaches 1 it destroys the remembered objects,
 * re-enables input and reinitialises the camera, click-count, tool and memory helpers. The old
 * screen stays until the new one exists. Save data is written on focus, pause and quit.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screenmanager is used to manage all screens by checking if
/// we need to load a new screen or not
/// </summary>
[System.Serializable]
public class ScreenManager : MonoBehaviour {
	
	[System.NonSerialized]
	public static GameScreen currentScreen;
	[System.NonSerialized]
	public static GameObject background;
	[System.NonSerialized]
	public static ScreenManager main;
	[System.NonSerialized]
	public static ScreenID currentScreenID;
	[System.NonSerialized]
	public static ScreenID previousScreenID;
	[System.NonSerialized]
	public static string screenName;
	/// <summary>
	/// False from loadScreen until Update sees the load finish; ReturnButtonOnclick refuses clicks
	/// meanwhile.
	/// </summary>
	[System.NonSerialized]
	public static bool currentScreenLoaded = true;
	[System.NonSerialized]
	public static ScreenID tempScreenID = ScreenID.MainMap;
	
	private int navWaiteTime=2;
	private AsyncOperation async = null; 
	
	public GameObject GUIgameObjects;
	
	public virtual void Awake () {
		main = this;
	}
	
	/// <summary>
	/// Loads the profile's saved current screen, so Save.data.currentProfile must index a valid
	/// profile when this scene opens.
	/// </summary>
	void Start () {		
		LoadingScreen.main.InitData();
		loadScreen(Save.data.profiles[Save.data.currentProfile].currentScreen); //(load last screen saved)
	}
	
	void  OnApplicationFocus (){
		Save.SaveData();
	}
	
	void  OnApplicationPause (){
		Save.SaveData();
	}
	
	public virtual void OnApplicationQuit (){
		Save.SaveData();
		MFlurryAnd.GetInstance().endTimedEvent("Time played");
	}
	
	public virtual void Update (){
		
		// Completion is detected by progress equal to 1, and only while currentScreenLoaded is
		// false.
		if(async!=null && currentScreenLoaded==false){		//check if a new screen is loaded and async is completed
			
			if(async.progress == 1)
			{
				
				LoadingScreen.loadSpeed = 0.4f;
			
				// Objects captured by loadScreen are destroyed only now, after the new screen has
				// loaded.
				if(backGToUnload)
					DestroyImmediate(backGToUnload);
						
				if(GENodeToUnload)
					DestroyImmediate(GENodeToUnload);
				if(camToUnload)
					DestroyImmediate(camToUnload.gameObject);
				
				currentScreenLoaded=true;
				async = null;	
			
				
				TouchCameraControl.main.CameraReduction();
				
				SmartDog.instance.InitMyMemory();
				
				InputDetection.instance.ResetClickCount();
				
				HUDTool.instance.Init();

				GUIManager.inputActive = true;
			}
			
		}
	}
	
	GameObject backGToUnload;
	GameObject GENodeToUnload;
	Camera camToUnload;
	
	/// <summary>
	/// Loads the given screen.
	/// </summary>
	/// <param name='screen'>
	/// Screen.
	///
	/// This function checks before launching loading screen if a
	/// previous screen is already running, starts to get informations
	/// to destroy it (when loading is done) and starts asyncronous level loading
	/// if not, directly loading the screen
	/// </param>
	
	public  virtual void loadScreen (ScreenID screen){
		
		if(!GUIgameObjects.activeSelf)
		GUIgameObjects.SetActive(true);
		
		// previousScreen tracks the last distinct screen. Loading Garden then Pond sets
		// previousScreen to Garden and tempScreen to Pond; loading Pond again changes nothing.
		if(Save.data.profiles[Save.data.currentProfile].tempScreen!=screen)
		{
			Save.data.profiles[Save.data.currentProfile].previousScreen = Save.data.profiles[Save.data.currentProfile].tempScreen;
			Save.data.profiles[Save.data.currentProfile].tempScreen = screen;
			Save.SaveData();
		}

		// UnityEngine.Object converts to bool by existence, so this is true only while a screen
		// object is alive.
		bool  levelLoaded = currentScreen ;
		
		// The girl clone is destroyed immediately, not at frame end, so it is gone before the load
		// starts.
		if(GameObject.Find("girlPrefab(Clone)") != null)
		{
			GameObject girl = GameObject.Find("girlPrefab(Clone)");			
			DestroyImmediate(girl.gameObject);
		}
		
		
		
		GUIManager.inputActive = false;
		currentScreenLoaded=false;
		

		if(levelLoaded){
			// Captured before the additive load begins, so it is the old camera that Update later
			// destroys.
			camToUnload = Camera.main;			
			backGToUnload=background;
			GENodeToUnload=currentScreen.gameObject;
			
			SmartDog.instance.DestroyMyMemory();
			
			if(ToolNavTriger.instance.IsActive)
				ToolNavTriger.instance.Desdory();
		
			if(null != GUIManager.main.CurTipSign)
			{
				DestroyImmediate(GUIManager.main.CurTipSign);
				GUIManager.main.CurTipSign = null;
			}

		}
	
		currentScreenID = screen;
		screenName = screen.ToString();
		
		Item.hintNavTemp = false;
		Item.hintNavTemp_2=true;
		Item.hintNavTemp_4 = false;
		
		Resources.UnloadUnusedAssets();
		
		// The additive load keeps this manager and GUIgameObjects alive alongside each screen.
		async = Application.LoadLevelAdditiveAsync(screenName);
	}
	
	
	/// <summary>
	/// Clearing moviePlay lets MenuBoutonOnclick accept clicks again; the first achievement flag is
	/// also set.
	/// </summary>
	public virtual void MainGateMovieEnd(){
		
			MainGate.moviePlay = false;
		
		if(!Save.data.Achivements[0])
		Save.data.Achivements[0] = true;
		
	}
	
	public virtual void MainGateMovieEndAndroid(string flag){
		
			MainGate.moviePlay = false;
		
		if(!Save.data.Achivements[0])
		Save.data.Achivements[0] = true;
		
	}
	
	public virtual void SetGameModeComplete ()
	{
		// Each call counts down the current screen's completeCount. At zero or below the screen
		// becomes Complete and an analytics event is logged, so a count of 2 needs two calls.
		// Further calls log again.
		Save.data.profiles[Save.data.currentProfile].screens[(int)currentScreenID].completeCount --;
		if(Save.data.profiles[Save.data.currentProfile].screens[(int)currentScreenID].completeCount <= 0)
		{
			Save.data.profiles[Save.data.currentProfile].screens[(int)currentScreenID].gameMode = GameMode.Complete;
			Dictionary<string,string> infos = new Dictionary<string,string>();
			infos.Add("Profile",Save.data.currentProfile.ToString());
			MFlurryAnd.GetInstance().logEventWithParameters("Complete a screen",infos,false);
		}
	}

	
}
