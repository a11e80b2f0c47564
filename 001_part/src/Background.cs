/*
 * Attachable component whose Start, Update, OnClick and Main hooks are all empty.
 */
using UnityEngine;

[System.Serializable]
public class Background : MonoBehaviour 
{
	public virtual void Start () 
	{
	}

	public virtual void Update () 
	{	
	}
	
	public virtual void OnClick () 
	{
	}

	public virtual void Main () 
	{
	}
}
