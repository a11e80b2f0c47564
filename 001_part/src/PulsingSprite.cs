/*
 * Every IntervalTime seconds, picks a random index 0–7 into CurIndex without repeats until all
 * eight are used, then refills the list. Timing pauses while the girl exists and loading is not
 * over.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PulsingSprite : MonoBehaviour {
	
	public float  IntervalTime;
	int CurIndex;
	float LastTimeTicker;
	List<int> IndexList;
	
	public static PulsingSprite ins;
	
	public PulsingSprite()
	{
		IndexList = new List<int>();
	}
	
	public virtual void Start () {
		ins = this;
		Init();
		LastTimeTicker = Time.time;
		Next();
	}
	
	public virtual void Init()
	{
		for(int i=0;i<8;i++)
		{
			IndexList.Add(i);
		}
	}
	
	public virtual void Next()
	{
		if(IndexList.Count == 0)
		Init();
		
		int num = Random.Range(0,IndexList.Count);
		
		CurIndex = IndexList[num];
		
		// Values in the list are unique, so removing by value draws each index once per cycle.
		IndexList.Remove(CurIndex);
	}
	
	// Update is called once per frame
      public virtual void Update () {
		if(Girl.existGirl && !LoadingScreen.loadingOver)
		return;
	
		
		if(Time.time - LastTimeTicker >=IntervalTime)
		{
			Next();
			LastTimeTicker = Time.time;
		}
	}
}
