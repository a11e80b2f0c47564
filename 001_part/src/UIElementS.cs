using UnityEngine;

/// <summary>
/// One GUIManager popup: a label and its background, each with its fade tween.
/// </summary>
[System.Serializable]
public class UIElementS
{
	public string eName;
	public GameObject panel;
	public UILabel label;
	public UISprite background;
	public TweenColor lbtc;
	public TweenColor bgtc;
}
