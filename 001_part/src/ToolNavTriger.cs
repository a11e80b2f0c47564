/*
 * Spawns navigation prefabs chosen by Orientation and keeps them in tems, so Desdory can destroy
 * them all and reset the count. IsActive reports whether any were created since the last Desdory.
 */
using UnityEngine;

public class ToolNavTriger : MonoBehaviour {
	
	public GameObject[] GaemNavs;
	public bool IsActive;
	public static ToolNavTriger instance;
	private GameObject[] tems = new GameObject[4];
	private int count;
	
	public void Start()
	{
		instance = this;
		for(int i = 0 ; i < tems.Length ; i++)
			tems[i] = null;
	}
	
	public void Create(Orientation dir,Vector3 pos)
	{
		// The Orientation value indexes GaemNavs, so the prefab order must follow the enum. tems
		// has four slots.
		tems[count++] = (GameObject)Instantiate(GaemNavs[(int)dir],pos,Quaternion.identity);
		
		// Depth is forced to -30 whatever pos gave.
		tems[count-1].gameObject.transform.position =
			new Vector3(
			tems[count-1].gameObject.transform.position.x,
			tems[count-1].gameObject.transform.position.y,
			-30
			);
		
		if(!IsActive)
			IsActive = true;
	}
	
	public void Desdory()
	{
		for(int i = 0 ; i < count ;i++)
		{
			DestroyImmediate(tems[i]);	
			tems[i] = null;
		}
		count = 0;
		IsActive = false;
	}
}
