/*
 * Runs one visit of a guide figure. Start sets the static random from the screen name via
 * Telravel. It shows Simone_1 when random is below 6 and Simone_2 otherwise, then hides the player
 * UI and disables the mouse. Update shows the speech bubble once the arrival animation stops. When
 * girlExitFlag (raised by Exit.OnClick) or MenuBoutonOnclick.isPop is set, Update swaps to the
 * departure animation; when that ends it restores the UI and mouse, clears Girl.existGirl and
 * destroys its own object.
 */
using UnityEngine;

[System.Serializable]
public class ActiveGirl : MonoBehaviour 
{
	public GameObject background;
	public GameObject simone_1;
	public GameObject simone_2;
	public GameObject bulleAndText;
	[System.NonSerialized]
	public static int random;
	
	public GameObject simone_1_come;
	public GameObject simone_2_come;
	public bool updateflag ;
	
	[System.NonSerialized]
	public static bool girlExitFlag = false;
	public GameObject simone_1_back;
	public GameObject simone_2_back;
	
	//MainMap
	private GameObject GuiObj;//player
	private GameObject hideUis;//UI
	private GameObject  fragment;//狗

	public virtual void Start () 
	{
		// Must run before the random < 6 test below: "Pond" gives 8 and Simone_2, "Well" gives 4
		// and Simone_1.
		Telravel(ScreenManager.screenName);
		
		// GameObject.Find returns only active objects, so these lookups run before either figure
		// is deactivated below.
		simone_1_come = GameObject.Find("Simone_1/Simone_1_Come");
		simone_2_come = GameObject.Find("Simone_2/Simone_2_Come");
		simone_1 = GameObject.Find("Simone_1");
		simone_2 = GameObject.Find("Simone_2");		
		bulleAndText =  GameObject.Find("bulleAndText");
		updateflag = false;
		updateflag = true;
		simone_1_back =  GameObject.Find("Simone_1/Simone_1_Back");
		simone_2_back =  GameObject.Find("Simone_2/Simone_2_Back");
		simone_1_back.SetActive(false);
		simone_2_back.SetActive(false);
		
		background  = GameObject.Find("background");
		// Stays hidden until Update sees the arrival animation stop.
		bulleAndText.gameObject.SetActive(false) ;
		if(random < 6){	
			simone_1.SetActive(true);
			simone_2.SetActive(false);
		}else{	
			simone_2.SetActive(true);
			simone_1.SetActive(false) ;
		}
		//移动的时候将player等相关UI隐藏
		GuiObj = GameObject.Find("GUIgameObjects");
		hideUis = GameObject.FindGameObjectWithTag("hiduis"); 
		if(GuiObj)GuiObj.SetActive(false);
		if(hideUis)hideUis.SetActive(false);
		GUIManager.activateMouse = false;//设置suol的不可用状态
		
		//MainMap页面
		if(ScreenManager.currentScreenID == ScreenID.MainMap)
		{
			//显示/隐藏pet
			fragment = GameObject.Find("MainMap_Others");         
			if(fragment)fragment.SetActive(false);
		}
	}

	public virtual void Telravel (string screenName)
	{
		switch(screenName)
		{
			case "MainGate":
				random = 8;
			break;
			case "GreenHouse":
				random = 8;
			break;
			case "GlassRoof":
				random = 8;
			break;
			case "Pavilion":
				random = 8;
			break;
			case "GardeningHouse":
				random = 8;
			break;
			case "Pond":
				random = 8;
			break;
			case "Entrance":
				random = 4;
			break;
			case "Playground":
				random = 4;
			break;
			case "Garden":
				random = 4;
			break;
			case "Well":
				random = 4;
			break;
			case "InsideHut":
				random = 4;
			break;
		}
	}

	public virtual void Update () 
	{	
		if(random < 6){	
			if(!simone_1_come.animation.isPlaying)bulleAndText.SetActive(true);
		}else{	
			if(!simone_2_come.animation.isPlaying)bulleAndText.SetActive(true);
		}

		if(girlExitFlag || MenuBoutonOnclick.isPop)
		{
			//隐藏背景
			background.SetActive(false);
			bulleAndText.SetActive(false);
				
			if(random < 6){	
				simone_1_come.SetActive(false);
				simone_1_back.SetActive(true);
				
				// Destroy takes effect at the end of the frame, so the lines after it still run.
				if(simone_1_back.animation.isPlaying == false)
				{
					girlExitFlag 	= false;
					//显示GUI画面
					if(GuiObj){GuiObj.SetActive(true);GUIManager.main.GUICamera.GetComponent<HUDTool>().Init();}
					if(hideUis)hideUis.SetActive(true);
					if(fragment)fragment.SetActive(true);
					
					Destroy(gameObject);
					Girl.existGirl = false;
					GUIManager.activateMouse = true;
				}
			}
			else
			{	
				simone_2_come.SetActive(false);
				simone_2_back.SetActive(true);
				if(simone_2_back.animation.isPlaying == false)
				{
					girlExitFlag 	= false;
					//显示GUI画面
					if(GuiObj){GuiObj.SetActive(true);GUIManager.main.GUICamera.GetComponent<HUDTool>().Init();}
					if(hideUis)hideUis.SetActive(true);
					if(fragment)fragment.SetActive(true);
					
					Destroy(gameObject);
					Girl.existGirl = false;
					GUIManager.activateMouse = true;
				}
			}
		}

	}
	
	public virtual void Main () 
	{
	}
}
