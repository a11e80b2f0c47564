/*
 * Scrolls this object's main texture offset by UVspeed per second, starting from its original
 * offset.
 */
using UnityEngine;

public class ShiftTextureUV : MonoBehaviour {
	public  Vector2 UVspeed;
	Vector2 v2;
        
        void Start () {
        v2 = renderer.material.GetTextureOffset ("_MainTex");
        }
        
    void Update () {
   		
   		v2 += Time.deltaTime*UVspeed;
        renderer.material.SetTextureOffset ("_MainTex", v2);
 
    }
    
}
