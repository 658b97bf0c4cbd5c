/*
 * Drives the menu scene through SceneTest's Load and Click helpers, then asserts the game state,
 * which panels are active, texts, audio and static values. Each helper advances the player loop by
 * a set number of seconds, and that timing decides whether a delayed popup or a page animation has
 * finished. Printed captures console output, so calls to the store, ads and promo page are checked
 * by their printed text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Start_ForcesSoundOnPlaysMenuMusicAndShowsTheMenu()
	{
		// Sound is switched off and muted before Load, so the asserts below show startup forcing
		// both back on.
		StaticVariables.iSoundStatus = 0;
		AudioListener.volume = 0f;
		StaticVariables.iTotalCoins = 250;
		Load();
		Assert.Equal(eGameState.MAIN_MENU, StaticVariables.mGameState);
		Assert.True(menu.obj_Menu.activeSelf);
		Assert.Equal(1, StaticVariables.iSoundStatus);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("MenuMusic", scene.sounds.src_Music.clip.name);
		Assert.True(scene.sounds.src_Music.isPlaying);
		// Prefs are wiped by the SceneTest constructor, so this value is written during startup;
		// the null default would fail the assert if it were absent.
		Assert.Equal("false", PlayerPrefs.GetString(StaticVariables.gun5unlocked, null));
		Assert.Equal("250", scene.commonUI.txt_Coins.text);
	}

	[Fact]
	public void DailyBonus_ShownASecondAfterTheMenu_ClaimedOnceAndNotShownAgain()
	{
		// After only 0.9 s the bonus is still hidden; the next 0.6 s brings the total to 1.5 s,
		// past the one-second delay.
		Load(1, 0.9f);
		Assert.False(menu.obj_DailyBonus.activeSelf);
		PlayerLoop.Run(0.6f);
		Assert.True(menu.obj_DailyBonus.activeSelf);
		scene.dailyBonus.OnClaim();
		PlayerLoop.Run(1f);
		Assert.Equal("500", scene.commonUI.txt_Coins.text);
		Assert.False(menu.obj_DailyBonus.activeSelf);
		// A second claim leaves the total at 500, so the bonus pays only once.
		scene.dailyBonus.OnClaim();
		Assert.Equal(500, StaticVariables.iTotalCoins);
		// Leaving the menu and returning through Settings and Back does not bring the bonus back.
		Click("Settings");
		Click("Back", 2f);
		Assert.True(menu.obj_Menu.activeSelf);
		Assert.False(menu.obj_DailyBonus.activeSelf);
	}

	[Fact]
	public void DailyBonus_CloseWithoutClaimHidesIt()
	{
		Load();
		Click("DailyBonusClose");
		Assert.False(menu.obj_DailyBonus.activeSelf);
		Assert.Equal(0, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void DailyBonus_NotShownOnceTheMenuIsLeft()
	{
		// Loading for only 0.7 s leaves the menu before the bonus is due, and it never appears on
		// the upgrades page.
		Load(1, 0.7f);
		Click("Play");
		Assert.False(menu.obj_DailyBonus.activeSelf);
		Assert.Equal(eGameState.UPGRADES, StaticVariables.mGameState);
	}

	[Theory]
	[InlineData("Play")]
	[InlineData("upgrade")]
	public void MenuToUpgrades_AndBack(string button)
	{
		Load();
		Assert.True(menu.obj_Gift.activeSelf);
		Click(button);
		Assert.Equal(eGameState.UPGRADES, StaticVariables.mGameState);
		Assert.True(menu.obj_Upgrades.activeSelf);
		Assert.False(menu.obj_Menu.activeSelf);
		Assert.False(menu.obj_Gift.activeSelf);
		Assert.False(menu.obj_Back.activeSelf);
		Assert.False(scene.commonUI.obj_Fade.activeSelf);
		// The camera's field of view narrows to 45 on the upgrades page and returns to 60 on the
		// menu.
		Assert.Equal(45f, scene.camera.fieldOfView);
		Click("Back", 1.5f);
		Assert.Equal(eGameState.MAIN_MENU, StaticVariables.mGameState);
		Assert.True(menu.obj_Menu.activeSelf);
		Assert.False(menu.obj_Upgrades.activeSelf);
		Assert.Equal(60f, scene.camera.fieldOfView);
	}

	[Fact]
	public void Settings_ShowsSignInAndSound_SoundsFlipsTheSound_BackReturns()
	{
		Load();
		Click("Settings");
		Assert.Equal(eGameState.SETTINGS, StaticVariables.mGameState);
		Assert.True(menu.obj_Settings.activeSelf);
		Assert.True(menu.obj_Back.activeSelf);
		Assert.True(menu.spr_SignIn.activeSelf);
		// The label names the action the button will take, so it reads "Sound Off" while sound is
		// on.
		Assert.Equal("Sound Off", menu.Sound_text.text);
		Click("Sounds", 0.2f);
		Assert.Equal(0, StaticVariables.iSoundStatus);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("Sound On", menu.Sound_text.text);
		Click("Sounds", 0.2f);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("Sound Off", menu.Sound_text.text);
		Click("Back", 1.5f);
		Assert.Equal(eGameState.MAIN_MENU, StaticVariables.mGameState);
		Assert.False(menu.obj_Settings.activeSelf);
		Assert.True(menu.obj_Menu.activeSelf);
	}

	[Fact]
	public void SignIn_AnsweredSignedOut_SignedInResponseShowsSignOut()
	{
		Load();
		Click("Settings");
		// The sign-in sprite is hidden first, so seeing it shown again proves the SignIn click was
		// answered as signed out.
		menu.spr_SignIn.SetActive(false);
		Click("SignIn", 0.1f);
		Assert.True(menu.spr_SignIn.activeSelf);
		Assert.False(menu.spr_SignOut.activeSelf);
		menu.OnSignedInResponse();
		Assert.False(menu.spr_SignIn.activeSelf);
		Assert.True(menu.spr_SignOut.activeSelf);
	}

	[Theory]
	[InlineData(false, "Store", 1)]
	[InlineData(false, "Cash", 2)]
	[InlineData(false, "Gems", 3)]
	[InlineData(true, "Store", 1)]
	[InlineData(true, "Cash", 2)]
	[InlineData(true, "Gems", 3)]
	public void Store_OpensTheButtonsTab_CloseReturnsToItsPage(bool fromUpgrades, string button, int tab)
	{
		Load();
		scene.dailyBonus.OnClaim();
		if (fromUpgrades) { Click("Play"); }
		Click(button);
		Assert.True(scene.commonUI.obj_Store.activeSelf);
		// Only the tab for the pressed button is active; for example, Cash with tab 2 leaves index
		// 1 on and indices 0 and 2 off.
		for (int i = 0; i < 3; i++) { Assert.Equal(i == tab - 1, scene.commonUI.obj_StoreTabs[i].activeSelf); }
		scene.commonUI.OnStoreClose();
		PlayerLoop.Run(1f);
		Assert.False(scene.commonUI.obj_Store.activeSelf);
		Assert.Equal(fromUpgrades ? eGameState.UPGRADES : eGameState.MAIN_MENU, StaticVariables.mGameState);
		Assert.True((fromUpgrades ? menu.obj_Upgrades : menu.obj_Menu).activeSelf);
	}

	[Fact]
	public void Rate_FreeCoins_Gift_Promo_AskTheStoreAdsAndPromoPage()
	{
		Load();
		// Rate opens the store page, hides its own button and records the rate button's status.
		Assert.Contains("https://example.com/rate", Printed(() => Click("Rate", 0.6f)));
		Assert.False(menu.btn_Rate.activeSelf);
		Assert.True(ExternalInterfaceHandler.Instance.getSocialButtonStatus(eBUTTON_CALL_STATE.RATE_BUTTON));
		Assert.Contains("reward video for 500", Printed(() => Click("FreeCoins", 0.1f)));
		// watchandearn asks for a 1000-coin video, while FreeCoins asks for 500.
		Assert.Contains("reward video for 1000", Printed(() => menu.watchandearn()));
		Assert.Contains("https://example.com/promo", Printed(() => Click("FreeGift", 0.1f)));
		Click("Settings");
		Assert.Contains("https://example.com/promo", Printed(() => Click("Promo", 0.1f)));
		// No reward is delivered by any of these calls, so the coins stay at zero.
		Assert.Equal(0, StaticVariables.iTotalCoins);
	}

	[Fact]
	public void LevelSelection_LocksAboveUnlocked_ScrollsToAndSelectsIt_ShowsDetails()
	{
		// With 3 levels unlocked, tiles 0 to 2 are tappable and tile 3 and above show the lock.
		OpenLevelSelection(3);
		Assert.Equal(eGameState.LEVEL_SELECTION, StaticVariables.mGameState);
		Assert.True(menu.obj_Back.activeSelf);
		Assert.True(scene.tiles[2].GetComponent<Image>().raycastTarget);
		Assert.False(scene.tiles[2].LockImg.activeSelf);
		Assert.True(scene.tiles[3].LockImg.activeSelf);
		Assert.False(scene.tiles[3].GetComponent<Image>().raycastTarget);
		// The content is scrolled so the unlocked tile at index 2 is in view: 220 minus two steps
		// of 300 gives -380.
		Assert.Equal(220f - 2 * 300f, menu._contentRect.anchoredPosition.x);
		Assert.True(scene.tiles[2].SelectedImg.activeSelf);
		Assert.Equal(3, StaticVariables.iCurrentLevel);
		Assert.Equal("LEVEL 3", menu.txt_LevelTitle.text);
		Assert.Equal("60", menu.txt_ReqBulletVal.text);
		Click("Close", 0.1f);
		Assert.False(menu.obj_LevelSelection_PopUp.activeSelf);
		Click("Back");
		Assert.Equal(eGameState.UPGRADES, StaticVariables.mGameState);
		Assert.False(menu.obj_LevelSelection.activeSelf);
	}

	[Theory]
	[InlineData(3, 0, "Easy", 1500)]
	[InlineData(10, 20, "Medium", 5000)]
	[InlineData(11, 21, "Difficult", 5000)]
	public void LevelDetails_DifficultyByFireRateOverTheGun_RewardCappedAt5000(int level, int over, string difficulty, int reward)
	{
		// All 20 levels are unlocked, and the level's required fire rate is set relative to
		// _bullethitValues[0]. Being 0 over gives Easy, 20 over gives Medium and 21 over gives
		// Difficult, so 20 is the upper edge of Medium.
		OpenLevelSelection(20);
		scene.commonUI._levelDetails[level - 1]._ReqFireRate = StaticVariables._bullethitValues[0] + over;
		// The popup opened by OpenLevelSelection is closed before tapping a tile.
		Click("Close", 0.1f);
		scene.tiles[level - 1].OnButton();
		Assert.Equal(difficulty, menu.txt_Difficulty.text);
		Assert.Equal(difficulty == "Easy" ? Color.green : difficulty == "Medium" ? Color.yellow : Color.red, menu.txt_Difficulty.color);
		// Level 3 pays 1500, while levels 10 and 11 both pay 5000, which is the cap.
		Assert.Equal("" + reward, menu.txt_RewardVal.text);
	}

	[Fact]
	public void TileTap_SelectsTheLevelThenLoadsIt_LockedTileOnlyAsksTheStore()
	{
		OpenLevelSelection(3);
		// Tapping an unlocked tile selects it at once but loads only after a delay: after 0.1 s
		// the menu scene is still active, and after 0.5 s more LoadingScene is.
		scene.tiles[1].OnButton();
		PlayerLoop.Run(0.1f);
		Assert.False(scene.tiles[2].SelectedImg.activeSelf);
		Assert.True(scene.tiles[2].UnlockImg.activeSelf);
		Assert.True(scene.tiles[1].SelectedImg.activeSelf);
		Assert.Equal("LEVEL 2", menu.txt_LevelTitle.text);
		Assert.Equal("MenuSceneNew", SceneManager.GetActiveScene().name);
		PlayerLoop.Run(0.5f);
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		Assert.Equal("City02_Final", StaticVariables.str_SceneToLoad);
		// A locked tile only prints a store request; the unlocked count and current level stay
		// unchanged.
		Assert.Contains("unpaid", Printed(() => scene.tiles[3].OnButton()));
		Assert.Equal(3, StaticVariables.iUnlockLevels);
		Assert.Equal(2, StaticVariables.iCurrentLevel);
	}

	[Theory]
	[InlineData(1, "City01_Baking")]
	[InlineData(2, "City02_Final")]
	[InlineData(3, "City01_Baking 1")]
	public void LevelSelectionPlay_FadesThenLoadsTheLevelsScene(int level, string sceneToLoad)
	{
		OpenLevelSelection(level);
		// Play shows the fade first and switches to LoadingScene only after a further 0.2 s, with
		// the level's scene name stored for the loader.
		Click("Play", 0.1f);
		Assert.True(scene.commonUI.obj_Fade.activeSelf);
		Assert.Equal("MenuSceneNew", SceneManager.GetActiveScene().name);
		PlayerLoop.Run(0.2f);
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		Assert.Equal(sceneToLoad, StaticVariables.str_SceneToLoad);
	}

	[Fact]
	public void UnlockAllFlag_RefreshesTheLocksOnceAndIsCleared()
	{
		OpenLevelSelection(3);
		// Setting the flag and running a single short step is enough to refresh the locks and
		// reset the flag to "false".
		StaticVariables.iUnlockLevels = 20;
		StaticVariables.Unlockalllevels = "true";
		PlayerLoop.Run(0.02f);
		Assert.True(scene.tiles[19].UnlockImg.activeSelf);
		Assert.True(scene.tiles[19].GetComponent<Image>().raycastTarget);
		Assert.Equal("false", StaticVariables.Unlockalllevels);
	}

	[Fact]
	public void TapsWhilePageAnimatingAreIgnored()
	{
		Load();
		// Play is given no time, so its page is still animating when Settings is tapped, and that
		// tap is dropped.
		Click("Play", 0f);
		Click("Settings", 1.5f);
		Assert.Equal(eGameState.UPGRADES, StaticVariables.mGameState);
		Assert.False(menu.obj_Settings.activeSelf);
	}

	[Fact]
	public void ButtonBounce_PunchesTheBarAndComesBack_PressesDontStack()
	{
		Load();
		ButtonClickAnimation bounce = scene.coinBar.GetComponent<ButtonClickAnimation>();
		bounce.OnPointerDown(new PointerEventData());
		PlayerLoop.Run(0.12f);
		Assert.NotEqual(Vector3.one, scene.coinBar.transform.localScale);
		// A second press during the punch adds no second iTween component.
		bounce.OnPointerDown(new PointerEventData());
		Assert.Single(scene.coinBar.GetComponents<iTween>());
		// Once the punch time passes, iTween's Update restores the rest scale and removes itself.
		PlayerLoop.Run(1f);
		Assert.Equal(Vector3.one, scene.coinBar.transform.localScale);
		Assert.Empty(scene.coinBar.GetComponents<iTween>());
	}
}
