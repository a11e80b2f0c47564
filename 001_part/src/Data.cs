/// <summary>
/// Serializable store of player settings, audio levels and progress flags; the constructor starts
/// both volumes at 0.3 and leaves every other field at its default.
/// </summary>
[System.Serializable]
public class Data
{
	public int currentProfile; // number current profile
	public string lan;
	public int indexWindowed;
	public int resolution;
	public Data(){
		SoundsValue = 0.3f;
		MusicValue = 0.3f;
	}
	public bool isMusicON;
	public bool areSoundsON;
	public float SoundsValue;
	public float MusicValue;
	public bool areEffectsON;
	public int Maxscore;
	public bool[] Products;
	public sProfile[] profiles;
	public bool[] Achivements;
	public bool[] AchivementsPosted;
	public int UseTime;
	public int playCount;
	public bool swimmingPool;
}
