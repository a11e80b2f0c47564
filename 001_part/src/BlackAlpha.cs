/*
 * FadeIn tweens the picture's alpha to 0 over 3 seconds, making it transparent; FadeOut tweens it
 * back to 1.
 */
using UnityEngine;


[System.Serializable]
public class BlackAlpha : MonoBehaviour {
 public GameObject picture;
 public virtual void Start() {
	}
	
 public virtual void Update() {
	}
   public virtual void FadeIn()
	  {
		   TweenAlpha.Begin(picture, 3f, 0);
		    
		  }
   public virtual void FadeOut()
	  {
	    TweenAlpha.Begin(picture, 3f, 1);
		  }
}
