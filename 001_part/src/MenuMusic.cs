/*
 * Keeps the first menu music object across scene loads and destroys later copies. Clicks clears
 * menuecreated when gameplay starts.
 */
using UnityEngine;

[System.Serializable]
public class MenuMusic : MonoBehaviour {
	
	
	public static bool menuecreated = false;
	
	public MenuMusic()
		{
		}
	static MenuMusic()
		{
		}
	
	
	
	public virtual void Awake () 
		{
		
		if (!menuecreated)
			{
				DontDestroyOnLoad(this.gameObject);
				menuecreated = true;
			}
		else
			{
				Destroy(this.gameObject);
			}
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	
	}
}
