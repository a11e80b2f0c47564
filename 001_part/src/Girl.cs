/*
 * Spawns the guide prefab at most once per screen for each save profile. Start records the current
 * screen's name. Every frame, once loading is over and no MainGate movie plays, Update compares
 * that name with a fixed list. For a matching screen whose per-profile GirlDisplayOrNot flag is
 * still false, it instantiates girlPrefab, sets the flag and raises the static existGirl, which
 * ActiveGirl clears when the figure leaves. With sounds on, it also plays a voice clip when a
 * Simone figure shows up in the scene.
 */
using UnityEngine;

/// 
/// The Girl spawns the girl prefab once on each screen
///

[System.Serializable]
public class Girl : MonoBehaviour 
{
	/// <summary>
	/// Cloned for every screen in the list, always at (0,0,-4) with no rotation.
	/// </summary>
	public GameObject girlPrefab;
	[System.NonSerialized]
	public static GameMode isSimoneCome;
	/// <summary>
	/// True from Start until a voice clip plays; while sounds are off it stays true and the lookups
	/// keep running every frame.
	/// </summary>
	public bool initFlag;
	/// <summary>
	/// Captured once in Start, so the spawn checks use the screen that was active when this
	/// component started, not a later one.
	/// </summary>
	string screenName;

	public AudioClip simoneOneSound;
	public AudioClip simoneTwoSound;
    [System.NonSerialized]
    public static bool mailGateFlag = true;
    [System.NonSerialized]
    public static bool existGirl =false;
	
	/// <summary>
	/// Runs before the first Update, so screenName is set before any spawn check.
	/// </summary>
	public virtual void Start () 
	{
		initFlag = true;
		// An enum's ToString gives its member name, e.g. ScreenID.Pond becomes "Pond"; the
		// case-sensitive string tests in Update depend on these names matching exactly.
		screenName = ScreenManager.currentScreenID.ToString();
	}

	public virtual void Update () 
	{	

		// The two lookups are independent: if both figures are found in one frame, both clips play
		// before initFlag is cleared.
		if(initFlag){
		// Find only sees active objects, so this matches whichever figure is currently enabled in
		// the scene.
		if(GameObject.Find("Simone_1") && Save.data.areSoundsON){
			audio.PlayOneShot(simoneOneSound);
			initFlag = false;	
		}
		if(GameObject.Find("Simone_2") && Save.data.areSoundsON){
			audio.PlayOneShot(simoneTwoSound);
			initFlag = false;	
		}
		}
			
		//--------------------------------------------------------------------------------
		if(LoadingScreen.loadingOver && !MainGate.moviePlay)
		{
			// Setting the flag in the same frame as Instantiate makes this test fail on the next
			// frame, so only one clone appears. The screen also counts as shown even if the player
			// leaves before the figure exits. MainGate maps to random 8 in ActiveGirl.Telravel,
			// giving Simone_2.
			if(!Save.data.profiles[Save.data.currentProfile].MainGate_GirlDisplayOrNot && screenName == "MainGate")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				// The flag lives in the profile object, so another profile still sees the figure
				// on this screen.
				Save.data.profiles[Save.data.currentProfile].MainGate_GirlDisplayOrNot = true;
				existGirl = true;
			}
			// On MainMap, ActiveGirl.Start also hides MainMap_Others while the figure is shown.
			if(!Save.data.profiles[Save.data.currentProfile].MainMap_GirlDisplayOrNot && screenName == "MainMap" )
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].MainMap_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// Attic is not listed in ActiveGirl.Telravel, so the figure here depends on the random
			// value left by an earlier visit.
			if(!Save.data.profiles[Save.data.currentProfile].Attic_GirlDisplayOrNot && screenName == "Attic")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Attic_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Boothstand_GirlDisplayOrNot && screenName == "Boothstand")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Boothstand_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Cellar_GirlDisplayOrNot && screenName == "Cellar")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Cellar_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Dresser_GirlDisplayOrNot && screenName == "Dresser")
			{
                Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Dresser_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].ElectricMeter_GirlDisplayOrNot && screenName == "ElectricMeter")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].ElectricMeter_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Flowers_GirlDisplayOrNot && screenName == "Flowers")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Flowers_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// Garden maps to random 4 in ActiveGirl.Telravel, so Simone_1 appears and
			// simoneOneSound plays.
			if(!Save.data.profiles[Save.data.currentProfile].Garden_GirlDisplayOrNot && screenName == "Garden")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Garden_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// GardeningHouse maps to 8, so Simone_2 appears and simoneTwoSound plays.
			if(!Save.data.profiles[Save.data.currentProfile].GardeningHouse_GirlDisplayOrNot && screenName == "GardeningHouse")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].GardeningHouse_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].GlassRoof_GirlDisplayOrNot && screenName == "GlassRoof")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].GlassRoof_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// GreenHouse and GlassRoof both map to 8 in Telravel, so Simone_2 appears on each.
			if(!Save.data.profiles[Save.data.currentProfile].GreenHouse_GirlDisplayOrNot && screenName == "GreenHouse")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].GreenHouse_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].InsideHut_GirlDisplayOrNot && screenName == "InsideHut")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].InsideHut_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			
			// From Kidroom through Mainroom, none of the names is in ActiveGirl.Telravel, so each
			// reuses whatever random the previous figure set.
			if(!Save.data.profiles[Save.data.currentProfile].Kidroom_GirlDisplayOrNot && screenName == "Kidroom")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Kidroom_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Kitchen_GirlDisplayOrNot && screenName == "Kitchen")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Kitchen_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Library_GirlDisplayOrNot && screenName == "Library")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Library_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// Each literal occurs in exactly one block and screenName equals one string at a time,
			// so at most one clone is made per frame.
			if(!Save.data.profiles[Save.data.currentProfile].Livingroom_GirlDisplayOrNot && screenName == "Livingroom")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Livingroom_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Mainroom_GirlDisplayOrNot && screenName == "Mainroom")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Mainroom_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Patio_GirlDisplayOrNot && screenName == "Patio")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Patio_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// Pavilion maps to 8 in Telravel, giving Simone_2.
			if(!Save.data.profiles[Save.data.currentProfile].Pavilion_GirlDisplayOrNot && screenName == "Pavilion")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Pavilion_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Playground_GirlDisplayOrNot && screenName == "Playground")
			{ 
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Playground_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// Pond maps to 8 (Simone_2); Playground above and Well below map to 4 (Simone_1).
			if(!Save.data.profiles[Save.data.currentProfile].Pond_GirlDisplayOrNot && screenName == "Pond")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Pond_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Sandbox_GirlDisplayOrNot && screenName == "Sandbox")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Sandbox_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Sink_GirlDisplayOrNot && screenName == "Sink")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Sink_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Stairs_GirlDisplayOrNot && screenName == "Stairs")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Stairs_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Statue_GirlDisplayOrNot && screenName == "Statue")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Statue_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].SwimmingPool_GirlDisplayOrNot && screenName == "SwimmingPool")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].SwimmingPool_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Swing_GirlDisplayOrNot && screenName == "Swing")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Swing_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// As in every block, the profile is looked up through Save.data.currentProfile on each
			// frame, so switching profile changes which flags are tested.
			if(!Save.data.profiles[Save.data.currentProfile].Table_GirlDisplayOrNot && screenName == "Table")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Table_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Trapdoor_GirlDisplayOrNot && screenName == "Trapdoor")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Trapdoor_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			// Here the guide also needs isLightUp to be true.
			if(!Save.data.profiles[Save.data.currentProfile].Vestibule_GirlDisplayOrNot && screenName == "Vestibule" && Save.data.profiles[Save.data.currentProfile].isLightUp)
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Vestibule_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Wardrobe_GirlDisplayOrNot && screenName == "Wardrobe")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Wardrobe_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			
			// Watering, like Wardrobe and Workbench, has no Telravel entry.
			if(!Save.data.profiles[Save.data.currentProfile].Watering_GirlDisplayOrNot && screenName == "Watering")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Watering_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Well_GirlDisplayOrNot && screenName == "Well")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Well_GirlDisplayOrNot = true ;
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Wheelbarrow_GirlDisplayOrNot && screenName == "Wheelbarrow")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Wheelbarrow_GirlDisplayOrNot = true ;	
				existGirl = true;
			}
			if(!Save.data.profiles[Save.data.currentProfile].Workbench_GirlDisplayOrNot && screenName == "Workbench")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Workbench_GirlDisplayOrNot = true ;	
				existGirl = true;
			}
			// Like Attic, Bottom has no Telravel entry and reuses the last random value.
			if(!Save.data.profiles[Save.data.currentProfile].Bottom_GirlDisplayOrNot && screenName == "Bottom")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Bottom_GirlDisplayOrNot = true ;	
				existGirl = true;
			}
			// Last check: a screen whose name matches none of these literals never gets the
			// figure.
			if(!Save.data.profiles[Save.data.currentProfile].Entrance_GirlDisplayOrNot && screenName == "Entrance")
			{
				Instantiate(girlPrefab,new Vector3(0,0,-4),Quaternion.identity);
				Save.data.profiles[Save.data.currentProfile].Entrance_GirlDisplayOrNot = true ;
				existGirl = true;
			}
		}
	}
	
	/// <summary>
	/// Empty; nothing in this class calls it.
	/// </summary>
	public virtual void Main () 
	{
	}
}
