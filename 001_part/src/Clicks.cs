/*
 * Runs the main menu buttons. A click fades this object's UILabel down and back up through two
 * chained iTween value tweens, and End acts only when the second tween finishes. End hides the
 * Android banner when ads are on for a non-premium build, then loads the scene for the button's
 * GameObject name or opens the quit popup. Escape also opens the popup, and while the popup is
 * active, clicks are ignored.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Clicks : MonoBehaviour {
	
	public GameObject popUpBox;
	// Use this for initialization
	void Start () 
	{ 			
	}
	
	// Update is called once per frame
      public virtual void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)&&popUpBox)
		popUpBox.SetActive(true);
	}

	
	public virtual void OnClick()
		{
		// Returning while the popup is shown leaves the buttons behind it inert. The Stop call
		// lets a repeated click restart the fade instead of stacking tweens.
		if (popUpBox && popUpBox.activeSelf) return;
		iTween.Stop(gameObject);
		// iTween calls Fade with each value from 1 down to 0.1 over 0.1 s, then calls Restoration
		// on this object.
		iTween.ValueTo (gameObject, new Hashtable(){
				{"from",1},
				{"to",0.1f},
				{"time",0.1f},
				{"onupdate","Fade"},
				{"oncomplete","Restoration"}
				});		
		}
			
	public virtual void Restoration()
		{
		iTween.Stop(gameObject);
		iTween.ValueTo (gameObject, new Hashtable(){
				{"from",0.1f},
				{"to",1},
				{"time",0.1f},
				{"onupdate","Fade"},
				{"oncomplete","End"}
				});
		}
	
	
	/// <summary>
	/// Alpha comes from the tween value and RGB is always white, so any other label tint is
	/// replaced.
	/// </summary>
	public virtual void Fade(float newValue)
		{				
		((gameObject.GetComponent(typeof(UILabel)) as UILabel)as UILabel).color = new Color(1,1,1,newValue);
		}
	
			
	public virtual void End()
	{
		if(Config.IsUseAdMob && Config.premium==false)
		{
			Debug.Log("onclick ............");
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");  
			AndroidJavaClass pluginClass = new AndroidJavaClass("com.kt.memories.AdMobBannerActivity");
			
			pluginClass.CallStatic("hideAdMobBanner",activity);
		}
		
	// The GameObject name selects the action, so a button renamed in the scene matches no case and
	// does nothing after its fade.
	switch(gameObject.name)
		{
		// Begin game and load the main screen or profile selector
		case "Begin":
			MainMenu.GameplayTime = (int)Time.time;
			if(Save.data.currentProfile <0 && Save.data.currentProfile == -1)
			{
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("Profil");
			}
			else
			{
			// Clearing the flag and destroying the tagged music object lets MenuMusic.Awake keep a
			// fresh instance the next time the menu loads.
			MenuMusic.menuecreated = false;
			MainMenu.GameplayScore = Save.data.profiles[Save.data.currentProfile].score;
			GameObject music = GameObject.FindGameObjectWithTag("MenuMusic");
			Destroy(music);
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MainScreen");
			// Once this flag is set, MainMenu shows Continue instead of Begin on later visits.
			Save.data.profiles[Save.data.currentProfile].beginGame = true;
			Save.SaveData();
			}
		break;
		
		// Continue the game and load the main screen
		case "Continuer":
			MainMenu.GameplayTime = (int)Time.time;
			MenuMusic.menuecreated = false;
			MainMenu.GameplayScore = Save.data.profiles[Save.data.currentProfile].score;
			GameObject menuMusic = GameObject.FindGameObjectWithTag("MenuMusic");
			Destroy(menuMusic);
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MainScreen");
		break;
	
		//load options screen
		case "Options":
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("Option");
		break;
		
		//load profile selector screen
		case "Profil":
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("Profil");
		break;
		
		//show the quit popup
		case "Quitter":
			if (popUpBox)
			{
				popUpBox.SetActive(true);	
			    MainMenu.main.ChangeText();
			}
		break;
		
		//load store screen
		case "Store":
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MainStore");
		break;
		}
	}
}
