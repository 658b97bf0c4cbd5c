/*
 * Runs the main-menu scene as a small state machine over StaticVariables.mGameState. Button clicks
 * arrive by name in OnButtonClick, and only the branch for the current state acts on them. Page
 * changes run as paired coroutines: one closes the current page and one shows the next after a
 * delay, and the show side sets the state again. Store visits record the calling page in
 * mPrevState and the tab in storeID, and CloseStorePage, hooked to CommonUIHandler.OnCloseClick,
 * returns to that page. Level selection scrolls to the highest unlocked level, fills its detail
 * panel, and Play picks a scene and loads the loading scene.
 */
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Purchasing;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class MenuHandler : MonoBehaviour {

	/// <summary>
	/// Set in Awake, and in OnEnable when it is empty; cleared in OnDisable, so other code sees
	/// null while this menu is disabled.
	/// </summary>
	public static MenuHandler Instance;
	
	/// <summary>
	/// Page backgrounds: the menu shows none of the three, the upgrade page shows all three, and
	/// CloseMenuPage turns on only pagesbg.
	/// </summary>
	public Image pagesbg;
	public Image upgradebg;
	public Image gunbg;

    int storeID = 1;

	private bool isPopUpShown = false;

	public GameObject spr_SignIn;
    public GameObject spr_SignOut;
    public GameObject txt_SoundOn;
	public GameObject txt_SoundOff;
	
	public Text Sound_text;

	[Header("STORE BUTTONS:")]
	public GameObject btn_UnlockLevels_Store;
	public GameObject btn_UnlockVehicles_Store;
	public GameObject btn_UnlockAll;
	public GameObject btn_NoAds;
	public GameObject btn_UnlockLevels_LS;
	
	/// <summary>
	/// The page to return to, written before the store or settings open; ShowStorePage and
	/// CloseStorePage read it to restore the state.
	/// </summary>
	private eGameState	mPrevState;

	[Header("PAGES :")]
	public GameObject obj_Menu;
	public GameObject obj_Settings;
	public GameObject obj_Upgrades;
	public GameObject obj_LevelSelection;
	public GameObject obj_LevelSelection_PopUp;
	public GameObject obj_DailyBonus;

	[Header("SOCIAL BUTTONS:")]
	public GameObject btn_Rate;
	public GameObject obj_PlusButton;
	public GameObject obj_PlusGemButton;
	public GameObject obj_WatchEarn;
	public GameObject obj_Gift;
	public GameObject obj_Back;

    [Header("LEVELS:")]
	public GameObject[] obj_Levels;
	public RectTransform _contentRect;
	public ScrollRect 	_scrRect;
	
	public GameObject _PlayButtonLS;
	public Text txt_LevelTitle;
	public Text txt_lvlDes;
	
	public Text txt_RewardVal;
	public Text txt_ReqBulletVal;
	public Text txt_Difficulty;
	/// <summary>
	/// The last difficulty label computed by OnLevelClick; as a static it keeps its value across
	/// scene loads.
	/// </summary>
	public static string status = "Easy";
	
	#region BASE_CALLS

	/// <summary>
	/// Each load forces the sound status to 1 and the listener volume to full, and starts in
	/// PAGE_ANIMATING, so clicks are ignored until a page has opened.
	/// </summary>
	void Awake()
	{
		Instance = this;
		StaticVariables.mGameState 		= eGameState.PAGE_ANIMATING;
		StaticVariables.iSoundStatus 	= 1;
		AudioListener.volume 			= StaticVariables.iSoundStatus;
		if(CommonUIHandler.Instance) { CommonUIHandler.Instance.OnValueChange();}
	}
	void OnEnable()
	{
		if(Instance == null) { Instance = this; }
		// Store closes are routed to CloseStorePage; the matching removal in OnDisable stops a
		// disabled menu from receiving them.
		CommonUIHandler.OnCloseClick+= CloseStorePage;
	}
	void OnDisable()
	{
		if(Instance) { Instance = null; }
		CommonUIHandler.OnCloseClick-= CloseStorePage;
	}
	void Start()
	{
		// Creates the gun5unlocked key with "false" only when it is absent, so an existing value
		// is kept.
		if(!PlayerPrefs.HasKey(StaticVariables.gun5unlocked))
		{
			PlayerPrefs.SetString(StaticVariables.gun5unlocked,"false");
		}
		
		// When isShowGuns is set, the scene opens straight on the upgrade page instead of the
		// menu.
		if(StaticVariables.isShowGuns == true)
		{
			StartCoroutine(ShowUpgradePage());
		}
		else
		{
			StartCoroutine(ShowMenuPage());
		}	
		
		if(SoundsHandler.Instance) { SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.MAIN_MENU);}
		
		// Both flags are cleared so that a later load opens on the menu unless they are set again.
		StaticVariables.isShowGuns = false;
		StaticVariables.isShowLevels = false;
		
	}
	#endregion
	
	void Update(){
		// Polls a string flag each frame; on "true" it refreshes the locks through LevelDataUI.mee
		// and resets the flag, so each request causes one refresh.
		if(StaticVariables.Unlockalllevels == "true"){
			LevelDataUI.mee.SetLockValues();
			StaticVariables.Unlockalllevels = "false";
		}
	}
	
	/// <summary>
	/// Ons the button click.
	/// </summary>
	/// <param name="_btnName">Button name.</param>
	public void OnButtonClick(string _btnName)
	{
		Debug.Log("STATE : " + StaticVariables.mGameState +" :: "+ _btnName);
		
		// Play Button SFX
		if(SoundsHandler.Instance) { SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.BUTTON_CLICK);}
		// Only the branch for the current state handles the name. In PAGE_ANIMATING, or any state
		// not listed, a click only plays the sound.
		switch (StaticVariables.mGameState)
		{
			case eGameState.MAIN_MENU:
				// Play and upgrade both lead to the upgrade page: the menu starts closing at once
				// and the upgrade page shows 0.55 s later, behind the fade.
				if(_btnName.Equals("Play"))
				{
					StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
					if(CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeIn();}
					StartCoroutine(CloseMenuPage());
					StartCoroutine(ShowUpgradePage(0.55f));
				}

				else if (_btnName.Equals("upgrade"))
				{
					StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
					if(CommonUIHandler.Instance)
					{
						CommonUIHandler.Instance.FadeIn();
					}
					
					StartCoroutine(CloseMenuPage());
					StartCoroutine(ShowUpgradePage(0.55f));
					
				}
				
				else if(_btnName.Equals("Settings"))
				{
					// Settings shows at 0.51 s, after the menu's close starts at 0.15 s, so the
					// exit animation leads.
					mPrevState  					= eGameState.MAIN_MENU;
					StaticVariables.mGameState 		= eGameState.PAGE_ANIMATING;
					StartCoroutine(CloseMenuPage(0.15f));
					StartCoroutine(ShowSettingsPage(0.51f));
				}
				else if(_btnName.Equals("Store"))
				{
					if(CommonUIHandler.Instance)
					{
						CommonUIHandler.Instance.FadeIn();
					}
					// storeID picks which store tab OpenStorePage opens: 1 from Store, 2 from Cash
					// and 3 from Gems, on the main menu and the upgrade page alike.
					storeID = 1;
                    mPrevState = eGameState.MAIN_MENU;
					StaticVariables.mGameState 		= eGameState.PAGE_ANIMATING;
					StartCoroutine(CloseMenuPage(0.55f));
					StartCoroutine(ShowStorePage(0.55f));
				}
				 else if(_btnName.Equals("Cash"))
				{
					if(CommonUIHandler.Instance)
					{
						CommonUIHandler.Instance.FadeIn();
					}
					storeID = 2;
					mPrevState 						= eGameState.MAIN_MENU;
					StaticVariables.mGameState 		= eGameState.PAGE_ANIMATING;
					StartCoroutine(CloseMenuPage(0.55f));
					StartCoroutine(ShowStorePage(0.55f));
				}
				 else if(_btnName.Equals("Gems"))
				{
					if(CommonUIHandler.Instance)
					{
						CommonUIHandler.Instance.FadeIn();
					}
					storeID = 3;
					mPrevState 						= eGameState.MAIN_MENU;
					StaticVariables.mGameState 		= eGameState.PAGE_ANIMATING;
					StartCoroutine(CloseMenuPage(0.55f));
					StartCoroutine(ShowStorePage(0.55f));
				}
				else if(_btnName.Equals("Free500") || _btnName.Equals("FreeCoins"))
				{
					// Free coins, rating and the gift are handed to ExternalInterfaceHandler. Rate
					// re-checks its button half a second later and hides it once the rate status
					// is reported.
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FREE500_BUTTON, null);
				}
				else if(_btnName.Equals("Rate"))
				{
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.RATE_BUTTON, null);
					Invoke("SetSocialButtonVisibility",0.5f);
				}
				else if(_btnName.Equals("FreeGift"))
				{
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FREE_GIFT, null);
				}

				else if(_btnName.Equals("DailyBonusClose"))
				{
					StartCoroutine(CloseDailyBonusPage(0.25f));
				}
				break;
			case eGameState.LEVEL_SELECTION:
				
				if(_btnName.Equals("Back"))
				{
					StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
					if(CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeIn();}
					// Back returns to the upgrade page, which shows 0.1 s after the list starts
					// closing.
					StartCoroutine(CloseLevelSelectionPage(0.5f));
					StartCoroutine(ShowUpgradePage(0.6f));
				}
				else if(_btnName.Equals("UnlockLevels"))
				{
					AdManager.instance.BuyItem(2,true);
				}
				else if(_btnName.Equals("Play"))
				{
					StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
					if(CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeIn();}
					// OnPlayClick runs 0.25 s later, after the fade has begun.
					Invoke("OnPlayClick",0.25f);
				}
				else if(_btnName.Equals("Levels"))
				{
					OnLevelClick();
				}
				else if(_btnName.Equals("Close"))
				{
					// Hides only the popup; the state stays LEVEL_SELECTION.
					obj_LevelSelection_PopUp.SetActive(false);
				}
				break;
			case eGameState.SETTINGS:
				
				if(_btnName.Equals("Free500") || _btnName.Equals("FreeCoins"))
				{
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FREE500_BUTTON, null);
				}
				else if(_btnName.Equals("SignIn"))
				{
					ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SIGNIN_BUTTON);
				}
				else if(_btnName.Equals("Back"))
				{
					StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
					StartCoroutine(CloseSettingsPage(0.15f));
					StartCoroutine(ShowMenuPage(0.51f));
				}

				else if(_btnName.Equals("Promo"))
				{
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.PROMO_BUTTON, null);
				}
				else if(_btnName.Equals("FreeGift"))
				{
					ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.FREE_GIFT, null);
				}

				else if(_btnName.Equals("Sounds"))
				{
					print ("Yes Sound BTN");
					if(SoundsHandler.Instance) { SoundsHandler.Instance.ChangeSoundState();}
					// The label is refreshed 0.1 s after the toggle rather than at once.
					Invoke("checkForSoundButtons",0.1f);
				}
				break;
			case eGameState.UPGRADES:
				if(_btnName.Equals("Back"))
				{
					StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
					if(CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeIn();}
					StartCoroutine(CloseUpgradePage(0.5f));
					StartCoroutine(ShowMenuPage(0.6f));
				}
				else if(_btnName.Equals("Store"))
				{
					if(CommonUIHandler.Instance)
					{
						CommonUIHandler.Instance.FadeIn();
					}
					storeID = 1;
                    // Here mPrevState becomes UPGRADES, so closing the store returns to the
                    // upgrade page.
                    mPrevState = StaticVariables.mGameState;
					StaticVariables.mGameState 		= eGameState.PAGE_ANIMATING;
					StartCoroutine(CloseUpgradePage(0.55f));
					StartCoroutine(ShowStorePage(0.55f));
				}
				else if(_btnName.Equals("Cash"))
				{
					if(CommonUIHandler.Instance)
					{
						CommonUIHandler.Instance.FadeIn();
					}
					storeID = 2;
					mPrevState 						= StaticVariables.mGameState;
					StaticVariables.mGameState 		= eGameState.PAGE_ANIMATING;
					StartCoroutine(CloseUpgradePage(0.55f));
					StartCoroutine(ShowStorePage(0.55f));
				}
				else if(_btnName.Equals("Gems"))
				{
					if(CommonUIHandler.Instance)
					{
						CommonUIHandler.Instance.FadeIn();
					}
					storeID = 3;
					mPrevState 						= StaticVariables.mGameState;
					StaticVariables.mGameState 		= eGameState.PAGE_ANIMATING;
					StartCoroutine(CloseUpgradePage(0.55f));
					StartCoroutine(ShowStorePage(0.55f));
				}
				else if(_btnName.Equals("Play"))
				{
					StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
					if(CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeIn();}
					StartCoroutine(CloseUpgradePage(0.55f));
					// Play on the upgrade page moves on to level selection; the game itself starts
					// from that page.
					StartCoroutine(ShowLevelSelectionPage(0.55f));
				}
				break;
			default:				
				break;
		}
	}
	
	public void watchandearn(){
		// Asks the ad manager for a reward video with the value 1000.
		AdManager.instance.ShowRewardVideo (1000);
	}
	public void OnPlayClick()
	{
		// The current level's membership in the four level lists picks the scene, and the first
		// list that holds it wins. If no list holds it, str_SceneToLoad keeps its previous value,
		// and LoadingScene is loaded either way.
		if(StaticVariables._Scene1_Levels.Contains(StaticVariables.iCurrentLevel))
		{
			StaticVariables.str_SceneToLoad = "City01_Baking";
		}
		else if(StaticVariables._Scene2_Levels.Contains(StaticVariables.iCurrentLevel))
		{
			StaticVariables.str_SceneToLoad = "City02_Final";
		}
		else if(StaticVariables._Scene3_Levels.Contains(StaticVariables.iCurrentLevel))
		{
			StaticVariables.str_SceneToLoad = "City01_Baking 1";
		}
		else if(StaticVariables._Scene4_Levels.Contains(StaticVariables.iCurrentLevel))
		{
			StaticVariables.str_SceneToLoad = "City04_Final";
		}
		
		SceneManager.LoadScene("LoadingScene");
	}
	
	void checkForSoundButtons()
	{
		// Status 0 shows "Sound On" and any other value shows "Sound Off".
		if(StaticVariables.iSoundStatus==0)
		{
			Sound_text.text = "Sound On" ;
		}
		else
		{
			Sound_text.text = "Sound Off" ;
		}
	}
	#region SOCIAL_RESPONSE
	public void OnSignedInResponse()
	{
		spr_SignIn.SetActive(false);
        spr_SignOut.SetActive(true);
    }
	public void OnSignedOutResponse()
	{
		spr_SignIn.SetActive(true);
        spr_SignOut.SetActive(false);
    }
	void CheckSignInState()
	{
		// Exactly one of the two sign-in sprites is shown, matching the reported sign-in status.
		if(ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.SIGNIN_BUTTON))
		{
			OnSignedInResponse();
		}
		else
		{
			OnSignedOutResponse();
		}
	}
	
	public void OnInAppReturn(eBUTTON_CALL_STATE mState)
	{
	}
	#endregion
	void SetUnlockButtonVisibility()
	{
		int iValue = 0;
		bool aValue = false;
		// Hides the No Ads button once the NO_ADS status is reported as set.
		if(ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.NO_ADS))
		{
			btn_NoAds.SetActive(false);
		}
		if(iValue==1)
		{
			btn_UnlockLevels_Store.SetActive(false);
			btn_UnlockLevels_LS.SetActive(false);
			if(StaticVariables.mGameState == eGameState.LEVEL_SELECTION)
			{
				SetCanvasPosition();
			}
			
			if(obj_LevelSelection_PopUp.activeInHierarchy)
				obj_LevelSelection_PopUp.SetActive(false);
			
		}
		
		if(aValue)
		{
			btn_UnlockVehicles_Store.SetActive(false);
		}
		
		if((iValue == 1) && (aValue))
		{
			btn_UnlockAll.SetActive(false);
		}
	}
	void SetSocialButtonVisibility()
	{
		if(ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.RATE_BUTTON))
		{
			btn_Rate.SetActive(false);
		}
	}
	void SetPlusButtonState(bool Visibility)
	{
		obj_PlusButton.SetActive(Visibility);
		obj_PlusGemButton.SetActive(Visibility);

        // The click animation on each button's parent is switched along with it, so a hidden
        // button's parent does not animate.
        obj_PlusButton.transform.parent.GetComponent<ButtonClickAnimation>().enabled = Visibility ;
        obj_PlusGemButton.transform.parent.GetComponent<ButtonClickAnimation>().enabled = Visibility;
    }
	void SetFree500ButtonState(bool Visibility)
	{
        obj_WatchEarn.SetActive(Visibility);
    }
    void SetGiftButtonState(bool Visibility)
    {
        obj_Gift.SetActive(Visibility);
    }
    void SetBackButtonState(bool Visibility)
    {
        obj_Back.SetActive(Visibility);
    }
    IEnumerator ShowMenuPage(float delay=0f)
    {
        yield return new WaitForSeconds(delay);

        // The menu uses none of the three backgrounds, so all are turned off before it enters.
        pagesbg.enabled = false;
        upgradebg.enabled = false;
        gunbg.enabled = false;

        if (CommonUIHandler.Instance)
		{
			CommonUIHandler.Instance.FadeOut();
		}
		StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
		
		SetPlusButtonState(true);
		SetFree500ButtonState(true);
		SetGiftButtonState(true);
		SetBackButtonState(false);

        obj_Menu.SetActive(true);
		FindObjectOfType<CameraAspectRatioModifier>().ChangeFieldOfView(true);
		// The entry animation is given MAIN_MENU and 0.3f; this coroutine itself leaves the state
		// at PAGE_ANIMATING.
		StartCoroutine(obj_Menu.GetComponent<MenuAnimationHandler>().StartEntry(eGameState.MAIN_MENU,0.3f));
        SetSocialButtonVisibility();

        // The daily bonus appears only after the menu has had a second to animate, and only when
        // it is available and not yet claimed, and while the menu is still the page in use.
        yield return new WaitForSeconds(1.0f);
		if(DailyBonusScript.isDailyBonusAvaliable && (DailyBonusScript.i_DailyBonusClaimedState == 0) && StaticVariables.mGameState == eGameState.MAIN_MENU)
		{
			StartCoroutine(ShowDailyBonusPage());
		}
	}
	IEnumerator CloseMenuPage(float delay=0f)
	{
        yield return new WaitForSeconds(delay);
        // pagesbg is switched on as the menu leaves, so the next page has a backdrop during the
        // transition.
        pagesbg.enabled = true;

        StartCoroutine(obj_Menu.GetComponent<MenuAnimationHandler>().ExitAnimation());
	}
	
	IEnumerator ShowUpgradePage(float delay=0f)
	{

        yield return new WaitForSeconds(delay);

        pagesbg.enabled = true; 

        upgradebg.enabled = true;
        gunbg.enabled = true;
        // The state passes through PAGE_ANIMATING and ends as UPGRADES in the same frame, so the
        // upgrade page accepts clicks as soon as it shows.
        StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
		if(CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeOut();}
		FindObjectOfType<CameraAspectRatioModifier>().ChangeFieldOfView(false);

        obj_Upgrades.SetActive(true);
		SetPlusButtonState(true);
		SetFree500ButtonState(false);
		SetGiftButtonState(false);
		SetBackButtonState(false);
		StaticVariables.mGameState = eGameState.UPGRADES;
	}
	IEnumerator CloseUpgradePage(float delay)
	{

        yield return new WaitForSeconds(delay);
        obj_Upgrades.SetActive(false);

        upgradebg.enabled = false;
        gunbg.enabled = false;
       
	}
	IEnumerator ShowStorePage(float delay=0f)
	{
		yield return new WaitForSeconds(delay);
        if(CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeOut();}
		StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
		
		// With a CommonUIHandler, the store opens on storeID's tab and the state stays
		// PAGE_ANIMATING until CloseStorePage runs. Without one, the state falls back to
		// mPrevState.
		if(CommonUIHandler.Instance)
		{
			CommonUIHandler.Instance.OpenStorePage(storeID);
		}
		else {
			StaticVariables.mGameState = mPrevState;
		}
	}
	void CloseStorePage()
	{
		
		Debug.Log("STORE CLOSE::"+mPrevState);
		// The state is restored before the page reopens. A mPrevState other than MAIN_MENU or
		// UPGRADES restores the state but reopens no page.
		StaticVariables.mGameState 		= mPrevState;
        if (CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeOut(); }

        if (mPrevState == eGameState.MAIN_MENU)
        {
            StartCoroutine(ShowMenuPage(0.01f));
        }
        else if (mPrevState == eGameState.UPGRADES)
        {
            StartCoroutine(ShowUpgradePage(0.01f));
        }
		
		
		
	}
	
	void SetCanvasPosition()
	{
		// Lock values are refreshed for every tile before any position is measured.
		foreach(GameObject go in obj_Levels)
		{
			go.GetComponent<LevelDataUI>().SetLockValues();
		}
		float f;
		// Forces the layout positions to be current before they are read.
		Canvas.ForceUpdateCanvases();
		// f is the x distance, in the scroll view's local space, from the content's origin to the
		// tile of the highest unlocked level (iUnlockLevels is 1-based). Adding 220 and assigning
		// the result as the content x puts that tile at a fixed place. Example: content at 0 and
		// tile at 1500 give f = -1500 + 220 = -1280.
		f=_scrRect.transform.InverseTransformPoint(_contentRect.position).x-_scrRect.transform.InverseTransformPoint(obj_Levels[StaticVariables.iUnlockLevels-1].transform.position).x;
		f=f+220;
		_contentRect.anchoredPosition = new Vector2(f, _contentRect.anchoredPosition.y);
		
		// The highest unlocked level becomes the current one, and its details are filled in 0.07 s
		// later by OnLevelClick.
		StaticVariables.iCurrentLevel = StaticVariables.iUnlockLevels;
		Invoke("OnLevelClick",0.07f);
		
		
	}
	
	IEnumerator ShowLevelSelectionPage(float delay=0f)
	{
		yield return new WaitForSeconds(delay);
        if(CommonUIHandler.Instance) { CommonUIHandler.Instance.FadeOut();}
		StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
		// The list is positioned, and the current level reset, before the page becomes active and
		// the state becomes LEVEL_SELECTION.
		SetCanvasPosition();
		#region REMOVE
		
		#region ENABLE_PAGES
		SetPlusButtonState(false);
		SetFree500ButtonState(false);
		SetGiftButtonState(false);
		SetBackButtonState(true);
		obj_LevelSelection.SetActive(true);
		StaticVariables.mGameState = eGameState.LEVEL_SELECTION;
		#endregion
		#endregion
	}
	IEnumerator CloseLevelSelectionPage(float delay=0f)
	{
		
		yield return new WaitForSeconds(delay);
		
		obj_LevelSelection.SetActive(false);
	}
	void OnLevelClick()
	{
		// Levels are 1-based, so iCurrentLevel minus one indexes both obj_Levels and
		// _levelDetails. The tile is marked before the null check, so its highlight changes even
		// without a CommonUIHandler.
		obj_Levels[StaticVariables.iCurrentLevel-1].GetComponent<LevelDataUI>().OnSetSelectedLevel();
		
		if(CommonUIHandler.Instance == null) { return;}
		
		txt_LevelTitle.text 	= ""+ CommonUIHandler.Instance._levelDetails[StaticVariables.iCurrentLevel-1]._Title;
		txt_lvlDes.text			= ""+ CommonUIHandler.Instance._levelDetails[StaticVariables.iCurrentLevel-1]._description;

		txt_ReqBulletVal.text = ""+CommonUIHandler.Instance._levelDetails[StaticVariables.iCurrentLevel-1]._ReqFireRate;

		// Get Level Diff
		int reqFir = CommonUIHandler.Instance._levelDetails[StaticVariables.iCurrentLevel-1]._ReqFireRate;
		// curFir is the selected gun's entry in _bullethitValues, also 1-based, and dif is the
		// required value minus that entry. Example: required 50 and current 40 give 10, which is
		// Medium; 0 or less is Easy, and more than 20 is Difficult.
		int curFir = StaticVariables._bullethitValues[StaticVariables.iSelectedGun-1];
		int dif = reqFir - curFir;
		Debug.Log("DIFF VAL ::" + dif);
		if(dif <= 0)
		{
			status = "Easy";
			txt_Difficulty.color = Color.green;
		}
		else if(dif <= 20)
		{
			status = "Medium";
			txt_Difficulty.color = Color.yellow;
		}
		else
		{
			status = "Difficult";
			txt_Difficulty.color = Color.red;
		}
		txt_Difficulty.text = ""+status;

		// The reward is 500 per level number, capped at 5000. Level 3 gives 1500, and level 12
		// gives 6000, capped to 5000, so every level from 10 up shows 5000.
		int rwrd_val = (StaticVariables.iCurrentLevel) * 500;
		if(rwrd_val > 5000)
		{
			rwrd_val = 5000;
		}
		txt_RewardVal.text = ""+rwrd_val;
	}
	
	public void OnResetOldLevelPage(int no)
	{
		// no is a 1-based level number; only that tile's lock display is refreshed.
		obj_Levels[no-1].GetComponent<LevelDataUI>().SetLockValues();
	}
	
	IEnumerator ShowDailyBonusPage(float delay=0f)
	{
		yield return new WaitForSeconds(delay);
		
		// Clicks are blocked while the popup enters; its handler is given MAIN_MENU.
		StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
		obj_DailyBonus.SetActive(true);
		StartCoroutine(obj_DailyBonus.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.MAIN_MENU));
	}
	IEnumerator CloseDailyBonusPage(float delay=0.1f)
	{
		yield return new WaitForSeconds(delay);
		
		StartCoroutine(obj_DailyBonus.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}
	
	IEnumerator ShowSettingsPage(float delay=0f)
	{
	    yield return new WaitForSeconds(delay);
		
		StaticVariables.mGameState = eGameState.PAGE_ANIMATING;
    
		// Unlike the menu, settings hides the plus buttons and shows the free-coin, gift and Back
		// buttons. It syncs the sign-in and sound labels before its entry animation starts.
		SetPlusButtonState(false);
		SetFree500ButtonState(true);
		SetGiftButtonState(true);
		SetBackButtonState(true);
		obj_Settings.SetActive(true);
		CheckSignInState();
		checkForSoundButtons();

        #region ENABLE_PAGES
     
        StartCoroutine(obj_Settings.GetComponent<PopUpAnimationHandler>().EntryAnimation(eGameState.SETTINGS));
		#endregion
	}
	IEnumerator CloseSettingsPage(float delay=0f)
	{
	    yield return new WaitForSeconds(delay);
		
		// The exit animation is handled by the popup's handler, which also serves the daily bonus.
		StartCoroutine(obj_Settings.GetComponent<PopUpAnimationHandler>().ExitAnimation());
	}
}
