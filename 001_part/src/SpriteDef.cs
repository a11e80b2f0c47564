using UnityEngine;

/// <summary>
/// sprite definition holds the spritesheet texture and its atlas
/// </summary>
/// 
[System.Serializable]
public class  SpriteDef{
	
	/// <summary>
	/// The texture of the spritesheet.
	/// </summary>
	public Texture texture;
	
	/// <summary>
	/// The atlas
	/// </summary>
	public exAtlas atlas;
}
