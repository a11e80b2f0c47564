/*
 * Drives the in-game menu button. A click is accepted only with no movie, popup, held item or held
 * tool. It then resets the camera, closes the notebook, and scales the button to 0.8 and back
 * before ToBig opens the popup. Escape skips the animation and opens the popup at once.
 */
using UnityEngine;

[System.Serializable]
public class MenuBoutonOnclick : MonoBehaviour {
	
	public GameObject popBox;
	public GameObject menuBoutin;
	public UILabel yesText;
	public UILabel noText;
	public UILabel popText;
	public UILabel HUDBoutonMenuText;
	[System.NonSerialized]
	public static bool isPop = false;
	
	public MenuBoutonOnclick()
	{
	}
	static MenuBoutonOnclick()
	{
	}
	
	public virtual void Start () {
		
		LocCtrl.i.LoadDB();
		yesText.text = LocCtrl.i.db.GetMessage(104);
		noText.text = LocCtrl.i.db.GetMessage(105);
		popText.text = LocCtrl.i.db.GetMessage(53);
		HUDBoutonMenuText.text = LocCtrl.i.db.GetMessage(79);
		Vector3 position = menuBoutin.transform.localPosition;
		// Pins the button 80 units right of the reference screen's left edge.
		position.x = -GUIManager.refScreenSize.x / 2 + 80;
		menuBoutin.transform.localPosition = position;
		
		
	}
	
	public virtual void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Carnet.main.CloseCarnet();
			Carnet.main.goToCarnetFond = false;
			ToBig();
		}
	}

	public virtual void OnClick () {
		if(MainGate.moviePlay) return;
		if (isPop) return;
		if (Item.inHand) return;
		if (HUDTool.ToolInHand) return;
		
		TouchCameraControl.main.CameraReduction();
		Carnet.main.CloseCarnet();
		Carnet.main.goToCarnetFond = false;
		
		iTween.ScaleTo(menuBoutin.gameObject,iTween.Hash("scale",new Vector3(0.8f,0.8f,1),"time",0.1f,
			"OnComplete","ToSmall","onCompleteTarget",gameObject));
	}
	
	
	
		public virtual void ToSmall () {
		
		iTween.ScaleTo(menuBoutin.gameObject,iTween.Hash("scale",new Vector3(1f,1f,1),"time",0.1f,
			"OnComplete","ToBig","onCompleteTarget",gameObject));
	}
	
	public virtual void ToBig () {
		popBox.SetActive(true);
		isPop=true;
	}
	
	
}
