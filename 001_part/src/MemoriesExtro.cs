using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class MemoriesExtro : MonoBehaviour
{
	private GameObject PuzzleScreen;			//--Reference puzzle screen
	private GameObject Gui;						//--Reference GUI
	private GameObject move;					//--Reference Movie
	[NonSerialized]
	public static bool GameEnd=false;			//--Game ends state
	private GameObject adventuremusic;			//--Music state
	public virtual void OnEnable()
	{

		Gui=GameObject.Find("GUI");
		PuzzleScreen=GameObject.Find("Puzzle-screen");
		Gui.SetActive(false);
		int z=1000;
		Vector3 PuzzlePos=PuzzleScreen.transform.position;
		PuzzlePos.z=z;
		PuzzleScreen.transform.position=PuzzlePos;
		if(GUIManager.main.HotMusic)
		{
			GUIManager.main.HotMusic.SetActive(true);
		}
		if(GUIManager.main.AdventureMusic)
		{
			GUIManager.main.AdventureMusic.SetActive(false);
		}
		#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass playVideo = new AndroidJavaClass("com.kt.memories.PlayVideo");
		playVideo.CallStatic("playGameOverVideo", currentActivity);
		#endif
		StartCoroutine(MovieEnd());
	}
	
	public virtual void Start ()
	{
	
	}
	
	public virtual IEnumerator MovieEnd()
	{
		yield return new WaitForSeconds(26);
		move=GameObject.Find("Movie");
		move.SetActive(false);
		GUIManager.main.HotMusic.SetActive(false);
		GUIManager.main.AdventureMusic.SetActive(true);
		Resources.UnloadUnusedAssets();
		if(!Save.data.profiles[Save.data.currentProfile].gameCompleted)
		{
			//--Push Flurry completegame
			Dictionary<string, string> parameters =  new Dictionary<string, string> ();
			parameters.Add("Profile", Save.data.currentProfile.ToString ());
			#if UNITY_ANDROID && !UNITY_EDITOR
			MFlurryAnd.GetInstance().logEventWithParameters("Complete the game", parameters, false);
			#endif
			Save.data.profiles[Save.data.currentProfile].gameCompleted=true;
		}
		Application.LoadLevel("Credits");
		
	}
	
	public virtual void Main()
	{
	
	}
}
