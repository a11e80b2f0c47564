/*
 * Keeps the game's settings and up to six player profiles in one static Data object and persists
 * it as XML, either in PlayerPrefs under "Game Data" or in a file when ExternalXMLFile is set.
 * Awake builds an empty Data and calls LoadData, which fills defaults through CreateData on the
 * first run (tracked by the "FirstRun" key) and otherwise deserializes the stored XML. The profile
 * and setting methods change the shared data and then call SaveData, which rewrites the whole
 * object each time. The sProfile, sScreen, sTools and sFragments classes are plain public-field
 * containers so that XmlSerializer can write them.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;


[Serializable()]
public class sProfile {
  /// <summary>
  /// One flag per navigation tip; CreateProfile clears all 38 entries, indices 0 to 37.
  /// </summary>
  public bool[] NavigationTip = new bool[38];

  public string name;
  public int score;
  public ScreenID currentScreen;
  public bool isTutorialON;
  public ScreenID previousScreen;
  public ScreenID tempScreen;
  public bool beginGame;
  public string[] inventory;
  public sScreen[] screens;
  public sTools tools;
  public sFragments fragments;
  public bool isLightUp;
  public int fragmentNum;

  //--Journal pages
  public string[] pageGeName = new string[16];
  /// <summary>
  /// Parallel to pageGeName by index; CreateProfile sets all 16 to false and fills pageGeName with
  /// the matching names.
  /// </summary>
  public bool[] pageStatus = new bool[16];
  public int getPageNum;

  //--Observation Tool
  public bool[] plumeNum = new bool[2]; //0, left; 1, right.
  public int getPlumeNum;

  //--Puzzle trigger
  public bool isUsePlumeau;
  public bool isUseTournevis;
  public bool isOpenDrawer;
  public bool isUsePetite;
  public bool isTournevisFindPage;//the first page is found 
  public bool isFindPageTwo;//the second page is found
  public bool isOpendoor;
  public bool isOpenPorte;
  public bool isUseClede_La;
  public bool isUseMarteau;
  public bool isFindPage;//the third page is found
  public bool isTrappeUnLock;
  public bool isTrappeOpen;
  public bool isCut;
  public bool isPasserelle;//player come back, lighting is open.

  public bool isUseBalai;
  public bool isUseSecateur;
  public bool isBreakVase;

  public bool isGetFragment;
  public bool isGetFragment8;

  public bool isUseCorde;
  public bool isUseSeau;
  public bool isCutCorde;
  public bool isCutRoseaux;
  public bool isActiveFragment;

  public bool isPlumeDroite;
  public bool isPlumeGauche;

  public bool isGoPuzzle;

  /// <summary>
  /// These three arrays are parallel by index and sized 8; CreateProfile sets each entry to false,
  /// true and -1 respectively.
  /// </summary>
  public bool[] openTuto = new bool[8];
  public bool[] isBigTuto = new bool[8];
  public int[] tutoIndex = new int[8];

  public bool MainGate_GirlDisplayOrNot;
  public bool MainMap_GirlDisplayOrNot;
  public bool Attic_GirlDisplayOrNot;
  public bool Boothstand_GirlDisplayOrNot;
  public bool Cellar_GirlDisplayOrNot;
  public bool Dresser_GirlDisplayOrNot;
  public bool ElectricMeter_GirlDisplayOrNot;
  public bool Flowers_GirlDisplayOrNot;
  public bool Garden_GirlDisplayOrNot;
  public bool GardeningHouse_GirlDisplayOrNot;
  public bool GlassRoof_GirlDisplayOrNot;
  public bool GreenHouse_GirlDisplayOrNot;
  public bool InsideHut_GirlDisplayOrNot;
  public bool Kidroom_GirlDisplayOrNot;
  public bool Kitchen_GirlDisplayOrNot;
  public bool Library_GirlDisplayOrNot;
  public bool Livingroom_GirlDisplayOrNot;
  public bool Mainroom_GirlDisplayOrNot;
  public bool Patio_GirlDisplayOrNot;
  public bool Pavilion_GirlDisplayOrNot;
  public bool Playground_GirlDisplayOrNot;
  public bool Pond_GirlDisplayOrNot;
  public bool Sandbox_GirlDisplayOrNot;
  public bool Sink_GirlDisplayOrNot;
  public bool Stairs_GirlDisplayOrNot;
  public bool Statue_GirlDisplayOrNot;
  public bool SwimmingPool_GirlDisplayOrNot;
  public bool Swing_GirlDisplayOrNot;
  public bool Table_GirlDisplayOrNot;
  public bool Trapdoor_GirlDisplayOrNot;
  public bool Vestibule_GirlDisplayOrNot;
  public bool Wardrobe_GirlDisplayOrNot;
  public bool Watering_GirlDisplayOrNot;
  public bool Well_GirlDisplayOrNot;
  public bool Wheelbarrow_GirlDisplayOrNot;
  public bool Workbench_GirlDisplayOrNot;

  public bool Bottom_GirlDisplayOrNot;
  public bool Entrance_GirlDisplayOrNot;

  public bool gameCompleted;
}

/// <summary>
/// Per-screen progress, held in string arrays and a counter; CreateProfile creates 40 of these per
/// profile.
/// </summary>
[Serializable()]
public class sScreen {
	public GameMode gameMode;
	public string[] hoState;
	public string[] hotState;
	public string[] othersState;
	public int completeCount;
	    
};

[Serializable()]
public class sTools {
	/// <summary>
	/// CreateProfile sizes this to 4 slots, all false.
	/// </summary>
	public bool[] toolsSlots;
};

[Serializable()]
public class sFragments {
	/// <summary>
	/// CreateProfile sizes this to 14 slots, all false.
	/// </summary>
	public bool[] fragmentsSlots;
};


/// <summary>
/// All members used by other code are static, so the state lives in the static data field and not
/// in the component instance.
/// </summary>
[Serializable()]
public class Save : MonoBehaviour {
	/// <summary>
	/// Used as the file path when ExternalXMLFile is true; as a bare name it resolves against the
	/// process working directory.
	/// </summary>
	public static string fileName = "SaveData";
	/// <summary>
	/// False selects PlayerPrefs storage; SelectProfile also forces it back to false.
	/// </summary>
	public static bool ExternalXMLFile=false; 
	/// <summary>
	/// Shared by every static method here; it stays null until Awake runs, so calling them earlier
	/// dereferences null.
	/// </summary>
	public static Data data=null;
	
	// Use this for initialization
	public virtual void Awake () {
		// A fresh object is needed first because CreateData fills the existing data instead of
		// creating one, and ReadData leaves it in place when no stored XML is found.
		data = new Data();	
		LoadData();
	}
	
	public static void CreateData() {
		XmlSerializer writer = null;
		writer = new XmlSerializer(typeof(Data));
		TextWriter textWriter=null;
		StringWriter stringWriter = null;
		if(ExternalXMLFile)
			textWriter = new StreamWriter(fileName);
		else
			stringWriter = new StringWriter();
		int j = 0;
		// -1 means no profile is selected; DeleteProfile uses the same value.
		data.currentProfile = -1;
		data.lan = "en"; 
		// The enum name is compared as text; any language other than the four listed keeps "en",
		// for example Japanese gives "en" and German gives "de".
		string lanTemp = Application.systemLanguage.ToString();
		if(lanTemp == "French")
			data.lan = "fr";
		else if(lanTemp == "German")
			data.lan = "de";
		else if(lanTemp == "Italian")
			data.lan = "it";
		else if(lanTemp == "Spanish")
			data.lan = "es";

		data.indexWindowed = 0;
		data.resolution = 0;
		data.isMusicON = true;
		data.areSoundsON = true;
		data.areEffectsON = true;
		data.Achivements = new bool[9];
		data.AchivementsPosted = new bool[9];
		for(j = 0; j < 9; j++) {
			data.Achivements[j] = false;
			data.AchivementsPosted[j] = false;
		}
		data.Products = new bool[4];
		for(j=0; j<4;j++)
            data.Products[j] = false;
        // Six profile slots, each null meaning an empty slot that CreateProfile may fill.
        data.profiles = new sProfile[6];
        for(j=0; j<data.profiles.Length;j++)
            data.profiles[j] = null;
     	data.playCount = 0;
     	data.swimmingPool = false;
		// Same write logic as SaveData, applied once to the defaults just set.
		if(ExternalXMLFile) {
		writer.Serialize(textWriter, data);
		textWriter.Close();
	}
	else {
		writer.Serialize(stringWriter, data);
		PlayerPrefs.SetString("Game Data", stringWriter.ToString() );
	  }
	}
	
    public static void SetWindowed(int flag) {
    data.indexWindowed=flag;
    SaveData();
}

    /// <summary>
    /// Stores the value as given and saves; it does not compare with the previous Maxscore.
    /// </summary>
    public static void Max(int Score) {
    	data.Maxscore=Score;
    	SaveData();
    }

   /// <summary>
   /// Each on/off flag follows its volume, so a volume of exactly 0 turns it off and any other
   /// value, such as 0.5, turns it on.
   /// </summary>
   public static void  SetAudioValue ( float SoundValues  ,float MusicValues ){
		data.SoundsValue = SoundValues;
        data.MusicValue = MusicValues;
        if(data.SoundsValue != 0) 
            data.areSoundsON = true;
        if(data.SoundsValue == 0)   
            data.areSoundsON = false;
        if(data.MusicValue != 0) 
            data.isMusicON = true;
        if(data.MusicValue == 0)   
            data.isMusicON = false;
		SaveData();
	}
	
    public static void  CreateProfile( int profileIndex , string name){
        
        // An out-of-range index or an occupied slot makes the call do nothing, and nothing is
        // saved.
        if(profileIndex >= 0 && profileIndex < data.profiles.Length)
        if(data.profiles[profileIndex] == null) {
            var profile = new sProfile();
            
            profile.name = name;
            profile.currentScreen = ScreenID.MainGate;
            
			profile.score = 0;
			profile.previousScreen = ScreenID.MainMap;
			profile.tempScreen = ScreenID.MainMap;
			profile.isTutorialON = true;
     		profile.isLightUp = false;
			profile.beginGame = false;
			
			profile.MainGate_GirlDisplayOrNot = false;
    		profile.MainMap_GirlDisplayOrNot = false;
    		profile.Attic_GirlDisplayOrNot = false;
    		profile.Boothstand_GirlDisplayOrNot = false;
    		profile.Cellar_GirlDisplayOrNot = false;
    		profile.Dresser_GirlDisplayOrNot = false;
    		profile.ElectricMeter_GirlDisplayOrNot = false;
    		profile.Flowers_GirlDisplayOrNot = false;
    		profile.Garden_GirlDisplayOrNot = false;
    		profile.GardeningHouse_GirlDisplayOrNot = false;
    		profile.GlassRoof_GirlDisplayOrNot = false;
    		profile.GreenHouse_GirlDisplayOrNot = false;
    		profile.InsideHut_GirlDisplayOrNot = false;
    		profile.Kidroom_GirlDisplayOrNot = false;
    		profile.Kitchen_GirlDisplayOrNot = false;
    		profile.Library_GirlDisplayOrNot = false;
    		profile.Livingroom_GirlDisplayOrNot = false;
    		profile.Mainroom_GirlDisplayOrNot = false;
    		profile.Patio_GirlDisplayOrNot = false;
    		profile.Pavilion_GirlDisplayOrNot = false;
    		profile.Playground_GirlDisplayOrNot = false;
    		profile.Pond_GirlDisplayOrNot = false;
    		profile.Sandbox_GirlDisplayOrNot = false;
    		profile.Sink_GirlDisplayOrNot = false;
    		profile.Stairs_GirlDisplayOrNot = false;
    		profile.Statue_GirlDisplayOrNot = false;
    		profile.SwimmingPool_GirlDisplayOrNot = false;
    		profile.Swing_GirlDisplayOrNot = false;
    		profile.Table_GirlDisplayOrNot = false;
    		profile.Trapdoor_GirlDisplayOrNot = false;
    		profile.Vestibule_GirlDisplayOrNot = false;
    		profile.Wardrobe_GirlDisplayOrNot = false;
    		profile.Watering_GirlDisplayOrNot = false;
    		profile.Well_GirlDisplayOrNot = false;
    		profile.Wheelbarrow_GirlDisplayOrNot = false;
    		profile.Workbench_GirlDisplayOrNot = false;
    		
    		profile.Bottom_GirlDisplayOrNot = false;
    		profile.Entrance_GirlDisplayOrNot = false;
			// Eight tutorial entries, matching the size of the three tutorial arrays.
			for(int i=0;i<8;i++) {
				profile.openTuto[i] = false;
				profile.isBigTuto[i] = true;
				profile.tutoIndex[i] = -1;
			}
		  
		    for (int i=0; i<=37; i++)
		    	profile.NavigationTip[i] = false;
		    profile.fragmentNum = 0;
		    // Sixteen names, one per journal page; the loop below copies them into pageGeName by
		    // the same index.
		    string[] GEname = { "BOOKDIARY_1","ITDIARY_1","GTDIARY_1","VESTDIARY_1","SINKDIARY_1","OKDIARY_1","DRDIARY_1","CSDIARY_1","ISHEDDIARY_1"
		    ,"CAVEDIARY_1","BEDDIARY_1","IGDIARY_1","FPDIARY_1","PONDDIARY_1","WSDIARY_1","NURSEDIARY_1"};
		    for (int i = 0; i <= 15; i++) {
		    	profile.pageStatus[i] = false;
		    	profile.pageGeName[i] = GEname[i];
		    }
		    profile.getPageNum = 0;
		    
		    for (int i = 0; i <= 1; i++)
		    	profile.plumeNum[i] = false;
		    profile.getPlumeNum = 0;//pluem number
          	profile.isUsePlumeau = false;
			profile.isUseTournevis = false;
			profile.isOpenDrawer = false;
			profile.isUsePetite = false;
			profile.isTournevisFindPage = false;
			profile.isFindPageTwo = false;
			profile.isOpendoor = false;
			profile.isOpenPorte = false;
			profile.isUseClede_La = false;
			profile.isUseMarteau = false;
			profile.isFindPage = false;
			profile.isTrappeUnLock = false;
			profile.isTrappeOpen = false;
			profile.isCut = false;
			profile.isPasserelle = false;
			profile.isUseBalai = false;
			profile.isUseSecateur = false;
			profile.isBreakVase = false;
			profile.isGetFragment = false;
			profile.isGetFragment8 = false;
			profile.isUseCorde = false;
			profile.isUseSeau = false;
			profile.isCutCorde = false;
			profile.isCutRoseaux = false;
			profile.isActiveFragment = false;

			profile.isPlumeDroite = false;
			profile.isPlumeGauche = false;
			profile.isGoPuzzle = false;
            
            // An empty array rather than null, so the serializer writes an empty list and readers
            // can take its Length.
            profile.inventory = new string[] {};//no tools yet
            
            var tools = new sTools();
            tools.toolsSlots = new bool[4];
            for (int i = 0; i < tools.toolsSlots.Length; i++)
                tools.toolsSlots[i] = false;
            
            profile.tools = tools;
            var fragments = new sFragments();
            fragments.fragmentsSlots = new bool[14];
            for (int i = 0; i < fragments.fragmentsSlots.Length; i++)
                fragments.fragmentsSlots[i] = false;
            
            profile.fragments = fragments;
            // Every screen entry gets empty arrays and a zero count first; the presets below must
            // come after this loop or it would reset them.
            profile.screens = new sScreen[40];
            for (int i = 0; i < profile.screens.Length; i++) {
                sScreen screen = new sScreen();
                profile.screens[i] = screen;
                profile.screens[i].gameMode = GameMode.None;
                profile.screens[i].hoState = new string[] {};
                profile.screens[i].hotState = new string[] {};
                profile.screens[i].othersState = new string[] {};
                profile.screens[i].completeCount = 0;
            }
            
            // Preset counts for particular screen indices; any index not listed, such as 0 or 1,
            // keeps 0.
            profile.screens[2].completeCount = 2;
            profile.screens[4].completeCount = 2;
            profile.screens[7].completeCount = 2;
            profile.screens[8].completeCount = 2;
            profile.screens[17].completeCount = 3;
            profile.screens[18].completeCount = 2;
            profile.screens[20].completeCount = 2;
            profile.screens[22].completeCount = 4;
            profile.screens[25].completeCount = 3;
            profile.screens[26].completeCount = 2;
            profile.screens[31].completeCount = 2;
			profile.screens[34].completeCount = 2;
			profile.screens[30].completeCount = 2;
			profile.screens[13].completeCount = 1;
        	profile.screens[11].completeCount = 1;
        	profile.screens[29].completeCount = 1;
        	profile.screens[24].completeCount = 1;
        	profile.screens[14].completeCount = 1;
        	profile.screens[5].completeCount = 1;
       	 	profile.screens[32].completeCount = 1;
        	profile.screens[16].completeCount = 1;
        	profile.screens[33].completeCount = 1;
        	profile.screens[36].completeCount = 1;
        	profile.screens[6].completeCount = 1;
       		profile.screens[12].completeCount = 1;
        	profile.screens[10].completeCount = 1;
            profile.gameCompleted = false;
            data.profiles[profileIndex] = profile;
            // SelectProfile makes the new slot current and saves, which is how a new profile gets
            // persisted.
            SelectProfile(profileIndex);
        }
    }

    /// <summary>
    /// Ignores bad indices and empty slots without saving; clearing the current slot also resets
    /// the selection to -1.
    /// </summary>
    public static void  DeleteProfile( int profileIndex ){
    	if(profileIndex < 0 || profileIndex >= data.profiles.Length || data.profiles[profileIndex]==null)
			return ;
		data.profiles[profileIndex] = null;
		if(data.currentProfile == profileIndex)
		data.currentProfile = -1;
		SaveData();
	}

    public static void  SelectProfile( int profileIndex ){
		// Only an in-range, non-empty slot can be selected; otherwise the selection and storage
		// stay as they were.
		if(profileIndex < 0 || profileIndex >= data.profiles.Length || data.profiles[profileIndex]==null)
			return ;
		data.currentProfile = profileIndex; 
		// A slot index below 6 switches storage back to PlayerPrefs before the save.
		if(data.currentProfile < 6)// Internal
		ExternalXMLFile = false;
		SaveData();
	 }
	
	public static void  LoadData() {
		// A missing "FirstRun" key reads as 0, so defaults are written once and the key is set to
		// 1 so later runs read the stored data.
		if (PlayerPrefs.GetInt("FirstRun", 0) == 0) {
			CreateData();
			PlayerPrefs.SetInt("FirstRun", 1);
		} else {
			//if first run is true then file was found!
			ReadData();
		}
	}
	
	public static void  ReadData() {
		if(ExternalXMLFile) {
		XmlSerializer reader = null;
		reader = new XmlSerializer(typeof(Data));
		// FileMode.Open throws if the file does not exist; the finally block still closes the
		// stream when deserializing fails.
		FileStream textReader = new FileStream(fileName, FileMode.Open);
		try { data = reader.Deserialize(textReader) as Data; }
		finally { textReader.Close(); }
		}
		else{
		XmlSerializer reader = null;
		reader = new XmlSerializer(typeof(Data));
		string dataString = PlayerPrefs.GetString("Game Data");
		// An empty or missing PlayerPrefs string leaves the current data untouched instead of
		// deserializing nothing.
		if(!String.IsNullOrEmpty(dataString)) {
			StringReader textReader = new StringReader(dataString);
			data = reader.Deserialize(textReader) as Data;
		  }
		}
	}

	
	/// <summary>
	/// The whole data object is serialized on every call, so each setter's change is written along
	/// with everything else.
	/// </summary>
	public static void  SaveData() {
		XmlSerializer writer = null;
		writer = new XmlSerializer(typeof(Data));
		TextWriter textWriter=null;
		StringWriter stringWriter = null;
		if(ExternalXMLFile)
			textWriter = new StreamWriter(fileName);
		else
			stringWriter = new StringWriter();
		if(ExternalXMLFile) {
		writer.Serialize(textWriter, data);
		textWriter.Close();
		}
		else {
		writer.Serialize(stringWriter, data);
		PlayerPrefs.SetString("Game Data", stringWriter.ToString() );
	    }	
	}

}
