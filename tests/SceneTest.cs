/*
 * Base for the menu tests: each test starts from wiped prefs, builds the menu scene with Load and
 * presses buttons with Click, and Dispose destroys the scene root. Tests run one at a time because
 * they share static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from no saved progress and the menu scene as the example builds it.
public abstract class SceneTest : IDisposable
{
	protected MenuScene scene;
	protected MenuHandler menu { get { return scene.menu; } }

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		StaticVariables.str_SceneToLoad = "MenuSceneNew";
	}

	protected void Load(int unlockedLevels = 1, float seconds = 1.5f)
	{
		StaticVariables.iUnlockLevels = unlockedLevels;
		scene = MenuScene.Load();
		PlayerLoop.Run(seconds);
	}

	protected static void Click(string button, float seconds = 1f)
	{
		MenuHandler.Instance.OnButtonClick(button);
		PlayerLoop.Run(seconds);
	}

	protected void OpenLevelSelection(int unlockedLevels)
	{
		Load(unlockedLevels);
		Click("Play");
		// The first Play goes to upgrades; the second opens level selection.
		Click("Play");
	}

	protected static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		// Console output is restored even if the action throws.
		try { action(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	public void Dispose()
	{
		// scene stays null when a test never calls Load.
		if (scene != null) { UnityEngine.Object.Destroy(scene.root); }
	}
}
