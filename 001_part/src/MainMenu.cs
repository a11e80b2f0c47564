/*
 * Sets up the title menu each time the scene starts. It shows Begin or Continue depending on
 * whether a profile exists and has begun, fills the labels from the localization database, and
 * shows the Android banner when ads apply. It may also open the quit popup as a rating prompt. It
 * stores itself in the static main for Clicks, and it creates a tagged music object from the
 * prefab only when none exists. The quit popup labels are shared by the rating prompt and the
 * normal quit question, and ChangeText puts back the quit wording.
 */
using UnityEngine;

[System.Serializable]
/// <summary>
/// This class is used to manage main menu. It enables buttons and sets text.
/// It checks profile existence and signifies it with
/// appropriate button configuration.
/// </summary>
public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Statics persist across scene loads; Clicks fills these when play begins.
	/// </summary>
	[System.NonSerialized]
	public static int GameplayTime = 0;
	[System.NonSerialized]
	public static int GameplayScore = 0;
	
	public LocalizationDBLoader lDB;
	public UILabel textProfil;
	public UILabel textBegin;
	public UILabel textContinuer;
	public UILabel textOptions;
	public UILabel textCredits;
	public UILabel textQuitter;
	public UILabel userName;
	public UILabel moreGame;	
	public static MainMenu main;
	public UILabel textQuitNo;
	public UILabel textQuitYes;
	public UILabel textQuitTip;
	public GameObject popUpBox;
	/// <summary>
	/// True while the quit popup serves as the rating prompt. PopupOnclick reads it to choose
	/// between quitting and opening the store URL.
	/// </summary>
	public static bool enjoyed = false;
	/// <summary>
	/// Set inside the platform check below, so the prompt count advances at most once per
	/// application run.
	/// </summary>
	public static bool gameBigin=false;
	GameObject go;
	public GameObject music;
	public GameObject quitGo;
	public MainMenu()
		{
		}
	static MainMenu()
		{
		}
	
	// Use this for initialization
	void Start () {		
		//check for profile existance and check the fourth bool of profile to see 
		//if player has already started game
		
		if(Save.data.currentProfile == -1)
		{
		textBegin.gameObject.SetActive(true);
		textContinuer.gameObject.SetActive(false);			
		}
		else
		{
		textBegin.gameObject.SetActive(!Save.data.profiles[Save.data.currentProfile].beginGame);
		textContinuer.gameObject.SetActive(Save.data.profiles[Save.data.currentProfile].beginGame);
		}
		
		//localize texts
		LocCtrl.i.LoadDB();
		textProfil.text = LocCtrl.i.db.GetMessage(26);
		textBegin.text = LocCtrl.i.db.GetMessage(3);
		textContinuer.text = LocCtrl.i.db.GetMessage(2);
		textOptions.text = LocCtrl.i.db.GetMessage(4);
		moreGame.text = LocCtrl.i.db.GetMessage(822);
		textCredits.text = LocCtrl.i.db.GetMessage(6);
		// ChangeText runs before the prompt block, which may then overwrite the same three labels.
		ChangeText();
		textQuitter.text = LocCtrl.i.db.GetMessage(5);
		//load user name
		if(Save.data.currentProfile !=-1)
		userName.text = Save.data.profiles[Save.data.currentProfile].name;
		else
		userName.text = LocCtrl.i.db.GetMessage(17);
		
		Debug.Log("before Config.IsUseAdMob ............");
		if(Config.IsUseAdMob && Config.premium==false)
		{
			Debug.Log("Config.IsUseAdMob ............");
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");  
			AndroidJavaClass pluginClass = new AndroidJavaClass("com.kt.memories.AdMobBannerActivity");
	
			pluginClass.CallStatic("showAdMobBanner",activity);
		}	
		
		
		
		
		if(!gameBigin )
		if(Config.IsUseGooglePlayer || Application.platform== RuntimePlatform.IPhonePlayer)
		{
		// With playCount at 0, the prompt shows on the third qualifying start: 0→1, then 1→2, then
		// at 2 it shows and resets to 0.
		if(Save.data.playCount >=2 )
			{
				textQuitTip.text = LocCtrl.i.db.GetMessage(823);
				textQuitNo.text = LocCtrl.i.db.GetMessage(825);
				textQuitYes.text = LocCtrl.i.db.GetMessage(824);
				popUpBox.SetActive(true);
				enjoyed = true;
				Save.data.playCount = 0;
			
			}else Save.data.playCount +=1;
		gameBigin = true;
		Save.SaveData();
		}
		//set the first back ground music
		
		main = this;
		GameObject begin = GameObject.FindGameObjectWithTag("MenuMusic");
		
		// A tagged object means music survives from an earlier scene, so no duplicate is made.
		if(begin) return;
		
 		begin = (GameObject)Instantiate(music);
		begin.tag = "MenuMusic";
	
	}
	
	
	public virtual void ChangeText()
		{
		textQuitTip.text = LocCtrl.i.db.GetMessage(78);
		textQuitNo.text = LocCtrl.i.db.GetMessage(105);
		textQuitYes.text = LocCtrl.i.db.GetMessage(104);
		}
	
	public virtual void OnApplicationQuit () {
	Save.SaveData();
	MFlurryAnd.GetInstance().endTimedEvent("Time played");
	}

}
