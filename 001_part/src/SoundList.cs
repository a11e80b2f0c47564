using UnityEngine;

/// <summary>
/// Sounds of the game shell.
/// </summary>
[System.Serializable]
public class SoundList
{
	public AudioClip itemSound;
}
