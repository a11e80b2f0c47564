/*
 * Sets up the profile popups for adding, deleting and existing names. Awake loads the
 * localization, fills the button labels and titles with localized text, and connects five buttons
 * (cancel and OK for add, no and yes for delete, and OK for the exist notice). Clicks on these
 * buttons go to ButtonClick, and each press and release goes to ButtonPress for the pressed look.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ProfilPop : MonoBehaviour
{	
	public GameObject addSpriteNO;
	public GameObject addSpriteOk;
	public GameObject deleteSpriteNO;
	public GameObject deleteSpriteOk;
	public GameObject existSpriteOk;
	public UILabel inputLabel;

	public UILabel addLabelNO;
	public UILabel addLabelOk;
	public UILabel deleteLabelNO;
	public UILabel deleteLabelOk;
	public UILabel existLabelOk;
	
	public UILabel addLabel;
	public UILabel deleteLabel;
	public UILabel existLabel;
	
	public void Awake(){
		
		LocCtrl.i.LoadDB();
		addLabelNO.text = LocCtrl.i.db.GetMessage(MessageTextID.LABEL_ANNULER);
		addLabelOk.text = LocCtrl.i.db.GetMessage(MessageTextID.LABEL_OUI);
		deleteLabelNO.text = LocCtrl.i.db.GetMessage(MessageTextID.DELETE_PLAYERBOX_NO);
		deleteLabelOk.text = LocCtrl.i.db.GetMessage(MessageTextID.DELETE_PLAYERBOX_YES);
		// The OK button of the exist notice shows the same text as the yes button of the delete
		// dialog.
		existLabelOk.text = LocCtrl.i.db.GetMessage(MessageTextID.DELETE_PLAYERBOX_YES);
		addLabel.text = LocCtrl.i.db.GetMessage(MessageTextID.PROFIL_NEW_PLAYER);
		deleteLabel.text = LocCtrl.i.db.GetMessage(MessageTextID.DELETE_PLAYERBOX_SUBTITLE);
		existLabel.text = LocCtrl.i.db.GetMessage(MessageTextID.NEW_PLAYERBOX_TITLE);
		
	
		UIEventListener.Get(addSpriteNO).onClick = ButtonClick;
		UIEventListener.Get(addSpriteNO).onPress = (UIEventListener.BoolDelegate)((GameObject go, bool isPressed)=>ButtonPress(go));
		
		UIEventListener.Get(addSpriteOk).onClick = ButtonClick;
		UIEventListener.Get(addSpriteOk).onPress = (UIEventListener.BoolDelegate)((GameObject go, bool isPressed)=>ButtonPress(go));
		
		
		UIEventListener.Get(deleteSpriteNO).onClick = ButtonClick;
		UIEventListener.Get(deleteSpriteNO).onPress = (UIEventListener.BoolDelegate)((GameObject go, bool isPressed)=>ButtonPress(go));
		
		UIEventListener.Get(deleteSpriteOk).onClick = ButtonClick;
		UIEventListener.Get(deleteSpriteOk).onPress = (UIEventListener.BoolDelegate)((GameObject go, bool isPressed)=>ButtonPress(go));
		
		
		UIEventListener.Get(existSpriteOk).onClick = ButtonClick;
		UIEventListener.Get(existSpriteOk).onPress = (UIEventListener.BoolDelegate)((GameObject go, bool isPressed)=>ButtonPress(go));
		
		
	}
	
	/// <summary>
	/// Toggles the sprite between Profil_Bouton and Profil_Bouton_Enfonce. Because press and
	/// release both call this, one click shows the pressed sprite and then returns to the normal
	/// one. A sprite with any other name becomes Profil_Bouton.
	/// </summary>
	public void ButtonPress(GameObject obj){
		string sprites = (obj.GetComponent(typeof(UISprite)) as UISprite).spriteName;
		
		sprites = (sprites == "Profil_Bouton") ? "Profil_Bouton_Enfonce" : "Profil_Bouton"; 
		
		(obj.GetComponent(typeof(UISprite)) as UISprite).spriteName=sprites;
	}
	
	public void Start(){}
	
	public void Update(){}

		public void Main () {}
}
