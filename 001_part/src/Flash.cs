using UnityEngine;

/// <summary>
/// Makes a sprite pulse its alpha between 0 and 1 along a sine.
/// </summary>
[System.Serializable]
public class Flash : MonoBehaviour {
	private exSprite sprite;
	private float speed;

	public Flash() {}

	// Use this for initialization
	public virtual void Start () {
		// Random.Range with ints excludes the top value, giving speeds 3.3 to 4.4 so the flashes
		// drift out of sync.
		speed = Random.Range(3,15)/10f + 3 ;
		sprite = GetComponent<exSprite>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
        float alpha = (1 + Mathf.Sin(Time.time*speed))/2;
        
        Color color = sprite.color;
        color.a = alpha;
        sprite.color = color;
	}
}
