using System;
using UnityEngine;

/// <summary>
/// On the daily bonus popup: the bonus can be claimed once a day. The popup is inactive until
/// shown, so the two statics are read from the saved date, not set in Awake.
/// </summary>
public class DailyBonusScript : MonoBehaviour
{
	private static string str_LastClaimDate = "AS_DailyBonusDate";

	public int i_BonusCoins = 500;

	public static bool isDailyBonusAvaliable {
		get { return PlayerPrefs.GetString(str_LastClaimDate, "") != DateTime.Today.ToString("yyyy-MM-dd"); }
	}
	// 0 until today's bonus is claimed, then 1.
	public static int i_DailyBonusClaimedState {
		get { return isDailyBonusAvaliable ? 0 : 1; }
	}

	public void OnClaim()
	{
		if (!isDailyBonusAvaliable) { return; }
		StaticVariables.iTotalCoins += i_BonusCoins;
		PlayerPrefs.SetString(str_LastClaimDate, DateTime.Today.ToString("yyyy-MM-dd"));
		CommonUIHandler.Instance.OnValueChange();
		MenuHandler.Instance.OnButtonClick("DailyBonusClose");
	}
}
