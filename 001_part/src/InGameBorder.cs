/*
 * Removes its own game object at startup unless the screen is wider than 4:3.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameBorder : MonoBehaviour
{
	public InGameBorder()
	{
	}

	public void Awake()
	{
		// 1024x768 gives 1024 and is removed; 1280x720 gives 1365 and stays.
		if (Screen.width * 768 / Screen.height <= 1024)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
