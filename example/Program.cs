/*
 * Drives the menu scene from the console. Each key=value program argument is saved in PlayerPrefs
 * before the scene is built. Then every typed line becomes one call into the scene's handlers,
 * followed by a run of simulated frames and a printed status. Status reads pages, counters, tiles,
 * camera and character state straight from the objects MenuScene wired.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the menu scene from typed lines; see README.md for the commands.
foreach (string arg in args)
{
	// Split at the first '=' only, so a value may hold '='; a whole number such as 3 is saved with
	// SetInt, anything else with SetString.
	string[] pair = arg.Split('=', 2);
	if (int.TryParse(pair[1], out int number)) { PlayerPrefs.SetInt(pair[0], number); }
	else { PlayerPrefs.SetString(pair[0], pair[1]); }
}
MenuScene scene = MenuScene.Load();
// These frames let Start, Update and waiting coroutines run before the first status is printed.
PlayerLoop.Run(1.5f);
Console.WriteLine(Status());

string[] withArgument = { "level", "press", "wear", "ai" };
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) { continue; }
	try
	{
		// For 'level 3 0.5' argc is 2, so the time is words[2], 0.5; 'watch' alone runs the
		// default 1.5 s.
		int argc = withArgument.Contains(words[0]) ? 2 : 1;
		// InvariantCulture makes '0.5' parse the same under any system locale.
		float seconds = words.Length > argc ? float.Parse(words[argc], CultureInfo.InvariantCulture) : 1.5f;
		Play(words[0], argc == 2 ? words[1] : null);
		PlayerLoop.Run(seconds);
	}
	catch (Exception e) { Console.WriteLine("! " + e.Message); }
	Console.WriteLine(Status());
}

void Play(string command, string argument)
{
	AIAnimationHandler ai = scene.character;
	switch (command)
	{
		case "level":
			LevelDataUI tile = scene.tiles[int.Parse(argument) - 1];
			// A tile whose Image has raycastTarget off counts as locked, so OnButton is not
			// called.
			if (tile.GetComponent<Image>().raycastTarget) { tile.OnButton(); }
			else { Console.WriteLine("level " + argument + " is locked: the tap does not reach it"); }
			break;
		case "watch": scene.menu.watchandearn(); break;
		case "claim": scene.dailyBonus.OnClaim(); break;
		case "storeclose": scene.commonUI.OnStoreClose(); break;
		case "unlockall": StaticVariables.Unlockalllevels = "true"; break;
		case "press":
			GameObject bar = argument == "gems" ? scene.gemBar : scene.coinBar;
			// Only enabled ButtonClickAnimation components get the press; 'press gems' picks the
			// gem bar, any other word the coin bar.
			foreach (ButtonClickAnimation handler in bar.GetComponents<ButtonClickAnimation>().Where(h => h.enabled))
			{
				handler.OnPointerDown(new PointerEventData());
			}
			break;
		case "wear":
			// The field is looked up by its exact name, e.g. 'wear Hat'; an unknown name gives
			// null, and the NullReferenceException on the next line is printed by the loop.
			var flag = typeof(Wearables).GetField(argument);
			flag.SetValue(ai._wearablesRef, !(bool)flag.GetValue(ai._wearablesRef));
			ai.SetAccessories();
			break;
		// Parsed case-insensitively, so 'ai run' selects Run.
		case "ai": ai.ChangeState(Enum.Parse<eANIMATIONSTATE>(argument, true)); break;
		case "injure": ai.SetInjury(); break;
		// Any other command word is passed to MenuHandler as a button name.
		default: MenuHandler.Instance.OnButtonClick(command); break;
	}
}

string Status()
{
	MenuHandler menu = scene.menu;
	CommonUIHandler ui = scene.commonUI;
	GameObject[] pages = { menu.obj_Menu, menu.obj_Settings, menu.obj_DailyBonus, menu.obj_Upgrades, menu.obj_LevelSelection, menu.obj_LevelSelection_PopUp, ui.obj_Fade };
	// FindIndex gives -1 when no tab is active, so tab reads 0; CashTab active gives 2.
	int tab = Array.FindIndex(ui.obj_StoreTabs, t => t.activeSelf) + 1;
	AIAnimationHandler ai = scene.character;
	Animator animator = ai.GetComponent<Animator>();
	GameObject[] accessories = { ai.obj_Gun, ai.obj_Hat, ai.obj_Suitcase, ai.obj_Headphone, ai.obj_Bag, ai.obj_suicideBomb, ai.obj_Phone };
	// Animator.GetBool reports a set trigger as true, so this lists each trigger that has been
	// set.
	string[] triggers = { "Idle", "Walk", "Run", "Dead", "ShootPlayer", "KneeDown" };
	return string.Join(Environment.NewLine,
		"== state " + StaticVariables.mGameState + " | pages: " + string.Join(" ", pages.Where(p => p.activeInHierarchy).Select(p => p.name)
			.Concat(ui.obj_Store.activeSelf ? new[] { "Store(tab " + tab + ")" } : new string[0])),
		"   coins " + ui.txt_Coins.text + " gems " + ui.txt_Diamonds.text + " | sound label '" + menu.Sound_text.text + "' volume " + AudioListener.volume
			+ " | rate " + (menu.btn_Rate.activeSelf ? "shown" : "hidden") + " | sign-in " + (menu.spr_SignIn.activeSelf ? "SignIn" : "") + (menu.spr_SignOut.activeSelf ? "SignOut" : ""),
		"   details '" + menu.txt_LevelTitle.text + "' '" + menu.txt_lvlDes.text + "' fire " + menu.txt_ReqBulletVal.text + " " + menu.txt_Difficulty.text + " " + menu.txt_Difficulty.color
			+ " reward " + menu.txt_RewardVal.text,
		"   level current " + StaticVariables.iCurrentLevel + " unlocked " + StaticVariables.iUnlockLevels
			+ " | locked " + string.Join(",", scene.tiles.Where(t => t.LockImg.activeSelf).Select(t => t.iLevelNo))
			+ " | selected " + string.Join(",", scene.tiles.Where(t => t.SelectedImg.activeSelf).Select(t => t.iLevelNo))
			+ " | scroll " + menu._contentRect.anchoredPosition.x,
		"   scene " + SceneManager.GetActiveScene().name + " (to load " + StaticVariables.str_SceneToLoad + ") | field of view " + scene.camera.fieldOfView
			+ " | bars " + scene.coinBar.transform.localScale + " " + scene.gemBar.transform.localScale,
		"   character AnimVal " + animator.GetInteger("AnimVal") + " Gun " + animator.GetBool("Gun") + " Suitcase " + animator.GetBool("Suitcase") + " Injury " + animator.GetBool("Injury")
			+ " triggers " + string.Join(",", triggers.Where(animator.GetBool)) + " | agent " + (ai.GetComponent<NavMeshAgent>().enabled ? "on" : "off")
			+ " | shows " + string.Join(",", accessories.Where(o => o.activeSelf).Select(o => o.name)));
}
