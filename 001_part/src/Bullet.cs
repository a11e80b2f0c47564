/*
 * Component that resets the shared TelravelText.clickFlag to false when clicked; its remaining
 * hooks do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour 
{
	public virtual void Start () 
	{
	}

	public virtual void Update () 
	{	
	}
	
	public virtual void OnClick () 
	{
		// Clicking the bullet clears TelravelText.clickFlag.
		TelravelText.clickFlag = false;
	}

	public virtual void Main () 
	{
	}
}
