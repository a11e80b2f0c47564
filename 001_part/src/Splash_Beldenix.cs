/*
 * Plays a splash sequence: each texture is shown for 2.5 s, with its tint alpha rising from 0.
 * After the last texture it either starts the OBB download and hides itself (Google Play builds)
 * or loads MainMenu.
 */
using UnityEngine;
using System.IO;

public class Splash_Beldenix : MonoBehaviour {
	

	
	public Texture2D[] texture;
	
	private int index;
	private float AlphaValue;
	
	private float speed;
	
	public DownloadObbExample downloadObb;
	
	
	// Use this for initialization
	public void Start () {
		MFlurryAnd.GetInstance().logEvent("Time played",true);
		Application.targetFrameRate=60;
		index = 0;
		// AlphaValue is still 0 here, so speed is 0.4 per second and a texture reaches full alpha
		// in 2.5 s.
		speed = (1-AlphaValue)/2.5f;
		
		string fullPath = Path.Combine(Path.Combine(Application.streamingAssetsPath, "Resources"), "splash.png");

		renderer.material.mainTexture = texture[index]; 
			renderer.material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,AlphaValue));
	}
	
	// Update is called once per frame
	public void Update () {
		// Texture i is replaced at 2.5×(i+1) s of fixed time. With three textures, the switches
		// happen at 2.5 s and 5 s and the sequence ends at 7.5 s.
		if((Time.fixedTime / 2.5f) >= index+1)
		{
			index++;
			if(index > texture.Length-1)
			{
				if(Config.IsUseGooglePlayer)
				{
					downloadObb.myWork();
					Camera.main.backgroundColor = new Color(0.5f,0.5f,0.5f,1);
					this.gameObject.SetActive(false);
				}
				else
					Application.LoadLevel("MainMenu");
				return;
			}
			
			renderer.material.mainTexture = texture[index];
			
			AlphaValue = 0;
			 renderer.material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,AlphaValue));
		}
		
		if(AlphaValue <= 1)
		{
			
			AlphaValue += speed*Time.deltaTime;
			renderer.material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,AlphaValue));
		}
	}
}
