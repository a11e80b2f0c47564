/*
 * Blinks the attached UISprite by flipping its alpha between 0 and 1 every tenth frame after
 * enabling. It deactivates the object six seconds after OnEnable.
 */
using UnityEngine;

[System.Serializable]
public class ClickPunishment : MonoBehaviour {
	
	private bool punishment;
	private UISprite sprite;
	private float time; 
	private float frame;
	
	public virtual void OnEnable () {
		time = Time.time;
		frame = 0;
		sprite =(( gameObject.GetComponent(typeof(UISprite)) as UISprite)as UISprite);
	}
	
	public virtual void Start () {
		
	
		
	}
	
	public virtual void Update () {
		if(frame%10 == 0)
		{
			Color color = sprite.color;
			color.a = sprite.color.a == 0?1:0;
			sprite.color = color;
		}
			if(Time.time - time >= 6)	
			gameObject.SetActive(false);
		
			frame+=1;
	}
}
