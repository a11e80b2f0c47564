/*
 * Runs the option screen's buttons. A click on the back or credits button swaps in a pressed
 * sprite and starts a timer, and Update, once 0.1 s has passed, restores the sprite and loads the
 * target scene. Leaving for the main menu, by button or Escape, first saves the volumes held in
 * option's static fields.
 */
using UnityEngine;

public class OptionOnclick : MonoBehaviour {
	private float time = 0.0F;
	private bool click = false;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	public virtual void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			Save.SetAudioValue(option.Audio_sound,option.Audio_misic);
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MainMenu");
		}else if(click){
			// Keeps the pressed sprite on screen for at least 0.1 s after the click before
			// anything happens.
			if((Time.time - time) < 0.1f) return;
			click = false;
			((UISprite)gameObject.GetComponent(typeof(UISprite))).spriteName = "Bouton_Retour";
			switch (gameObject.name)
			{
				case "BackButton":
				Save.SetAudioValue(option.Audio_sound,option.Audio_misic);
				Resources.UnloadUnusedAssets();
					Application.LoadLevel("MainMenu");
					break;	
				case "CreditsButton":
					Resources.UnloadUnusedAssets();
					Application.LoadLevel("Credits");
					break;	
				default:
					break;	
			}
		}
	}
	
	public virtual void OnClick (){
		switch (gameObject.name)
			{
				case "Language":
					ChangeLanguage(Input.mousePosition);
					break;
				case "BackButton":
				case "CreditsButton":
					click = true;
					time = Time.time;
					((UISprite)gameObject.GetComponent(typeof(UISprite))).spriteName = "Bouton_Retour_A";
					break;
				default:
					break;
			}
	}
	
	public virtual void ChangeLanguage(Vector3 position){
		// Relies on option.main, which option.Start sets.
		if(!Camera.main) return;
		// Left of -63 in world space steps back, right of 63 steps forward, and in between the
		// sign of x decides; for example, x = 30 steps forward.
		Vector3 pos = Camera.main.ScreenToWorldPoint (position);
            if(pos.x <-63){
                option.main.ChangeLanguage(false);
            }else if(pos.x >-63 && pos.x <63){
                option.main.ChangeLanguage(pos.x > 0);
            }else if(pos.x >63){
                option.main.ChangeLanguage(true);
            }
	}
}
