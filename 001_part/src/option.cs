/*
 * Drives the options screen. Start loads the saved volumes into the sliders and static fields, and
 * Update copies the sliders back every frame for other classes to read. ChangeLanguage cycles
 * through five language codes, saves the choice and, 0.1 s later, Init reloads the localization
 * database and relabels the screen.
 */
using UnityEngine;


public class option : MonoBehaviour {
	public LocalizationDBLoader lDB;
	
	public UILabel sons;
	public UILabel bo;
	public UILabel back;
	public UILabel language;
	public UILabel mus;
	public UILabel credits;
	public UISlider Sprite_son;
	public UISlider Sprite_mus;
	public UISprite SpriteLan;
	
	private bool ChangeSprite = false;
	private float time = 0.0F;
	
	public static float Audio_sound;
	public static float Audio_misic;
	
	private int language_num = 0;
	
	private string[] str_language = new string[]{"fr","en","de","es","it"};
	
	/// <summary>
	/// Set in Start; OptionOnclick calls ChangeLanguage through it.
	/// </summary>
	public static option main;
	
	
	public virtual void Init () {
		LocCtrl.i.LoadDB();
		// The index of the language in use; an unknown value keeps the current index, which starts at 0.
		for(int i = 0;i < str_language.Length;i ++)if(Save.data.lan == str_language[i])language_num = i; 
		// Language labels are stored at consecutive message ids; for example, "de" at index 2
		// reads message 31.
		language.text = lDB.db.GetMessage(29 + language_num);
		bo.text = lDB.db.GetMessage(4);
		sons.text = lDB.db.GetMessage(11);
		mus.text = lDB.db.GetMessage(12);
		back.text = lDB.db.GetMessage(15);
		credits.text = lDB.db.GetMessage(27);
	}
	
	// Use this for initialization
	public virtual void Start () {
		// The slider values are set before Init, and Update reads them back into the statics every
		// frame.
		main = this;
		Audio_sound = Save.data.SoundsValue;
		Audio_misic = Save.data.MusicValue;
		 Sprite_mus.sliderValue = Audio_misic;
		 Sprite_son.sliderValue = Audio_sound;
		Init();
	}
	
	public virtual void ChangeLanguage(bool and){
		if(and){
			language_num += 1;
			// Wraps around: forward from 4 ("it") gives 0 ("fr"), and backward from 0 gives 4.
			if(language_num > str_language.Length -1) language_num = 0;
		}else{
			language_num -= 1;
			if(language_num < 0) language_num = str_language.Length -1;
		}
		Save.data.lan = str_language[language_num];
		// Also written to PlayerPrefs under "lan".
		PlayerPrefs.SetString("lan",Save.data.lan);
		SpriteLan.spriteName = and?"Bouton_Fleches_D":"Bouton_Fleches_G";
		ChangeSprite = true;
		time = Time.time;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		Audio_misic = Sprite_mus.sliderValue;
		Audio_sound = Sprite_son.sliderValue;
		if(ChangeSprite){
			// Returns early only after the sliders are copied, so volumes stay live during the 0.1
			// s arrow flash.
			if((Time.time - time) < 0.1f) return;
			ChangeSprite = false;
			SpriteLan.spriteName = "Bouton_Fleches";
			// Relabels the screen in the newly chosen language once the flash ends.
			Init();
		}
	}
	
	public virtual void OnApplicationQuit () {
		// Saves the data and ends the timed "Time played" event when the application quits.
		Save.SaveData();
		MFlurryAnd.GetInstance().endTimedEvent("Time played");
	}
}
