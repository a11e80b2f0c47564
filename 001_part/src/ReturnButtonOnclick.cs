/*
 * Return or exit button. After a click passes the input guards, the highlight toggles at frames 0
 * and 10. At frame 20 it loads the saved previous screen when returnOrExit is true, otherwise the
 * main map, and then saves.
 */
using UnityEngine;

[System.Serializable]
public class ReturnButtonOnclick : MonoBehaviour {
	
	public bool	returnOrExit;
	public UISprite highlight;
	int time;
	bool begin;
	
	// Use this for initialization
	public virtual void Start () {
		time = 0;
		begin = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
				
		if(begin)
		{
		if (time == 20)
			{		
			if(returnOrExit)
			{
				Item.hintNavTemp_3 = true;
				ScreenManager.main.loadScreen(Save.data.profiles[Save.data.currentProfile].previousScreen);
			}else{
				Item.hintNavTemp_3 = true;
				ScreenManager.main.loadScreen(ScreenID.MainMap);
			}
			Save.SaveData();
			begin = false;
			time = 0;
			}else
			{
			if(time%10 == 0)
			highlight.gameObject.SetActive(!highlight.gameObject.activeSelf);
			time ++;
			}
		}
	}
	
	//start the highlight blink; the screen is loaded when it ends
	
	public virtual void OnClick()
		{
		// An unfinished screen load, an open overlay, a held item or tool, disabled input or a
		// running blink each rejects the click.
		if (!ScreenManager.currentScreenLoaded || Girl.existGirl || MenuBoutonOnclick.isPop 
			|| HUDTool.ToolInHand|| Item.itemMove || Item.inHand ||TutoBulle.existBulle || !GUIManager.inputActive
			|| begin
			) 
			return;
			
		TouchCameraControl.main.CameraReduction();
		begin = true;
		}
}
