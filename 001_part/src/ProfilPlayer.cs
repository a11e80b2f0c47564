/*
 * Runs the profile-selection menu. Awake loads the save and the localization, sets the labels and
 * attaches NGUI click and press callbacks to the back button and to each slot. A slot whose saved
 * profile has a name shows that name and a delete button, and its place picture comes from
 * SetPlayerSprite. An empty slot shows the new-player text, and only its add button takes clicks.
 * ButtonClick stores the clicked slot in playerIndex, which comes from the tag of the button's
 * parent, and opens a popup or loads the chosen profile. While the popup is active, both handlers
 * return at once.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePlayer {
	public GameObject addPlayer;
	public GameObject deletePlayer;
	public GameObject playerName;
}

[Serializable]
public class PopupBox{
	public GameObject popup;
	public GameObject popAdd;
	public GameObject popDelete;
	public GameObject popExist;
}

[Serializable]
public class ProfilPlayer : MonoBehaviour{
	
	/// <summary>
	/// Set in Awake to the running instance.
	/// </summary>
	[NonSerialized]public  static ProfilPlayer main;
	/// <summary>
	/// Slot index read from the parent tag in ButtonClick. Start sets it to -1, and it stays there
	/// until a slot button is clicked.
	/// </summary>
	[NonSerialized]public  static int playerIndex;
	
	public GamePlayer[] gamePlayers;
	public PopupBox popupBox;
	public GameObject backMenu;
	public UILabel backLabel;
	public UILabel profilLabel;
	
	public void Awake()
	{
		Save.LoadData();
		
		//语言
		LocCtrl.i.LoadDB();	
		main = this;
		backLabel.text = LocCtrl.i.db.GetMessage(MessageTextID.LABEL_ANNULER);
		
		profilLabel.text = LocCtrl.i.db.GetMessage(MessageTextID.PROFIL_BUTTON);
		
		UIEventListener.Get(backMenu).onClick = ButtonClick;
		// The press callback ignores isPressed, so pressing and releasing each call ButtonPress:
		// the look flips on the way down and flips back on release.
		UIEventListener.Get(backMenu).onPress = (UIEventListener.BoolDelegate)((GameObject go, bool isPressed)=>ButtonPress(go));
		
		// Slot i is read from Save.data.profiles[i], so the profile array must have at least as
		// many entries as gamePlayers.
		for(int i = 0; i < gamePlayers.Length; i++){
			UIEventListener.Get(gamePlayers[i].addPlayer).onClick = ButtonClick;
			UIEventListener.Get(gamePlayers[i].deletePlayer).onClick = ButtonClick;
			UIEventListener.Get(gamePlayers[i].deletePlayer).onPress = (UIEventListener.BoolDelegate)((GameObject go, bool isPressed)=>ButtonPress(go));
			UIEventListener.Get(gamePlayers[i].playerName).onClick = ButtonClick;
			UIEventListener.Get(gamePlayers[i].playerName).onPress = (UIEventListener.BoolDelegate)((GameObject go, bool isPressed)=>ButtonPress(go));
			
			
			// Slot in use: the name button takes clicks and the add button does not. The
			// empty-slot branch below does the reverse.
			if(Save.data.profiles[i] != null && !string.IsNullOrEmpty(Save.data.profiles[i].name)){
				UILabel componentA = gamePlayers[i].playerName.GetComponent(typeof(UILabel))  as UILabel;
				componentA.text = Save.data.profiles[i].name;
				gamePlayers[i].deletePlayer.SetActive(true);
				BoxCollider componentB = gamePlayers[i].playerName.GetComponent(typeof(BoxCollider)) as BoxCollider;
				((Collider)(componentB.collider)).enabled = true;
				BoxCollider componentC = gamePlayers[i].addPlayer.GetComponent(typeof(BoxCollider)) as BoxCollider;
				((Collider)(componentC.collider)).enabled = false;
				SetPlayerSprite(i);
			} else {
				UILabel componentAA = gamePlayers[i].playerName.GetComponent(typeof(UILabel))  as UILabel;
				componentAA.text = LocCtrl.i.db.GetMessage(MessageTextID.PROFIL_NEW_PLAYER);
				BoxCollider componentCC = gamePlayers[i].playerName.GetComponent(typeof(BoxCollider)) as BoxCollider;
				componentCC.collider.enabled = false;
				BoxCollider componentB = gamePlayers[i].addPlayer.GetComponent(typeof(BoxCollider)) as BoxCollider;
				componentB.collider.enabled = true;
			}
		}
	}
	
	public void Start(){
		// Start runs after Awake, so the index is cleared only after the slots are set up.
		playerIndex = -1;
	}
	
	public void Update(){
		
	}
	
	public void ButtonClick (GameObject obj){		
		if(popupBox.popup.activeSelf){
			return;
		}
		//backMenu
		if(obj.name == "RetourSprite") {
			Debug.Log("RetourSprite");
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MainMenu");
		} else {
		// The parent's tag must be an integer string; for example, tag "2" picks slot 2. Any other
		// tag makes int.Parse throw.
		playerIndex = int.Parse(obj.transform.parent.tag);
		switch(obj.name){
		case "AddPlayer":
			// AddPlayer does nothing on a slot that already holds a profile.
			if (Save.data.profiles[playerIndex] != null) 
				return ;
			popupBox.popup.SetActive(true);
			popupBox.popAdd.SetActive(true);
			break;
		case "DeletePlayer":
			popupBox.popup.SetActive(true);
			popupBox.popDelete.SetActive(true);
			break;
		case "PlayerName":
			// Makes this slot the current profile, unloads unused assets and returns to the main
			// menu.
			Save.SelectProfile(playerIndex);
			Resources.UnloadUnusedAssets();
			
			Application.LoadLevel("MainMenu");
			
			break;
		default:break;
		}
	}
}
	
	/// <summary>
	/// Each case toggles between two looks by object name. For PlayerName, a white label turns red
	/// on press and back to white on release, and any colour other than white becomes white.
	/// </summary>
	public void ButtonPress(GameObject obj){
		UILabel uiLabel;
		Color color;
		if(popupBox.popup.activeSelf){
			return;
		}
		switch(obj.name){
		case "DeletePlayer":
			string sprites = (obj.GetComponent(typeof(UISprite)) as UISprite).spriteName;
			sprites = (sprites == "Profil_Croix") ? "Profil_Supprimer" :"Profil_Croix";
			(obj.GetComponent(typeof(UISprite)) as UISprite).spriteName=sprites;
			break;
		case "PlayerName":
			uiLabel = obj.GetComponent(typeof(UILabel)) as UILabel;
			color = uiLabel.color;
			color = (color == Color.white) ? Color.red : Color.white;
			uiLabel.color = color;
			break;
		case "RetourSprite":
			string name= (obj.GetComponent(typeof(UISprite)) as UISprite).spriteName; 
			name=(name=="Profil_Bouton")?"Profil_Bouton_Enfonce" : "Profil_Bouton";
			(obj.GetComponent(typeof(UISprite)) as UISprite).spriteName = name;
			break;
			
		default:break;
		}
	}
	
	/// <summary>
	/// Compares name with each slot label's exact text. Empty slots show the localized new-player
	/// text, so that text also counts as a name already used.
	/// </summary>
	public bool NameHasBeen(string name){
		for(int i=0;i < gamePlayers.Length;i++){
			if((gamePlayers[i].playerName.GetComponent(typeof(UILabel))  as UILabel).text == name) 
				return true;
		}
		return false;	
	}
	
	public void SetPlayerSprite(int id){
		ScreenID scene = Save.data.profiles[id].currentScreen;
		
		// The gate and the map keep the slot's existing sprite; all others get a place picture,
		// and screens not listed get the house picture.
		if (scene <= ScreenID.MainMap)
			return ;
		string prefab = null;
		switch(scene){
		case ScreenID.Playground:
		case ScreenID.Sandbox:
		case ScreenID.Swing:
		case ScreenID.SwimmingPool:
			prefab = "Menu_Profils_Lieu_AireDeJeu";
			break;
		case ScreenID.GardeningHouse:
		case ScreenID.InsideHut:
		case ScreenID.Workbench:
		case ScreenID.Trapdoor:
		case ScreenID.Cellar:
			prefab = "Menu_Profils_Lieu_Cabane";
			break;
		case ScreenID.Pavilion:
		case ScreenID.Boothstand:
			prefab = "Menu_Profils_Lieu_Kiosque";
			break;
		case ScreenID.Pond:
		case ScreenID.Statue:
		case ScreenID.Bottom:
			prefab = "Menu_Profils_Lieu_Mare";
			break;
		case ScreenID.Garden:
			prefab = "Menu_Profils_Lieu_Potager";
			break;
		case ScreenID.Well:
			prefab = "Menu_Profils_Lieu_Puits";
			break;
		case ScreenID.Wheelbarrow:
		case ScreenID.Flowers:
		case ScreenID.GreenHouse:
		case ScreenID.GlassRoof:
		case ScreenID.Watering:
			prefab = "Menu_Profils_Lieu_Serre";
			break;
		default: prefab = "Menu_Profils_Lieu_Maison"; break;
		}
		
		(gamePlayers[id].addPlayer.GetComponent(typeof(UISprite)) as UISprite).spriteName = prefab;
		(gamePlayers[id].addPlayer.GetComponent(typeof(UISprite)) as UISprite).MakePixelPerfect();
		(gamePlayers[id].addPlayer.GetComponent(typeof(BoxCollider)) as BoxCollider).collider.enabled = false;
	}
	
	/// <summary>
	/// Saves the data and ends the "Time played" timed event when the application quits.
	/// </summary>
	public void OnApplicationQuit(){
		Save.SaveData();
		MFlurryAnd.GetInstance().endTimedEvent("Time played");
	}
	
	public void Main () {}
}
