using UnityEngine;

[System.Serializable]
public class GameScore : MonoBehaviour 
{
	[System.NonSerialized]
	public static int LastScore;
	public int decreaseScore; //decrease point when in game,activity time moment	
	public int intervalTime; //deduct score by this interval time in hot new action game!
	private float curGameTimeTicker;
	
	public bool pause = false;
	
	public virtual void Start () 
	{
		curGameTimeTicker = Time.time;	
		LastScore = Save.data.profiles[Save.data.currentProfile].score;
	}

	public virtual void Update () 
	{
		if(!ScreenManager.currentScreen)
			return;
		
		if(ScreenManager.currentScreen.gameMode == GameMode.HiddenObjects || ScreenManager.currentScreen.gameMode == GameMode.Hot )
		{
			// Drains decreaseScore every intervalTime seconds; e.g. 5 every 2 s takes 60 points
			// off a 100 score in 24 s.
			if((Time.time - curGameTimeTicker) < intervalTime)
			{
				return;
			}
			
			// Only one deduction per frame, so a long frame loses a single step, not several.
			Save.data.profiles[Save.data.currentProfile].score -= decreaseScore;
		
			//score should not become below 0 and game logic do not ok and hint would not work
			if(Save.data.profiles[Save.data.currentProfile].score < 0)
				Save.data.profiles[Save.data.currentProfile].score = 0;
			
			//reset to initial, wait for next interval
			curGameTimeTicker = Time.time;
			
		}else{
			// Outside timed modes the ticker keeps moving, so time spent there is never charged on
			// return.
			curGameTimeTicker = Time.time;
		}
		
	}
	
	/// <summary>
	/// No upper bound or overflow check; negative values lower the score without the zero clamp
	/// that Update applies.
	/// </summary>
	public static void IncreaseScore(int sccore)
	{
		Save.data.profiles[Save.data.currentProfile].score += sccore;
	}
	
}
