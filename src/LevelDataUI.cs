/*
 * Runs one level button in a level-select menu. Once enabled, it labels the button, shows a lock
 * or unlock image against StaticVariables.iUnlockLevels, and blocks clicks on locked levels.
 * Clicking opens the unlock screen if locked; otherwise it stores the level and starts play half a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelDataUI : MonoBehaviour
{

    /// <summary>
    /// Each enabled instance overwrites this, so it holds the button enabled most recently.
    /// </summary>
    public static LevelDataUI mee;

    private bool isLocked;

    public Text _LevelTitle1;
    public Text _LevelTitle2;


    public GameObject LockImg;
    public GameObject UnlockImg;
    public GameObject SelectedImg;


    public int iLevelNo = 1;

    void OnEnable()
    {
        mee = this;
        Invoke("SetLockValues", 0.05f);
    }

    public void SetLockValues()
    {
        _LevelTitle1.text = "LEVEL " + iLevelNo;
        _LevelTitle2.text = "LEVEL " + iLevelNo;
        LockImg.SetActive(false);
        UnlockImg.SetActive(false);

        SelectedImg.SetActive(false);
        // With iUnlockLevels at 3, levels 1 to 3 show unlocked and level 4 shows locked.
        if (iLevelNo <= StaticVariables.iUnlockLevels)
        {
            isLocked = false;
            UnlockImg.SetActive(true);
            GetComponent<Image>().raycastTarget = true;
        }
        else
        {
            isLocked = true;
            LockImg.SetActive(true);
            GetComponent<Image>().raycastTarget = false;
        }

    }

    public void OnSetSelectedLevel()
    {
        Debug.Log("SELECTED LEVEL::" + iLevelNo);
        UnlockImg.SetActive(false);
        SelectedImg.SetActive(true);
    }

    public void OnButton()
    {
        Debug.Log("BUTTON");
        if (isLocked)
        {
            MenuHandler.Instance.OnButtonClick("UnlockLevels");
        }
        else if (!isLocked)
        {
            // The old level must be passed before iCurrentLevel is overwritten on the next line.
            MenuHandler.Instance.OnResetOldLevelPage(StaticVariables.iCurrentLevel);
            StaticVariables.iCurrentLevel = iLevelNo;
            Debug.Log("LEvel No ::" + StaticVariables.iCurrentLevel);
            MenuHandler.Instance.OnButtonClick("Levels");

            Invoke("gotoGame", 0.5f);
        }
    }
    void gotoGame()
    {
        MenuHandler.Instance.OnPlayClick();
    }
}
