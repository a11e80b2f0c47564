/*
 * Deactivates its own game object as soon as it wakes.
 */
using UnityEngine;

[System.Serializable]
public class OpenGameCenter : MonoBehaviour
{
	public OpenGameCenter()
	{
	}

	public void Awake()
	{
		gameObject.SetActive(false);
	}

	public void OnClick()
	{
		
	}
}
