/*
 * When clicked, destroys its own object and raises ActiveGirl.girlExitFlag to start the guide's
 * departure.
 */
using UnityEngine;

[System.Serializable]
public class Exit : MonoBehaviour 
{
	public virtual void Start () 
	{
	}

	public virtual void Update () 
	{	
	}

	public virtual void OnClick () 
	{
		Destroy(gameObject);
		ActiveGirl.girlExitFlag = true;
	}

	public virtual void Main () 
	{
	}
}
