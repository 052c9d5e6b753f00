/*
 * Runs the main menu. On first launch it seeds PlayerPrefs with starting values and it reads the
 * ad status into a static flag that every scene checks. Its buttons set GameConstants.mode to 0
 * for levels, 1 for one-versus-one or 2 for practice, and Gameplayscript later branches on that
 * value. Panel switches and scene loads wait 2 seconds behind a loading image. The settings dialog
 * syncs its toggles from the stored music and sound flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour {

    // main menu UI
    public GameObject mainMenu_UI;
    // level selection
    public GameObject levelSelection_UI;
    // exit dialog
    public GameObject exit_Dialog;
	// oneVsOne UI
	public GameObject oneVsOne_UI;
    // sound manager
    public SoundManagerScript soundManager_Script;
    // loading image
    public GameObject loading_image;

    // setting objects
    public GameObject MusicOff,MusicOn,SoundOn,SoundOff,SettingsDialog;

	public GameObject johnMainMenu;

	//player selection 1 vs 1
	public OneVSOne_UI onevsone;

    /// <summary>
    /// This flag is static, so it stays false across later loads of this scene.
    /// </summary>
    public static bool needToShow = true;

	//checking for removeadds
    public static int removeaddsStatus;

	// Use this for initialization
	void Start () {
        // initial values for 1st time
        InitialValues();

		oneVsOne_UI.SetActive (false);

        // if user goes back to main menu from level selection
        if(GameConstants.goingToLevelSelection)
        {
            mainMenu_UI.SetActive(false);
            levelSelection_UI.SetActive(true);
            GameConstants.goingToLevelSelection = false;
        }
        if(needToShow)
        {
            needToShow = false;
        }

        // This is read after InitialValues, so on first launch the key already holds 0.
        removeaddsStatus = PlayerPrefs.GetInt("removeadds");
    }

    void Update()
    {
        // On Android the back key arrives as Escape, so pressing back opens the exit dialog.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Exit_Button();
        }
    }
    void InitialValues()
    {
        // Defaults are written only while the "initialvalue" key is missing or 0, and it is set to
        // 1 straight after.
        if (PlayerPrefs.GetInt("initialvalue", 0) == 0)
        {
            PlayerPrefs.SetInt("xplevel", 500);
            PlayerPrefs.SetInt("cash", 1000);
            PlayerPrefs.SetInt("unlocklevel", 1);
            PlayerPrefs.SetString("steeringmode", "wheel");
            PlayerPrefs.SetInt("initialvalue", 1);
            PlayerPrefs.SetInt("removeadds", 0);
        }
    }
    public void Play()
    {
        // Mode 0 is level play; Gameplayscript.InitialValues reads this value.
        GameConstants.mode = 0;
       
        soundManager_Script.PlayAudioClip("buttonClick");
		if (removeaddsStatus == 0) {
            MoPubManager.Show_Interstitial(MoPubManager.interstitial_MM);
        }
        loading_image.SetActive(true);
        StartCoroutine(delayMainMenu(2f));

        Debug.Log("button");
    }

    IEnumerator delayMainMenu(float delay)
    {
        yield return new WaitForSeconds(delay);

        mainMenu_UI.SetActive(false);
        levelSelection_UI.SetActive(true);
        loading_image.SetActive(false);
    }

    public void MoreAppsButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        GameUtilities.moreAppsLink();
    }

    public void RateUsButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        GameUtilities.rateUsLink();
    }

    public void Yes_ExitButton_OnClick()
    {
        Debug.Log("*** Application Quit ***");
        soundManager_Script.PlayAudioClip("buttonClick");
        Application.Quit();
    }

    public void No_ExitButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        exit_Dialog.SetActive(false);
    }

    public void Exit_Button()
    {
		if (removeaddsStatus == 0) {
			MoPubManager.Show_Interstitial (MoPubManager.interstitial_MM);
		}
        soundManager_Script.PlayAudioClip("buttonClick");
        exit_Dialog.SetActive(true);
    }

    public void Music_Off()
    {
        Debug.Log("Button is clicked");
        soundManager_Script.TurnOffMusic();
        MusicOff.SetActive(true);
        MusicOn.SetActive(false);
		GameConstants.isGameMusic = false;
    }

    public void Music_On()
    {
        soundManager_Script.TurnOnMusic();
        MusicOff.SetActive(false);
        MusicOn.SetActive(true);
		GameConstants.isGameMusic = true;
    }

    public void Sound_Off()
    {
        soundManager_Script.TurnOffSound();
        SoundOff.SetActive(true);
        SoundOn.SetActive(false);
		GameConstants.isGameSound = false;
    }

    public void Sound_On()
    {
        soundManager_Script.TurnOnSound();
        SoundOff.SetActive(false);
        SoundOn.SetActive(true);
		GameConstants.isGameSound = true;
    }
    public void SettingsShow()
    {
        SettingsDialog.SetActive(true);
        soundManager_Script.PlayAudioClip("buttonClick");
        // Calling Music_On or Music_Off sets the toggle images to the stored flag and also applies
        // the setting to the sound manager again.
        if (GameConstants.isGameMusic)
        {
			Debug.Log ("here setting shwo");
            Music_On();
        }
        else
        {
            Music_Off();
        }
        if (GameConstants.isGameSound)
        {
            Sound_On();
        }
        else
        {
            Sound_Off();
        }
    }
    public void Settings_Ok()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        SettingsDialog.SetActive(false);
    }

	public void oneVsOneButton()
	{
		johnMainMenu.SetActive (false);
		soundManager_Script.PlayAudioClip("buttonClick");
		GameConstants.mode = 1;

		loading_image.SetActive(true);
		StartCoroutine (delayOneVSOne (2f));
	}

	IEnumerator delayOneVSOne(float delay)
	{
		yield return new WaitForSeconds (delay);
		levelSelection_UI.SetActive (false);
		mainMenu_UI.SetActive (false);
		oneVsOne_UI.SetActive (true);
		loading_image.SetActive (false);
		// Pre-selects player 1 once the one-versus-one panel is visible.
		onevsone.playerSelectButton(1);
	}

    public void practiceButton()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        GameConstants.mode = 2;

        loading_image.SetActive(true);
        StartCoroutine(delayPractice(2f));
    }

    IEnumerator delayPractice(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Practice skips level selection and goes straight to the CarSelection scene.
        SceneManager.LoadSceneAsync("CarSelection");
    }

    public void MoreAppsLinks(string url)
    {
        Application.OpenURL(url);
    }
}
