/*
 * Shows or hides this button's object through display and hide, with the highlight switched off on
 * display.
 */
using UnityEngine;

[System.Serializable]
public class ReturnOrExitButtonHandler : MonoBehaviour
{
	public UISprite highlight;
	public UISprite exit;
	public UILabel text;
	
	public ReturnOrExitButtonHandler()
	{
		
	}
	
	// Use this for initialization
	public void Start ()
	{
	
	}
	
	public void display()
	{
		gameObject.SetActive(true);
		highlight.gameObject.SetActive(false);
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Checked every frame, so a display call made during the puzzle screen is undone on the
		// next update.
		if(ScreenManager.currentScreenID == ScreenID.Puzzle)
		{
			gameObject.SetActive(false);
		}
	}
}
