/*
 * Builds a static table from text codes (such as PLC_CAVE or TOOL_3) to integer message ids, and
 * turns a code into display text by passing its id to LocCtrl.i.db.GetMessage. Start stores the
 * saved language in PlayerPrefs, calls LocCtrl.i.LoadDB and then fills the table, so
 * NameCodetoText resolves codes only after some Loca instance has run Start. Many ids come in
 * consecutive blocks, either arrays numbered from a base or prefixes expanded with numeric
 * suffixes, while one-off codes are added singly. Looking up two message codes also updates the
 * current profile's save data, its achievements and analytics events.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
[System.Serializable]
public class Loca : MonoBehaviour
{
	/// <summary>
	/// Shared by every Loca instance and by the static NameCodetoText, and empty until Start runs;
	/// different codes can share an id, as EMPTY and INVENTORY_FRAG both give 77.
	/// </summary>
	public static Dictionary<string, int> locaDictionary = new Dictionary<string, int>();
	public static int pageNum = 1;
	public static int fragNum = 1;
	/// <summary>
	/// Unguarded Add calls throw ArgumentException on a key already present, so each such code may
	/// appear only once across all blocks, while guarded loops silently keep the first id a code
	/// received.
	/// </summary>
	public virtual void Start()
	{
		PlayerPrefs.SetString("lan", Save.data.lan);
		LocCtrl.i.LoadDB();
		// The table is static and outlives this component, so it is emptied first; otherwise the
		// unguarded Add calls below would throw when a second Loca starts.
		locaDictionary.Clear();
		// hiddenString and hiddenIDs are parallel: prefix i gets codes _1 to _10 with ids
		// hiddenIDs[i] to hiddenIDs[i] + 9, so SHEDHIDDEN_1 is 220 and SHEDHIDDEN_10 is 229.
		var hiddenString = new[] { "SHEDHIDDEN_", "ISHEDHIDDEN_", "CAVEHIDDEN_", "WBHIDDEN_", "TDHIDDEN_", "IGHIDDEN_", "OGHIDDEN_", "WHHIDDEN_", "FPHIDDEN_", "TERHIDDEN_", "GTHIDDEN_", "EMHIDDEN_", "PGHIDDEN_", "SWGHIDDEN_", "SPHIDDEN_", "SBHIDDEN_", "OKHIDDEN_", "IKHIDDEN_", "WELLHIDDEN_", "KGHIDDEN_", "PONDHIDDEN_", "SFHIDDEN_", "ITHIDDEN_", "VESTHIDDEN_", "STAIRHIDDEN_", "KITCHHIDDEN_", "SINKHIDDEN_", "BOOKHIDDEN_", "NURSEHIDDEN_", "BEDHIDDEN_", "DRHIDDEN_", "BUFFHIDDEN_", "ATTHIDDEN_", "CSHIDDEN_" };
		int[] hiddenIDs =
			{
				220,231,245,261,274,306,318,331,343,358,369,381,394,405,417,428,440,457,469,483,495,531,545,559,573,590,601,614,630,642,657,672,683,703
			};
		locaDictionary.Add("SPHIDDEN_THEME", 416);
		// Both arrays hold 34 entries; if the lengths differ, nothing from this block is added and
		// nothing is logged.
		if (hiddenString.Length == hiddenIDs.Length)
		{
			for (int i = 0; i < hiddenString.Length; i++)
			{
				for (int j = 0; j < 10; j++)
				{
					if (!locaDictionary.ContainsKey(hiddenString[i] + (j + 1)))
					{
						locaDictionary.Add(hiddenString[i] + (j + 1), hiddenIDs[i] + j);
					}
				}
			}
		}
		// Parallel to hottHiddenIDs, with one id per code at the same index, so BPONDHIDDEN_THEME
		// gets 513; SPHIDDEN_THEME and SBHIDDEN_THEME are added elsewhere with unguarded Add, so
		// they must stay out of this list.
		var hottHiddenString = new[] { "SHEDHIDDEN_THEME", "ISHEDHIDDEN_THEME", "CAVEHIDDEN_THEME", "TDHIDDEN_THEME", "BPONDHIDDEN_THEME", "OGHIDDEN_THEME", "TERHIDDEN_THEME", "PGHIDDEN_THEME", "OKHIDDEN_THEME", "WELLHIDDEN_THEME", "KGHIDDEN_THEME", "PONDHIDDEN_THEME", "ITHIDDEN_THEME", "VESTHIDDEN_THEME", "STAIRHIDDEN_THEME", "KITCHHIDDEN_THEME", "BOOKHIDDEN_THEME", "NURSEHIDDEN_THEME", "BEDHIDDEN_THEME", "DRHIDDEN_THEME" };
		int[] hottHiddenIDs =
			{
				230,244,260,317,513,330,368,404,456,482,494,512,558,572,589,600,629,641,656,671
			};
		if (hottHiddenString.Length == hottHiddenIDs.Length)
		{
			for (int i = 0; i < hottHiddenString.Length; i++)
			{
				if (!locaDictionary.ContainsKey(hottHiddenString[i]))
				{
					locaDictionary.Add(hottHiddenString[i], hottHiddenIDs[i]);
				}
			}
		}
		else
		{
			// On a length mismatch only this error is logged and none of the theme codes are
			// added.
			Debug.LogError("hotString.Length != hotIDs.Length");
		}

		// Ids equal the array index, 0 to 19; the place block starts at 20, so a 21st code here
		// would share id 20 with LOADING_SNDS.
		var commonString = new[] { "DIALOGUE_1", "PROFILE", "CONTINUE", "BEGIN_GAME", "OPTIONS", "EXIT_GAME", "TESTPROFILE", "CREDITS", "SOUNDVID", "APPLY", "EDIT", "FX", "MUSIC", "SCRSVRMUTE", "FULLSCREEN", "BACK", "CHANGEPROFILE", "NOSELECTPROF", "PROFTITLE", "NEWPROFILE" };
		for (int i = 0; i < commonString.Length; i++)
		{
			if (!locaDictionary.ContainsKey(commonString[i]))
			{
				locaDictionary.Add(commonString[i], i);
			}
		}

		// 45 codes at ids 20 to 64 (LOADING_SNDS is 20, ATTIC is 64), directly followed by the
		// NUMBEROBJECT range.
		string[] placeStr = new string[] { "LOADING_SNDS", "LOADING_HINTS", "LOADING_SCN", "BUILDING_LVL", "LOADING", "GATE", "MAINMAP", "SHED", "OUTSHED", "INSHED", "SHEDLOCK", "GREENHOUSE", "PLAYGROUND", "POND", "WELL", "CAVE", "KIOSK", "KITCHENGARDEN", "HOUSEOUT", "WORKBENCH", "TRAPDOOR", "WATERING", "GHINSIDE", "WHEELBARROW", "FLOWERPOT", "INTHRESHOLD", "TERRACE", "GARDENTABLE", "ELECTRIC", "SWING", "SWIMMING", "SANDBOX", "KIOSKINSIDE", "BOTTOMPOND", "STATUE", "VESTIBULE", "STAIRWELL", "KITCHEN", "SINK", "BOOKCASE", "NURSERY", "LRGBEDROOM", "DINING", "BUFFET", "ATTIC" };
		for (int i = 0; i < placeStr.Length; i++)
		{
			if (!locaDictionary.ContainsKey(placeStr[i]))
			{
				locaDictionary.Add(placeStr[i], i + 20);
			}
		}
		// NUMBEROBJECT1 to NUMBEROBJECT12 take ids 65 to 76.
		for (int i = 0; i < 12; i++)
		{
			if (!locaDictionary.ContainsKey("NUMBEROBJECT" + (i + 1)))
			{
				locaDictionary.Add("NUMBEROBJECT" + (i + 1), (i + 65));
			}
		}
		// Single ids 77 to 80 continue right after the NUMBEROBJECT block.
		locaDictionary.Add("EMPTY", 77);
		locaDictionary.Add("SKIP", 78);
		locaDictionary.Add("MENU", 79);
		locaDictionary.Add("EXIT", 80);
		// TOOL codes take ids 81 to 103.
		for (int i = 0; i < 23; i++)
		{
			var strTemp = "TOOL_" + (i + 1);
			// Four tools carry an _UN suffix: i = 7 yields TOOL_8_UN with id 88, and likewise
			// TOOL_17_UN, TOOL_20_UN and TOOL_22_UN; plain TOOL_8 and the other three get no
			// entry.
			if (i == 7 || i == 16 || i == 19 || i == 21) strTemp += "_UN";
			if (!locaDictionary.ContainsKey(strTemp))
			{
				locaDictionary.Add(strTemp, i + 81);
			}
		}
		locaDictionary.Add("SPECIAL_BLUEFEATHER", 427);
		locaDictionary.Add("INVENTORY_FRAG", 77);
		// Popup codes take 104 to 111, the badClick codes 112 to 120 and the PLC_ codes 121 to
		// 160, each block starting where the previous one ended.
		var pupup = new[] { "OK", "CANCEL", "SAVESUCCESS", "SAVEFAIL", "DELPROFCONFIRM", "PROFALREADYEX", "CONFIRMQUIT", "ENTERNAME" };
		for (int i = 0; i < pupup.Length; i++)
		{
			if (!locaDictionary.ContainsKey(pupup[i]))
			{
				locaDictionary.Add(pupup[i], i + 104);
			}
		}
		var badClick = new[] { "BADOBJECT_1", "BADOBJECT_2", "BADOBJECT_3", "BADOBJECT_4", "BADOBJINV_1", "BADOBJINV_2", "CLUE", "TOOMANYCLICK", "DOG_BARK" };
		for (int i = 0; i < badClick.Length; i++)
		{
			if (!locaDictionary.ContainsKey(badClick[i]))
			{
				locaDictionary.Add(badClick[i], i + 112);
			}
		}
		var plcStr = new[] { "PLC_GARDEN", "PLC_CAVE", "PLC_OUTSHED", "PLC_INSHED", "PLC_POND", "PLC_PLAYGROUND", "PLC_GREENHOUSE", "PLC_WELL", "PLC_KIOSK", "PLC_KITCHGARD", "PLC_HOUSEOUT", "PLC_WORKBENCH", "PLC_TRAPDOOR", "PLC_WATERING", "PLC_GHINSIDE", "PLC_WHEELBARROW", "PLC_FLOWERPOT", "PLC_TERRACE", "PLC_GARDENTABLE", "PLC_ELECTRIC", "PLC_SWING", "PLC_SWIMMING", "PLC_SANDBOX", "PLC_KIOSKINSIDE", "PLC_BOTTOMPOND", "PLC_STATUE", "PLC_INTHRESHOLD", "PLC_VESTIBULE", "PLC_STAIRWELL", "PLC_KITCHEN", "PLC_SINK", "PLC_BOOKCASE", "PLC_NURSERY", "PLC_LRGBEDROOM", "PLC_DINING", "PLC_BUFFET", "PLC_ATTIC", "PLC_CABINET", "PLC_BACKMAINMAP", "PLC_TODO" };
		for (int i = 0; i < plcStr.Length; i++)
		{
			if (!locaDictionary.ContainsKey(plcStr[i]))
			{
				locaDictionary.Add(plcStr[i], i + 121);
			}
		}

		// 39 codes at 161 to 199 (FB_GATE1 is 161, FB_ENDING is 199), leaving 200 for
		// MSG_AGATHASDIARY_16.
		var fbString = new[] { "FB_GATE1", "FB_GREENHOUSE1", "FB_GREENHOUSE2", "FB_HOUSE1", "FB_KIOSK1", "FB_GARDEN1", "FB_POND1", "FB_WELL1", "FB_SHED1", "FB_SHED2", "FB_PLAYGROUND1", "FB_CAVE", "FB_KITCHENGARDEN", 
			"FB_WORKBENCH", "FB_TRAPDOOR", "FB_WATERING", "FB_WHEELBARROW", "FB_FLOWERPOT", "FB_TERRACE", "FB_GARDENTABLE", "FB_ELECTRIC", "FB_SWING", "FB_SWIMMING", "FB_SANDBOX", "FB_KIOSKINSIDE","FB_BOTTOMPOND", 
			"FB_STATUE", "FB_VESTIBULE", "FB_STAIRWELL", "FB_KITCHEN", "FB_SINK", "FB_BOOKCASE", "FB_NURSERY", "FB_LRGBEDROOM", "FB_DINING", "FB_BUFFET", "FB_ATTIC", "FB_CABINET", "FB_ENDING"};
		for (int i = 0; i < fbString.Length; i++)
		{
			if (!locaDictionary.ContainsKey(fbString[i]))
			{
				locaDictionary.Add(fbString[i], i + 161);
			}
		}
		// Entry 16 goes in first at 200, so MSG_AGATHASDIARY_1 to _15 take 201 to 215; the loop
		// stops at 15 and never meets it.
		locaDictionary.Add("MSG_AGATHASDIARY_16", 200);
		for (int i = 0; i < 15; i++)
		{
			if (!locaDictionary.ContainsKey("MSG_AGATHASDIARY_" + (i + 1)))
			{
				locaDictionary.Add("MSG_AGATHASDIARY_" + (i + 1), (i + 201));
			}
		}
		locaDictionary.Add("GATE_KEY", 216);
		locaDictionary.Add("LOCK_0", 217);
		locaDictionary.Add("LOCK_1", 218);
		locaDictionary.Add("LOCK_2", 219);
		locaDictionary.Add("SHEDINTERACTIVE_1", 241);
		locaDictionary.Add("SHEDDIALOGUE_1", 242);
		locaDictionary.Add("ISHEDDIARY_1", 243);
		locaDictionary.Add("SHEDDIALOGUE_2", 255);
		locaDictionary.Add("CAVEDIARY_1", 256);
		locaDictionary.Add("CAVERELIC_1", 257);
		locaDictionary.Add("CAVEDIALOGUE_1", 258);
		locaDictionary.Add("CAVEDIALOGUE_2", 259);
		locaDictionary.Add("WBINTERACTIVE_1", 271);
		locaDictionary.Add("WBDIALOGUE_1", 272);
		locaDictionary.Add("WBDIALOGUE_2", 273);
		locaDictionary.Add("TDINTERACTIVE_1", 284);
		// Suffixes run from 0: TRAP_LOCK_0 is 285 and TRAP_LOCK_4 is 289, just before
		// MESSAGE_NEWPAGE at 290.
		for (int i = 0; i < 5; i++) locaDictionary.Add("TRAP_LOCK_" + i, 285 + i);
		//290
		locaDictionary.Add("MESSAGE_NEWPAGE", 290);
		// The ten WSHIDDEN codes fill 291 to 300 out of order: WSHIDDEN_1 to _5 get 291 to 295,
		// WSHIDDEN_6 gets 300, and WSHIDDEN_7 to _10 get 296 to 299 (i = 6 gives 290 + 6).
		for (int i = 0; i < 10; i++)
		{
			int j;
			if (i < 5) j = 291 + i;
			else if (i == 5) j = 300;
			else j = 290 + i;

			locaDictionary.Add("WSHIDDEN_" + (i + 1), j);
		}
		locaDictionary.Add("WSRELIC_1", 301);
		locaDictionary.Add("WSINTERACTIVE_1", 302);
		locaDictionary.Add("MESSAGE_NEWFRAG", 303);
		locaDictionary.Add("WSDIARY_1", 304);
		locaDictionary.Add("MESSAGE_UPDATEPAGE", 305);
		locaDictionary.Add("IGDIARY_1", 316);
		locaDictionary.Add("OGINTERACTIVE_1", 328);
		locaDictionary.Add("OGDIALOGUE_1", 329);
		locaDictionary.Add("WHRELIC_1", 341);
		locaDictionary.Add("OGDIALOGUE_2", 342);
		locaDictionary.Add("FPINTERACTIVE_1", 353);
		locaDictionary.Add("FPRELIC_1", 354);
		locaDictionary.Add("FPDIARY_1", 355);
		locaDictionary.Add("FPDIALOGUE_1", 356);
		locaDictionary.Add("FPDIALOGUE_2", 357);
		locaDictionary.Add("GTDIARY_1", 379);
		locaDictionary.Add("MESSAGE_UPDATEFRAG", 380);
		locaDictionary.Add("EMINTERACTIVE_1", 391);
		locaDictionary.Add("EMDIALOGUE_1", 392);
		locaDictionary.Add("EMDIALOGUE_2", 393);
		locaDictionary.Add("SWGRELIC_1", 415);
		locaDictionary.Add("SBRELIC_1", 438);
		locaDictionary.Add("OKDIARY_1", 450);
		locaDictionary.Add("OKRELIC_1", 451);
		locaDictionary.Add("OKINTERACTIVE_2", 452);
		locaDictionary.Add("OKINTERACTIVE_1", 453);
		locaDictionary.Add("OKDIALOGUE_1", 454);
		locaDictionary.Add("OKDIALOGUE_2", 455);
		locaDictionary.Add("IKRELIC_1", 467);
		locaDictionary.Add("WELLRELIC_1", 479);
		locaDictionary.Add("WELLINTERACTIVE_1", 480);
		locaDictionary.Add("WELLDIALOGUE_1", 481);
		locaDictionary.Add("KGRELIC_1", 493);
		locaDictionary.Add("PONDDIARY_1", 505);
		locaDictionary.Add("PONDINTERACTIVE_1", 506);
		locaDictionary.Add("PONDINTERACTIVE_2", 507);
		locaDictionary.Add("PONDINTERACTIVE_3", 508);
		locaDictionary.Add("PONDDIALOGUE_1", 509);
		locaDictionary.Add("PONDDIALOGUE_2", 510);
		locaDictionary.Add("PONDDIALOGUE_3", 511);
		locaDictionary.Add("BPONDRELIC_1", 514);
		// BPONDHIDDEN_1 to _9 take 515 to 523, right after BPONDRELIC_1 at 514.
		for (int i = 0; i < 9; i++) locaDictionary.Add("BPONDHIDDEN_" + (i + 1), 515 + i);
		// Suffixes start at 4 so these keys stay distinct from PONDDIALOGUE_1 to _3 above, which
		// Add would otherwise reject with an exception.
		for (int i = 0; i < 5; i++) locaDictionary.Add("PONDDIALOGUE_" + (i + 4), 524 + i);
		//524 525 526 527 528
		locaDictionary.Add("WELLDIALOGUE_2", 529);
		locaDictionary.Add("VESTDIALOGUE_0", 530);
		locaDictionary.Add("SFRELIC_1", 541);
		locaDictionary.Add("SFINTERACTIVE_1", 542);
		locaDictionary.Add("SFDIALOGUE_1", 543);
		locaDictionary.Add("SFDIALOGUE_2", 544);
		locaDictionary.Add("ITDIARY_1", 555);
		locaDictionary.Add("ITINTERACTIVE_1", 556);
		locaDictionary.Add("ITDIALOGUE_1", 557);
		locaDictionary.Add("VESTDIARY_1", 569);
		locaDictionary.Add("VESTINTERACTIVE_1", 570);
		locaDictionary.Add("VESTDIALOGUE_1", 571);
		locaDictionary.Add("STAIRINTERACTIVE_1", 583);
		locaDictionary.Add("STAIRINTERACTIVE_2", 584);
		locaDictionary.Add("STAIRINTERACTIVE_3", 585);
		locaDictionary.Add("STAIRDIALOGUE_1", 586);
		locaDictionary.Add("STAIRDIALOGUE_3", 587);
		locaDictionary.Add("STAIRDIALOGUE_2", 588);
		locaDictionary.Add("SINKDIARY_1", 611);
		locaDictionary.Add("VESTDIALOGUE_2", 612);
		locaDictionary.Add("STAIRDIALOGUE_4", 613);
		locaDictionary.Add("SBHIDDEN_THEME", 439);
		locaDictionary.Add("BOOKINTERACTIVE_1", 624);
		locaDictionary.Add("BOOKDIALOG_1", 625);
		locaDictionary.Add("BOOKDIARY_1", 626);
		locaDictionary.Add("VESTDIALOGUE_3", 627);
		locaDictionary.Add("ITDIALOGUE_2", 628);
		locaDictionary.Add("NURSEDIARY_1", 640);
		locaDictionary.Add("BEDDIARY_1", 652);
		locaDictionary.Add("BEDRELIC_1", 653);
		locaDictionary.Add("BEDDIALOGUE_1", 654);
		locaDictionary.Add("BEDDIALOGUE_2", 655);
		locaDictionary.Add("DRDIARY_1", 667);
		locaDictionary.Add("DRRELIC_1", 668);
		locaDictionary.Add("DRINTERACTIVE_1", 669);
		locaDictionary.Add("DRDIALOGUE_1", 670);
		locaDictionary.Add("BOOKDIALOG_2", 682);
		// i = 0 to 2 gives ATTINTERACTIVE_1 to _3 at 693 to 695; i = 3 to 9 gives ATTDIALOGUE_1 to
		// _7 at 696 to 702, since that suffix is i - 2.
		for (int i = 0; i < 10; i++)
		{
			string str;
			if (i < 3)
			{
				str = "ATTINTERACTIVE_" + (i + 1);
			}
			else
			{
				str = "ATTDIALOGUE_" + (i - 2);
			}
			locaDictionary.Add(str, (693 + i));
		}
		// The first id after the credits; 693 to 715 are all taken.
		locaDictionary.Add("CSHIDDEN_THEME", 791);
		// Follows the CSHIDDEN range, which runs from 703 to 712.
		locaDictionary.Add("CSDIARY_1", 713);
		locaDictionary.Add("DRDIALOGUE_2", 714);
		locaDictionary.Add("BEDINTERACTIVE_1", 715);
		//716-790
		for (int i = 0; i < 75; i++)
		{
			// Keys below 10 are zero-padded: i = 4 gives CRKT04 at 720, and i = 42 gives CRKT42 at
			// 758.
			if (i < 10)
				locaDictionary.Add("CRKT0" + i, (716 + i));
			else
				locaDictionary.Add("CRKT" + i, (716 + i));
		}
	}



	public virtual void Update()
	{
	}
	/// <summary>
	/// A null code gives a fixed placeholder, an unknown code comes back unchanged, and a known
	/// code's id goes through LocCtrl.i.db.GetMessage; two message codes also change save data, so
	/// each call counts as an event.
	/// </summary>
	public static string NameCodetoText(string gName)
	{
		// Checked first because Dictionary.ContainsKey throws ArgumentNullException on a null key.
		if (gName == null) return "gName is Null";
		// Unmapped codes, including every code looked up before Start has run, come back as their
		// raw code instead of failing.
		if (!locaDictionary.ContainsKey(gName)) return gName;

		if (gName.Equals("MESSAGE_NEWPAGE"))
		{
			// Each lookup of MESSAGE_NEWPAGE increments the profile's page count, so callers must
			// request it exactly once per new page.
			++Save.data.profiles[Save.data.currentProfile].getPageNum;
			// Achievement 4 is set when the count reaches exactly 16, and the suffix is the number
			// of pages still missing: getPageNum 15 becomes 16, sets the achievement and appends a
			// space and 0.
			if (!Save.data.Achivements[4] && Save.data.profiles[Save.data.currentProfile].getPageNum == 16)
			{
				Save.data.Achivements[4] = true;
			}
			return LocCtrl.i.db.GetMessage(locaDictionary[gName]) + " " + (16 - Save.data.profiles[Save.data.currentProfile].getPageNum);
		}
		if (gName.Equals("MESSAGE_NEWFRAG"))
		{
			PlayerPrefs.SetInt("fragment number", Save.data.profiles[Save.data.currentProfile].fragmentNum);
			// This branch only reads fragmentNum and never changes it; achievement 3 is set at 14
			// fragments, and achievement 2 on the first fragment message in any profile.
			if (!Save.data.Achivements[3] && Save.data.profiles[Save.data.currentProfile].fragmentNum == 14)
			{
				Save.data.Achivements[3] = true;
			}
			if (!Save.data.Achivements[2])
			{
				Save.data.Achivements[2] = true;
			}
			// Both events carry the current profile index: Find a fragment is logged on every
			// call, and Find all fragments is logged as well when fragmentNum is 14.
			Dictionary<string, string> parm = new Dictionary<string, string>();
			parm.Add("Profile", Save.data.currentProfile.ToString());
			MFlurryAnd.GetInstance().logEventWithParameters("Find a fragment", parm, false);
			if (Save.data.profiles[Save.data.currentProfile].fragmentNum == 14)
			{
				MFlurryAnd.GetInstance().logEventWithParameters("Find all fragments", parm, false);
			}
			// Appends the number of fragments still missing, so fragmentNum 10 gives the message,
			// a space and 4.
			return LocCtrl.i.db.GetMessage(locaDictionary[gName]) + " " + (14 - Save.data.profiles[Save.data.currentProfile].fragmentNum);
		}

		return LocCtrl.i.db.GetMessage(locaDictionary[gName]);
	}
}
