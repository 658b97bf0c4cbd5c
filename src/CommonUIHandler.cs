using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LevelDetails
{
	public string _Title;
	public string _description;
	public int _ReqFireRate;
}

/// <summary>
/// The UI shared by the menu pages: the coin and diamond bar, the fade and the store.
/// </summary>
public class CommonUIHandler : MonoBehaviour
{
	public static CommonUIHandler Instance;
	// Raised by the store's close button, so the page that opened the store can come back.
	public static event Action OnCloseClick;

	public GameObject obj_Fade;
	public GameObject obj_Store;
	// Tabs by store id: 1 store, 2 cash, 3 gems.
	public GameObject[] obj_StoreTabs;
	public Text txt_Coins;
	public Text txt_Diamonds;
	// One entry a level, level n at n-1.
	public LevelDetails[] _levelDetails;

	void Awake()
	{
		Instance = this;
	}

	public void OnValueChange()
	{
		txt_Coins.text = "" + StaticVariables.iTotalCoins;
		txt_Diamonds.text = "" + StaticVariables.iTotalDiamond;
	}

	public void FadeIn()
	{
		obj_Fade.SetActive(true);
	}

	public void FadeOut()
	{
		obj_Fade.SetActive(false);
	}

	public void OpenStorePage(int id)
	{
		obj_Store.SetActive(true);
		for (int i = 0; i < obj_StoreTabs.Length; i++)
		{
			obj_StoreTabs[i].SetActive(i == id - 1);
		}
	}

	public void OnStoreClose()
	{
		obj_Store.SetActive(false);
		if (OnCloseClick != null) { OnCloseClick(); }
	}
}
