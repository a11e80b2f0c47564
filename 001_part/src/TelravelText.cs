/*
 * Types a localized message for the current screen into a UILabel, one letter at a time. Start
 * loads the localization database, picks the message from ScreenManager.screenName, keeps the full
 * text in TextAll and starts the TypeText coroutine, which rebuilds Text. A left click anywhere
 * clears the static clickFlag, after which OnGUI shows the full text at once.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]

public class TelravelText : MonoBehaviour
{
	/// <summary>
	/// Seconds between letters. At 0.2, a 10-letter message takes about 2 seconds to type.
	/// </summary>
	public float letterPause = 0.2f;
	object word;
	string Text;
	/// <summary>
	/// Static, so a click affects every instance of this component.
	/// </summary>
	public static bool clickFlag;
	
	public GUIStyle style;
	public ScreenID currentScreenID;
	public LocalizationDBLoader lDB;
	public static bool CanClick = false;
	
	string TextAll;
	
	public virtual void Start()
	{		
		LocCtrl.i.LoadDB();		
		textContent(ScreenManager.screenName);
		clickFlag = true;
		word = Text;
		TextAll = Text;
		// Text is emptied after it is copied so the coroutine can rebuild it letter by letter.
		Text = string.Empty;	
		StartCoroutine(TypeText ());
	}
	

	public virtual void textContent (string screenName)
	{
		// A screen name with no matching case leaves Text as it was.
		switch (screenName) {
		case "MainMap":
			Text = LocCtrl.i.db.GetMessage (173);
			break;
		case "MainGate":
			Text = LocCtrl.i.db.GetMessage (161);
			break;
		case "GlassRoof":
			Text = LocCtrl.i.db.GetMessage(162);
			break;
		case "GreenHouse":
			Text = LocCtrl.i.db.GetMessage(163);
			break;
		case "Entrance":
			Text = LocCtrl.i.db.GetMessage (164);
			break;
		case "Pavilion":
			Text = LocCtrl.i.db.GetMessage(165);
			break;
		case "Garden": 
			Text = LocCtrl.i.db.GetMessage(166);
			break;
		case "Pond":
			Text = LocCtrl.i.db.GetMessage(167);
			break;
		case "Well":
			Text = LocCtrl.i.db.GetMessage(168);
			break;
		case "GardeningHouse":
			Text = LocCtrl.i.db.GetMessage(169);
			break;
		case "InsideHut":
			Text = LocCtrl.i.db.GetMessage (170);
			break;
		case "Playground":
			Text = LocCtrl.i.db.GetMessage(171);
			break;
		case "Cellar":
			Text = LocCtrl.i.db.GetMessage(172);
			break;
		case "Workbench": 
			Text = LocCtrl.i.db.GetMessage (174);
			break;
		case "Trapdoor": 
			Text = LocCtrl.i.db.GetMessage(175);
			break;
		case "Watering":
			Text = LocCtrl.i.db.GetMessage(176);
			break;
		case "Wheelbarrow":
			Text = LocCtrl.i.db.GetMessage(177);
			break;
		case "Flowers" :
			Text = LocCtrl.i.db.GetMessage(178);
			break;
		case "Patio" :
			Text = LocCtrl.i.db.GetMessage (179);
			break;
		case "Table" :
			Text = LocCtrl.i.db.GetMessage(180);
			break;
		case "ElectricMeter":
			Text = LocCtrl.i.db.GetMessage(181);
			break;
		case "Swing": 
			Text = LocCtrl.i.db.GetMessage(182);
			break;
		case "SwimmingPool" :
			Text = LocCtrl.i.db.GetMessage(183);
			break;
		case "Sandbox" :
			Text = LocCtrl.i.db.GetMessage(184);
			break;
		case "Boothstand" :
			Text = LocCtrl.i.db.GetMessage (185);
			break;
		case "Bottom": 
			Text = LocCtrl.i.db.GetMessage(186);
			break;
		case "Statue":
			Text = LocCtrl.i.db.GetMessage(187);
			break;
		case "Vestibule":
			// Vestibule picks one of two messages depending on the profile's isLightUp flag.
			Text = LocCtrl.i.db.GetMessage(Save.data.profiles[Save.data.currentProfile].isLightUp ? 54:188);
			break;
		case "Stairs":
			Text = LocCtrl.i.db.GetMessage(189);
			break;
		case "Kitchen":
			Text = LocCtrl.i.db.GetMessage(190);
			break;
		case "Sink":
			Text = LocCtrl.i.db.GetMessage(191);
			break;
		case "Library": 
			Text = LocCtrl.i.db.GetMessage(192);
			break;
		case "Kidroom" :
			Text = LocCtrl.i.db.GetMessage(193);
			break;
		case "Mainroom" :
			Text = LocCtrl.i.db.GetMessage (194);
			break;
		case "Livingroom":
			Text = LocCtrl.i.db.GetMessage(195);
			break;
		case "Dresser":
			Text = LocCtrl.i.db.GetMessage(196);
			break;
		case "Attic" : 
			Text = LocCtrl.i.db.GetMessage(197);
			break;
		case "Wardrobe" :
			Text = LocCtrl.i.db.GetMessage(198);
			break;
		}
		
		
	}
			
	public virtual void Update ()
	{	
		if( Input.GetMouseButtonDown(0) ){
				clickFlag = false;			
		}
	}
	
	

	
	public virtual IEnumerator TypeText (){
		 
		// After a click, the loop runs through the remaining letters without appending or waiting,
		// and then Text is cleared.
		foreach (char letter in word.ToString()) {
			if (clickFlag) {
				Text += letter;
				yield return new WaitForSeconds (letterPause);
			}
			
		}
		if (!clickFlag) {
			Text = string.Empty;			
		}
	}	
	
	public virtual void OnGUI ()
	{
		// The label is rewritten on every GUI event: it shows the partial Text while typing and
		// TextAll once a click has happened.
		UILabel label =((UILabel)gameObject.GetComponent(typeof(UILabel)));
		label.text = this.Text;	
		if(!clickFlag)	label.text = TextAll;		
	}
	
	public virtual void Main ()
	{
	}
}
