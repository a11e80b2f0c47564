/*
 * Sets audio volumes every frame. On the Option scene, voices and music follow the live slider
 * values in option's static fields. Elsewhere they use the saved volumes, muted during loading or
 * while a movie plays.
 */
using UnityEngine;


public class music : MonoBehaviour {
	public AudioSource[] voice;
	public AudioSource bn;
	
	public virtual void Awake () {
	}
	
	// Use this for initialization
	public virtual void Start () {
		if(Save.data.isMusicON && bn)bn.audio.Play();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Application.loadedLevelName == "Option"){
			foreach (AudioSource _v in voice)
			{
				if(_v) _v.volume = option.Audio_sound;
			}
			if(bn != null) bn.volume = option.Audio_misic;
		}else{
			foreach (AudioSource _v in voice)
			{
				if(_v) _v.volume = LoadingScreen.loadingOver && !MainGate.moviePlay ? Save.data.SoundsValue: 0.0f;
			}
			if(bn != null) {
				// Background music on objects with these three names always plays at the saved
				// volume; any other music is muted while loading or during a movie.
				if(bn.gameObject.name == "MusicAdventure" || bn.gameObject.name == "MusicHot_Hoc" || bn.gameObject.name == "MenuMusic(Clone)") bn.volume = Save.data.MusicValue; else bn.volume = LoadingScreen.loadingOver && !MainGate.moviePlay ? Save.data.MusicValue: 0.0f;
			}
		}
	}
	
}
