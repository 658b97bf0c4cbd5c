/*
 * Builds the menu's object tree in code, wiring each handler's public fields to the child objects
 * and components it uses, and returns the scene for a driver to query. Everything is created under
 * a root that stays inactive until the end of Load, so no Awake or OnEnable runs while fields are
 * still empty. The final activation then wakes the handlers together.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the menu scene as its scene file would, with every object and field
/// that the scripts name, then activates it. Art is left out: pages are plain objects.
/// </summary>
public class MenuScene
{
	public GameObject root;
	public CommonUIHandler commonUI;
	public SoundsHandler sounds;
	public MenuHandler menu;
	public Camera camera;
	public DailyBonusScript dailyBonus;
	public GameObject coinBar;
	public GameObject gemBar;
	public LevelDataUI[] tiles;
	public AIAnimationHandler character;

	public static MenuScene Load()
	{
		SceneManager.LoadScene("MenuSceneNew");
		MenuScene scene = new MenuScene { root = Make("MenuScene", null) };
		GameObject root = scene.root;
		// Deactivating the root first holds back Awake on every component added below, since each
		// child's activeInHierarchy stays false until the root is switched on at the end.
		root.SetActive(false);

		CommonUIHandler ui = scene.commonUI = Add<CommonUIHandler>("CommonUI", root);
		ui.obj_Fade = Make("Fade", ui.gameObject, false);
		ui.obj_Store = Make("Store", ui.gameObject, false);
		// Order matters: OpenStorePage(id) shows element id-1, so OpenStorePage(3) shows GemsTab
		// and hides the other two.
		ui.obj_StoreTabs = new[] { Make("StoreTab", ui.obj_Store), Make("CashTab", ui.obj_Store), Make("GemsTab", ui.obj_Store) };
		// Each bar carries a ButtonClickAnimation; Program's press command finds it through the
		// bar object.
		scene.coinBar = Add<ButtonClickAnimation>("CoinBar", ui.gameObject).gameObject;
		scene.gemBar = Add<ButtonClickAnimation>("GemBar", ui.gameObject).gameObject;
		ui.txt_Coins = Add<Text>("Coins", scene.coinBar);
		ui.txt_Diamonds = Add<Text>("Diamonds", scene.gemBar);
		// One entry per level at index n-1, e.g. level 3 gets the title "LEVEL 3" and a required
		// fire rate of 60.
		ui._levelDetails = Enumerable.Range(1, StaticVariables.iTotalLevels).Select(n => new LevelDetails {
			_Title = "LEVEL " + n, _description = "Stop the attack on district " + n, _ReqFireRate = 20 * n }).ToArray();

		SoundsHandler sounds = scene.sounds = Add<SoundsHandler>("Sounds", root);
		sounds.src_Music = Add<AudioSource>("Music", sounds.gameObject);
		sounds.src_Effects = Add<AudioSource>("Effects", sounds.gameObject);
		// A single clip each, at index 0, which the MAIN_MENU and BUTTON_CLICK enum values select.
		sounds.clip_BGSounds = new[] { new AudioClip { name = "MenuMusic" } };
		sounds.clip_Effects = new[] { new AudioClip { name = "ButtonClick" } };

		ExternalInterfaceHandler external = Add<ExternalInterfaceHandler>("ExternalInterface", root);
		external.str_RateURL = "https://example.com/rate";
		external.str_PromoURL = "https://example.com/promo";
		Add<AdManager>("AdManager", root);
		scene.camera = Add<Camera>("Main Camera", root);
		// Added to the camera's own object because the modifier reads GetComponent<Camera> there.
		scene.camera.gameObject.AddComponent<CameraAspectRatioModifier>();

		MenuHandler menu = scene.menu = Add<MenuHandler>("MenuHandler", root);
		GameObject m = menu.gameObject;
		menu.pagesbg = Add<Image>("PagesBG", m);
		menu.upgradebg = Add<Image>("UpgradeBG", m);
		menu.gunbg = Add<Image>("GunBG", m);
		// The menu page starts hidden; its CanvasGroup must exist because MenuAnimationHandler
		// fades the page by writing CanvasGroup.alpha.
		menu.obj_Menu = Make("Menu", m, false);
		menu.obj_Menu.AddComponent<CanvasGroup>();
		menu.obj_Menu.AddComponent<MenuAnimationHandler>();
		menu.btn_Rate = Make("Rate", menu.obj_Menu);
		menu.obj_WatchEarn = Make("WatchEarn", m);
		menu.obj_Gift = Make("Gift", m);
		menu.obj_Back = Make("Back", m);
		menu.obj_PlusButton = Make("Plus", scene.coinBar);
		menu.obj_PlusGemButton = Make("PlusGem", scene.gemBar);

		menu.obj_Settings = Make("Settings", m, false);
		menu.obj_Settings.AddComponent<PopUpAnimationHandler>();
		menu.spr_SignIn = Make("SignIn", menu.obj_Settings);
		menu.spr_SignOut = Make("SignOut", menu.obj_Settings, false);
		menu.txt_SoundOn = Make("SoundOn", menu.obj_Settings);
		menu.txt_SoundOff = Make("SoundOff", menu.obj_Settings);
		menu.Sound_text = Add<Text>("SoundLabel", menu.obj_Settings);

		menu.obj_DailyBonus = Make("DailyBonus", m, false);
		menu.obj_DailyBonus.AddComponent<PopUpAnimationHandler>();
		scene.dailyBonus = menu.obj_DailyBonus.AddComponent<DailyBonusScript>();

		menu.obj_Upgrades = Make("Upgrades", m, false);
		menu.btn_UnlockLevels_Store = Make("UnlockLevels", ui.obj_Store);
		menu.btn_UnlockVehicles_Store = Make("UnlockVehicles", ui.obj_Store);
		menu.btn_UnlockAll = Make("UnlockAll", ui.obj_Store);
		menu.btn_NoAds = Make("NoAds", ui.obj_Store);

		GameObject levels = menu.obj_LevelSelection = Make("LevelSelection", m, false);
		menu.btn_UnlockLevels_LS = Make("UnlockLevels", levels);
		menu._scrRect = Add<ScrollRect>("Scroll", levels);
		GameObject content = Make("Content", menu._scrRect.gameObject);
		// The cast succeeds because every transform built here is created as a RectTransform.
		menu._contentRect = (RectTransform)content.transform;
		// Tiles are kept in level order, so level n is tiles[n-1], as Program's level command
		// assumes.
		scene.tiles = Enumerable.Range(1, StaticVariables.iTotalLevels).Select(n => Tile(n, content)).ToArray();
		menu.obj_Levels = scene.tiles.Select(t => t.gameObject).ToArray();
		GameObject details = menu.obj_LevelSelection_PopUp = Make("Details", levels);
		menu._PlayButtonLS = Make("Play", details);
		menu.txt_LevelTitle = Add<Text>("Title", details);
		menu.txt_lvlDes = Add<Text>("Description", details);
		menu.txt_RewardVal = Add<Text>("Reward", details);
		menu.txt_ReqBulletVal = Add<Text>("FireRate", details);
		menu.txt_Difficulty = Add<Text>("Difficulty", details);

		// Built last and under the still inactive root, so its Awake waits for the activation
		// below even though Character switches the body on.
		scene.character = Character(new Wearables { Hat = true, Phone = true }, root);
		// Behaviours wake child by child in creation order, so CommonUI, Sounds, ExternalInterface
		// and AdManager set their static instance before MenuHandler and the character wake;
		// inactive pages such as Fade, Store and Menu stay asleep.
		root.SetActive(true);
		return scene;
	}

	// Tiles stand 300 apart along the list's content.
	static LevelDataUI Tile(int n, GameObject content)
	{
		LevelDataUI tile = Add<LevelDataUI>("Level" + n, content);
		tile.transform.localPosition = new Vector3(300f * (n - 1), 0f, 0f);
		// Program treats an Image with raycastTarget off as a locked tile that taps cannot reach.
		tile.gameObject.AddComponent<Image>();
		tile.iLevelNo = n;
		tile._LevelTitle1 = Add<Text>("Title1", tile.gameObject);
		tile._LevelTitle2 = Add<Text>("Title2", tile.gameObject);
		tile.LockImg = Make("Lock", tile.gameObject, false);
		tile.UnlockImg = Make("Unlock", tile.gameObject, false);
		tile.SelectedImg = Make("Selected", tile.gameObject, false);
		return tile;
	}

	// A character of the gameplay scenes; its wearables are set before it wakes, as its Awake reads them.
	public static AIAnimationHandler Character(Wearables wearables, GameObject parent)
	{
		// Made inactive so that adding AIAnimationHandler does not wake it before _wearablesRef
		// and the accessory objects are assigned.
		GameObject body = Make("Character", parent, false);
		body.AddComponent<Animator>();
		body.AddComponent<NavMeshAgent>();
		AIAnimationHandler ai = body.AddComponent<AIAnimationHandler>();
		ai._wearablesRef = wearables;
		ai.obj_Gun = Make("Gun", body);
		ai.obj_Hat = Make("Hat", body);
		ai.obj_Suitcase = Make("Suitcase", body);
		ai.obj_Headphone = Make("Headphone", body);
		ai.obj_Bag = Make("Bag", body);
		ai.obj_suicideBomb = Make("SuicideBomb", body);
		ai.obj_Phone = Make("Phone", body);
		// Wakes the handler now if the parent is active, otherwise when the parent is activated.
		body.SetActive(true);
		return ai;
	}

	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		if (parent != null) { go.transform.parent = parent.transform; }
		return go;
	}

	/// <summary>
	/// The new object is active, so the component wakes at once when its parent chain is active and
	/// waits otherwise.
	/// </summary>
	static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}
}
