using UnityEngine;

/// <summary>
/// this class keeps a single background music object alive across scene loads
/// </summary>
[System.Serializable]
public class BackgroundMusic : MonoBehaviour {

	public static bool created = false;


	public BackgroundMusic()
		{
		}
	static BackgroundMusic()
		{
		}
	
	
	public virtual void Awake () {
		// The first instance survives scene loads; any later copy, e.g. from reloading the scene,
		// destroys itself.
		if (!created)
			{
				DontDestroyOnLoad(this.gameObject);
				created = true;
			}
		else
			{
				Destroy(this.gameObject);
			}
	}

	public virtual void Start () {
		if(Save.data.areSoundsON)
		this.audio.Play();
	}
	
	public virtual void Update () {
	
	}
}
