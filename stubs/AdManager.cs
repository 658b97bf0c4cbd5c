// Stand-in for the ad network and the in-app store, which cannot be reached here: no ad is ever
// ready, so a reward video grants nothing, and every purchase answers unpaid and unlocks nothing.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	void Awake()
	{
		instance = this;
	}

	public void BuyItem(int itemID, bool isNonConsumable)
	{
		Debug.Log("[store] purchase of item " + itemID + " answered unpaid: nothing unlocked");
	}

	public void ShowRewardVideo(int reward)
	{
		Debug.Log("[ads] reward video for " + reward + " asked: no ad ready, nothing granted");
	}
}
