/*
 * Shifts its object 3 units left along world x, once, in Start. Update and Main do nothing.
 */
using UnityEngine;
[System.Serializable]

public class Position : MonoBehaviour
{

	public virtual void Start ()
	{
		float tmpPosition = transform.position.x - 3;
		transform.position = new Vector3 (tmpPosition, 
			transform.position.y, 
			transform.position.z);
 

	}

	public virtual void Update ()
	{
 
	}
	
	public virtual void Main ()
	{
	}
}
