using System;
using UnityEngine;

[Serializable]
public class InGameBorder : MonoBehaviour
{
	public InGameBorder()
	{
	}

	public new void Awake()
	{
		// Aspect test scaled to 768 high: a width of 1024 or less (4:3 or narrower) drops the
		// border.
		if (Screen.width * 768 / Screen.height <= 1024)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public new void Start()
	{
	}

	public new void Update()
	{
	}

	public new void Main()
	{
	}
}
