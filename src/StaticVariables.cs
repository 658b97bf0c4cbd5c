/*
 * Holds global game state as static members of one class. Plain static fields keep their values
 * only in memory and reset on each launch. These include the game state, device quality, scene to
 * load and death reason. The properties read and write PlayerPrefs keys on every access, so coins,
 * diamonds, gun and level selection, unlock data and sound status persist between sessions. Each
 * persisted getter returns a default when its key has never been written.
 */
using UnityEngine;
using System.Collections.Generic;

public static class StaticVariables {

	/// <summary>
	/// Twenty entries: eleven rising by 20 from 20 to 220, then 250 for the remaining nine.
	/// </summary>
	public static int[] _bullethitValues = { 20, 40, 60, 80,
		100, 120, 140, 160,
		180, 200, 220, 250,
		250,250,250,250,
		250,250,250,250
	};
	public static eGameState mGameState = eGameState.None;
	public static eDEVICEQUALITY mDeviceQuality = eDEVICEQUALITY.Low;
	// GUN data
	public static int iSelectedGun {
		// Returns 1 until a selection has been stored.
		get { return PlayerPrefs.GetInt (str_SelectedGun, 1); } 
		set { PlayerPrefs.SetInt (str_SelectedGun, value); }
	}


	public static string str_SceneToLoad = "MenuSceneNew";

	private static string str_TotalCoins = "AS_TotalCoins";
	private static string str_TotalDiamond = "AS_TotalDiamond";
	private static string str_SelectedGun = "AS_GunSelected";
	private static string str_UnlockedGun = "AS_GunUnlocked";

	public static string str_UnlockedGunREF =  "11111111111111111111";	

	public static string Unlockallguns = "Unlockallguns";
	public static string Unlockalllevels = "Unlockalllevels";
	public static string Helppage = "Helppage";

	public static string strUnlockedGun {
		// The default string has twenty characters, matching iTotalGuns, with only the first set
		// to '1'; str_UnlockedGunREF has the same length with every character '1'.
		get { return PlayerPrefs.GetString (str_UnlockedGun, "10000000000000000000"); }
		set { PlayerPrefs.SetString (str_UnlockedGun, value); }
	}

	// Level Data
	public static List<int> _Scene1_Levels = new List<int> () {1,5,9,11,14,17,19};
	public static List<int> _Scene2_Levels = new List<int> () {2,4,7,10,13,18};
	public static List<int> _Scene3_Levels = new List<int> () {3,6,8,12,15,16,20};
	public static List<int> _Scene4_Levels = new List<int> () {24,28,32,25,28,22,25};
	private static string str_UnlockedLevels = "AS_UnlockedLevel";
	private static string str_SelectedLevel = "AS_CurrentSelectedLevel";
	public static int i_EnemyHealth = 7;
	// SavedData
	public static int iTotalGuns = 20;
	public static int iTotalLevels = 20;
	public static string gun5unlocked = string.Empty;
	public static bool isShowLevels = false;
	public static bool isShowGuns = false;
	public static int iTotalCoins { // total coins available with user
		get { return PlayerPrefs.GetInt (str_TotalCoins, 0); }
		set { PlayerPrefs.SetInt (str_TotalCoins, value); }
	}
	public static int iTotalDiamond { // total diamonds available with user
		get { return PlayerPrefs.GetInt (str_TotalDiamond, 0); }
		set { PlayerPrefs.SetInt (str_TotalDiamond, value); }
	}
	public static int iUnlockLevels { // unlocked levels
		// Returns 1 when nothing has been stored yet.
		get { return PlayerPrefs.GetInt (str_UnlockedLevels, 1); }
		set { PlayerPrefs.SetInt (str_UnlockedLevels, value); }
	}
	public static int iCurrentLevel { // current slected leel
		get { return PlayerPrefs.GetInt (str_SelectedLevel, 1); }
		set { PlayerPrefs.SetInt (str_SelectedLevel, value); }
	}
	// Sound status
	private static string str_SoundStatus = "SC_Sound";
	public static string str_DeathReason = string.Empty;

	public static int iSoundStatus {
		get { return PlayerPrefs.GetInt (str_SoundStatus, 1); }
		set { PlayerPrefs.SetInt (str_SoundStatus, value); }
	}
}
