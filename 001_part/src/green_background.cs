using UnityEngine;

[System.Serializable]
/// <summary>
/// Fades the green background out over 60 frames and hides it
/// </summary>
public class green_background : MonoBehaviour {

	int live_time;
	float color_a;
	public virtual void Start () {
	
	live_time = 0;
	color_a = gameObject.GetComponent<UISprite>().color.a;
	
	}
	
	public virtual void Update () {
	live_time++;
	
	Color color = gameObject.GetComponent<UISprite>().color;
	// Each frame removes one sixtieth of the starting alpha, e.g. 1.0 drops by about 0.0167 per
	// frame.
	color.a = gameObject.GetComponent<UISprite>().color.a-color_a/60;
	gameObject.GetComponent<UISprite>().color = color;
		
	
	// Once more than 60 frames have passed, or at once when the girl prefab appears, the object
	// hides and its starting alpha is put back for the next activation.
	if(live_time> 60 || GameObject.Find("girlPrefab(Clone)"))
	{
		live_time = 0;
		gameObject.SetActive(false);
		Color restored = gameObject.GetComponent<UISprite>().color;
		restored.a = color_a;
		gameObject.GetComponent<UISprite>().color = restored;
	}
	}
}
