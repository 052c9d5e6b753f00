/*
 * Drives the level selection panel. It reads the unlocked level count from PlayerPrefs, swaps the
 * lock sprites on unlocked tiles, and scrolls the tile strip one page at a time. A tap stores the
 * chosen level if it is unlocked and otherwise opens the lock dialog. The start button writes the
 * choice to GameConstants.levelNo, which Gameplayscript later reads, and then loads the
 * CarSelection scene.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour
{
    public SoundManagerScript soundManager_Script;
    public GameObject loadingImage, mainMenu_Objects, levelSelection_UI;
    // level iamge child
    public GameObject levelImage_Child;
    // row of main menu ui
    public GameObject mainMenu_UI;

    // lock dialog
    public GameObject lockDialog;

    // array of all locked images
    public GameObject[] locked_Images;

    // current level number holder
    private int currentLevelNumber;
    // unLocked level number holder
    private int UnLockedLevelNumber = 1;

    // previous level Button
    public GameObject prevLevel_Button;
    // next level Button
    public GameObject nextLevel_Button;

    public Sprite unlock;

    public GameObject l1, l2;

    // Use this for initialization
    void Start()
    {
        if (MainMenuScript.removeaddsStatus == 0)
        {
            MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);
        }
        if (!GameConstants.isvideoplayed)
        {
            GameConstants.isvideoplayed = true;
        }
        InitialValue();
    }
    /// <summary>
    /// Index of the visible page of the tile strip, from 0 to 3.
    /// </summary>
    int pageIndex;

    private void InitialValue()
    {
        // A levelNo of 0 means no level has been chosen yet, so selection starts at level 1.
        if (GameConstants.levelNo == 0)
        {
            currentLevelNumber = GameConstants.levelNo + 1;
        }
        else
        {
            currentLevelNumber = GameConstants.levelNo;
        }

        // GetInt returns 0 for a missing key, which would leave every tile locked. MainMenuScript
        // writes 1 on the first run.
        UnLockedLevelNumber = PlayerPrefs.GetInt("unlocklevel");
        RemoveLockImages();

        // The strip starts on page 0, so the previous button starts greyed.
        prevLevel_Button.GetComponent<Image>().color = Color.gray;
    }

    public void StartButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        loadingImage.SetActive(true);
        GameConstants.levelNo = currentLevelNumber;
        // With this flag set, a later MainMenuScript start opens straight on level selection.
        GameConstants.goingToLevelSelection = true;
        PlayerPrefs.Save();
        StartCoroutine(StartDelay(2f));
    }

    IEnumerator StartDelay(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        SceneManager.LoadSceneAsync("CarSelection");

    }

    public void BackButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        loadingImage.SetActive(true);
        StartCoroutine(MainMenudelay());
    }

    public IEnumerator MainMenudelay()
    {
        yield return new WaitForSeconds(1f);
        // Restores the main menu music clip before showing the main menu again.
        soundManager_Script.audioSource_Component.clip = soundManager_Script.mainmenu_Clip;
        soundManager_Script.audioSource_Component.Play();
        mainMenu_UI.SetActive(true);

        loadingImage.SetActive(false);
        levelSelection_UI.SetActive(false);
    }

    /// <summary>
    /// The page index runs from 0 to 3, and each step moves the strip 900 units. readyToClick
    /// blocks further taps until the tween calls makeReadyToClick.
    /// </summary>
    public void NextButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        prevLevel_Button.GetComponent<Image>().color = Color.white;
        if (pageIndex < 3 && readyToClick)
        {
            pageIndex++;
            if (pageIndex == 3)
            {
                nextLevel_Button.GetComponent<Image>().color = Color.gray;
            }
            // The tween ends by calling makeReadyToClick on this object. iTween finds that method
            // by its name, so renaming it would leave taps blocked forever.
            iTween.MoveTo(levelImage_Child, iTween.Hash("x", levelImage_Child.transform.localPosition.x - 900f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "makeReadyToClick", "oncompletetarget", gameObject));
            readyToClick = false;
        }
    }


    public void PreviousButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        nextLevel_Button.GetComponent<Image>().color = Color.white;
        if (pageIndex > 0 && readyToClick)
        {
            pageIndex--;
            if (pageIndex == 0)
            {
                prevLevel_Button.GetComponent<Image>().color = Color.gray;
            }
            iTween.MoveTo(levelImage_Child, iTween.Hash("x", levelImage_Child.transform.localPosition.x + 900f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "makeReadyToClick", "oncompletetarget", gameObject));
            readyToClick = false;
        }
    }
    bool needToChangeHover;
    bool readyToClick = true;
    void makeReadyToClick(){

        Debug.Log("making it click");
        readyToClick = true;
    }

    public void PressedLeveButton_OnClick(int pressedLeveNumber)
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        // For example, with 3 levels unlocked, tapping level 4 opens the lock dialog and keeps the
        // previous selection.
        if (pressedLeveNumber <= UnLockedLevelNumber)
        {
            currentLevelNumber = pressedLeveNumber;
        }
        else
        {
            lockDialog.SetActive(true);
        }
    }

    public void Locked_OKBUtton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        lockDialog.SetActive(false);
    }

    // remove all lock images
    void RemoveLockImages()
    {
        // Tile a uses element a - 1, so locked_Images needs at least as many entries as the
        // unlocked count.
        for (int a = 1; a <= UnLockedLevelNumber; a++)
        {
            locked_Images[a - 1].GetComponent<Image>().sprite = unlock;
        }
    }

    // Unlock all level
    public void UnlockAllLevels()
    {
        // Unlocking every level also turns ads off: it writes removeadds as 1 and updates the
        // static status that every ad check reads.
        PlayerPrefs.SetInt("unlocklevel", 10);
        UnLockedLevelNumber = PlayerPrefs.GetInt("unlocklevel");
        RemoveLockImages();
        PlayerPrefs.SetInt("removeadds",1);
        MainMenuScript.removeaddsStatus = PlayerPrefs.GetInt("removeadds");
            Debug.Log("UnlockAllLevels");
    }
}
