/*
 * Runs one match scene in one of three modes chosen by GameConstants.mode: 0 shows a level's
 * objective, timer dialog and portrait, 1 stages a one-versus-one bout with an intro cutscene, and
 * 2 switches on the practice objects. Start calls InitialValues to switch on the objects for the
 * current mode. After that, FixedUpdate checks player and enemy health on each physics step and
 * can offer a video revive, show the help button or send in the enemy's partner. The pause,
 * restart, menu and revive buttons and the rewarded-video callbacks all drive Time.timeScale. The
 * video callbacks are subscribed in OnEnable, but only while ads are on.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Gameplayscript : MonoBehaviour
{
    [HideInInspector]
    public bool temporaryEditorValue;
    [HideInInspector]
    public int levelNo = 1;

    [HideInInspector]
    public int carNumber = 1;

    public GameObject timeDialogue;
    // remaining player dialogue
    public GameObject remainigPlayersDialogue;

    [Header("Level Mode")]
    // GameOver Script
    public Gameoverscript gameOverScript;

    // Array Of Players Portraits
    public GameObject[] playerPotraits;

    // objective UI for level
    public GameObject objective_UI;
    // text for Objective
    public Text objective_Text;
    // pause text
    public Text pause_Text;

    public SoundManagerScript soundManager_Script;

    // pause Dialog
    public GameObject pauseDialog_UI;

    public GameObject UserCanvas;
	public GameObject pausebtn;
	public GameObject[] levelsobjective;
	public GameObject fight;
    public Animation sidebar;
    public GameObject loadingimages;
    public Sprite[] rankimages;
    public Countdown timer;
    public bool timecheck;
    public Text TimerText;
    public GameObject RewardedvideoDialogue;

    /// <summary>
    /// Only FixedUpdate writes this field in this class, and it only sets it to false, so the
    /// revive offer opens at most once per scene load.
    /// </summary>
    public bool videoUpdateCheck = true;

    /// <summary>
    /// FixedUpdate reads the player's HealthSystem through currentplayer.player and null-checks it
    /// on every step.
    /// </summary>
    public PlayerSpawnPoint currentplayer;
    public GameObject ui,fader;
    public GameObject gameCamera;

    [Header("One VS One Mode")]
    public GameObject OneVSOne;
    public GameObject helpButton;
    public GameObject enemyCheatPartner;
    public GameObject[] enemy1VS1Players;
    
    public EnemyCheatPartner enemyCheatScript;
    /// <summary>
    /// This is the player health threshold for showing the help button in mode 1. Each time it
    /// triggers, it drops by 20: 80, 60, 40, 20, 0.
    /// </summary>
    public int powerPlayerChecker = 80;
    /// <summary>
    /// This is the enemy health threshold for calling in the cheat partner in mode 1. Each time it
    /// triggers, it drops by 30: 80, then 50, then 20.
    /// </summary>
    public int powerEnemyChecker = 80;
    public GameObject[] oneVSoneObjects;

    public GameObject enemyWaveSysytem;

    [Header("Paractice Mode")]
    public GameObject boxingBag;
    public GameObject practiceModeObject;

    [Header("Cutscene")]
    public GameObject cutSceneObject;
    public GameObject cutsceneCamera;
    public GameObject[] cutsceneEnemyArray;
    public Animator enemyAnimator;

    public GameObject[] cutscenePlayerArray;
    public Animator playerAnimator;


    /// <summary>
    /// Because this flag is static, a video reported as loaded keeps counting after the Game scene
    /// reloads. isLoaded sets it and RewardAfterVideoComplete clears it.
    /// </summary>
    static public bool isloaded = false;

    void Awake()
    {

        // A removeaddsStatus of 0 means ads are on. The banner is removed during play, and an
        // interstitial and a rewarded video are loaded ahead of time for the pause button and the
        // revive offer.
        if (MainMenuScript.removeaddsStatus == 0)
        {
            // hide banner and load ads

			MoPubManager.HideBanner ();
			MoPubManager.DestroyBanner ();

            MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);
            MoPubManager.Load_RewardedVideo();
        }


        // The restart and menu buttons turn this loading overlay back on before they leave the
        // scene.
        loadingimages.SetActive(false); 
    }

    void Start()
    {		
        soundManager_Script.commentrySource.Play();

        // initial Values
        InitialValues();
    }

    void FixedUpdate()
    {
        Debug.Log("Clamp : " + Mathf.Clamp(0f, 0f, 4f));


        gameCamera.GetComponent<CameraFollow>().UseWaveAreaCollider = true;

        if (currentplayer.player != null)
        {
            // All four conditions must hold: health at or below 25, a video loaded, the offer not
            // used yet, and the match started. Unity does not run FixedUpdate while timeScale is
            // 0, so no further checks happen until a dialog button or video callback resumes time.
            if (currentplayer.player.GetComponent<HealthSystem>().CurrentHp <= 25 && isloaded && videoUpdateCheck && GameConstants.isGameStarted)
            {
                RewardedvideoDialogue.SetActive(true);
                // Pausing with timeScale 0 holds the match until Revive_No, or the video's reward,
                // close or failure, sets it back to 1.
                Time.timeScale = 0f;
                videoUpdateCheck = false;
            }
        }

        if (currentplayer.player != null)
        {
            // Each trigger shows the help button and lowers the threshold by 20. A large drop
            // catches up over several steps: with health at 30 and the threshold at 80, it
            // triggers at 80, 60 and 40, leaving the threshold at 20.
            if (currentplayer.player.GetComponent<HealthSystem>().CurrentHp <= powerPlayerChecker && GameConstants.mode == 1)
            {
                helpButton.SetActive(true);
                powerPlayerChecker -= 20;
                if(powerPlayerChecker == 0)
                {
                    Debug.Log("power Checker is : " + powerPlayerChecker);
                }
            }
        }

        if(enemyCheatPartner != null)
        {
            // onevsoneobject is 1-based, so opponent 2 is element 1 of enemy1VS1Players.
            if (enemy1VS1Players[GameConstants.onevsoneobject - 1] != null)
            {
                // The partner object is activated, its script's joystick object is hidden and
                // returnBack is cleared. Its coroutine then starts with a 5 second argument, and
                // the threshold drops by 30.
                if (enemy1VS1Players[GameConstants.onevsoneobject - 1].GetComponent<HealthSystem>().CurrentHp <= powerEnemyChecker && GameConstants.mode == 1)
                {
                    Debug.Log("power Checker is : " + powerEnemyChecker);
                    enemyCheatPartner.SetActive(true);
                    enemyCheatScript.joystick.SetActive(false);
                    enemyCheatScript.returnBack = false;
                    enemyCheatScript.StartCoroutine(enemyCheatScript.enemyCheatPartner(5f));
                    powerEnemyChecker -= 30;

                    if (powerEnemyChecker == 0)
                    {
                        Debug.Log("power Checker is : " + powerEnemyChecker);
                    }
                }
            }
        }
        
    }

    void InitialValues()
    {
        // Both objects start hidden in every mode. In mode 1, FixedUpdate shows them later.
        helpButton.SetActive(false);
        enemyCheatPartner.SetActive(false);
        if (GameConstants.mode == 0)
        {
            timeDialogue.SetActive(true);
            remainigPlayersDialogue.SetActive(true);
            cutSceneObject.SetActive(false);
            OneVSOne.SetActive(false);
            // levelNo and carNo are 1-based. For example, level 3 selects levelsobjective[2] and
            // LevelConstants.levelObjective[2].
            levelsobjective[GameConstants.levelNo - 1].SetActive(true);
            playerPotraits[GameConstants.carNo - 1].SetActive(true);
            GameConstants.isGameStarted = true;
            pauseDialog_UI.SetActive(false);
            Debug.Log("objective:" + LevelConstants.levelObjective[GameConstants.levelNo - 1]);
            objective_Text.text = LevelConstants.levelObjective[GameConstants.levelNo - 1];
            practiceModeObject.SetActive(false);
        }
        if (GameConstants.mode == 1)
        {
            timeDialogue.SetActive(false);
            remainigPlayersDialogue.SetActive(false);
            GameConstants.isGameStarted = true;
            oneVSoneObjects[GameConstants.onevsoneobject - 1].SetActive(true);
            OneVSOne.SetActive(true);
            // This must be fetched here, because FixedUpdate's enemy check calls enemyCheatScript
            // from the first physics step onward.
            enemyCheatScript = enemyCheatPartner.GetComponent<EnemyCheatPartner>();
            // The static CheatPartner.inflictorOfPlayer is set to the selected opponent object.
            CheatPartner.inflictorOfPlayer = enemy1VS1Players[GameConstants.onevsoneobject - 1];
            playerPotraits[GameConstants.carNo - 1].SetActive(true);
            enemyWaveSysytem = GameObject.FindGameObjectWithTag("EnemyWaveSystem");

            // The animators are taken from the arrays before playCutscene starts, because the
            // coroutine only reads enemyAnimator and playerAnimator.
            cutsceneCamera.SetActive(true);
            
            // getting enemy object
            enemyAnimator = cutsceneEnemyArray[GameConstants.onevsoneobject - 1].GetComponent<Animator>();
            // getting player object
            playerAnimator = cutscenePlayerArray[GameConstants.carNo - 1].GetComponent<Animator>();

            StartCoroutine(playCutscene(5f));
            practiceModeObject.SetActive(false);
        }
        // Practice mode only swaps the cutscene off and the practice objects on. It does not set
        // isGameStarted here.
        if (GameConstants.mode == 2)
        {
            cutSceneObject.SetActive(false);
            practiceModeObject.SetActive(true);
        }

    }

    /// <summary>
    /// Hides the real opponent and the gameplay UI, plays the opponent's intro clip and then the
    /// player's, and finally restores both. Each clip is chosen by a number from 1 to 3 and driven
    /// by its own animator bool. With delay 5 and both numbers in range, the sequence lasts 0.5 +
    /// (5+3+7) + 1 + (5+3+3) + 1 = 28.5 seconds of scaled time, so pausing stretches it. A number
    /// outside 1 to 3 skips that clip but keeps the fades.
    /// </summary>
    IEnumerator playCutscene(float delay)
    {
        yield return new WaitForSeconds(0.5f);
        enemy1VS1Players[GameConstants.onevsoneobject-1].SetActive(false);
        ui.SetActive(false);

        Debug.Log("NAme OF the Player enemy : " + enemy1VS1Players[GameConstants.onevsoneobject-1].name);


        if (GameConstants.onevsoneobject == 1)
        {
            cutsceneEnemyArray[GameConstants.onevsoneobject-1].SetActive(true);
            yield return new WaitForSeconds(delay);
            enemyAnimator.SetBool("HandMove", true);
            yield return new WaitForSeconds(3f);
            enemyAnimator.SetBool("HandMove", false);
            yield return new WaitForSeconds(7f);
            cutsceneEnemyArray[GameConstants.onevsoneobject-1].SetActive(false);
        }
        if (GameConstants.onevsoneobject == 2)
        {
            cutsceneEnemyArray[GameConstants.onevsoneobject-1].SetActive(true);
            yield return new WaitForSeconds(delay);
            enemyAnimator.SetBool("VictoryMove", true);
            yield return new WaitForSeconds(3f);
            enemyAnimator.SetBool("VictoryMove", false);
            yield return new WaitForSeconds(7f);
            cutsceneEnemyArray[GameConstants.onevsoneobject-1].SetActive(false);
        }
        if (GameConstants.onevsoneobject == 3)
        {
            cutsceneEnemyArray[GameConstants.onevsoneobject-1].SetActive(true);
            yield return new WaitForSeconds(delay);
            enemyAnimator.SetBool("JumpRotation", true);
            yield return new WaitForSeconds(3f);
            enemyAnimator.SetBool("JumpRotation", false);
            yield return new WaitForSeconds(7f);

            cutsceneEnemyArray[GameConstants.onevsoneobject-1].SetActive(false);
        }

        // The camera fades to full black over 1 second and back over the next, covering the switch
        // from the enemy clip to the player clip.
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1);
        yield return new WaitForSeconds(1f);
         iTween.CameraFadeTo(0, 1);
        // play player cutscene
        if (GameConstants.carNo == 1)
        {
            cutscenePlayerArray[GameConstants.carNo-1].SetActive(true);
            yield return new WaitForSeconds(delay);
            playerAnimator.SetBool("Moves", true);
            yield return new WaitForSeconds(3f);
            playerAnimator.SetBool("Moves", false);
            yield return new WaitForSeconds(3f);
            cutscenePlayerArray[GameConstants.carNo-1].SetActive(false);
        }
        if (GameConstants.carNo == 2)
        {
            cutscenePlayerArray[GameConstants.carNo - 1].SetActive(true);
            yield return new WaitForSeconds(delay);
            playerAnimator.SetBool("VictoryMove", true);
            yield return new WaitForSeconds(3f);
            playerAnimator.SetBool("VictoryMove", false);
            yield return new WaitForSeconds(3f);

            cutscenePlayerArray[GameConstants.carNo - 1].SetActive(false);
            
        }
        if (GameConstants.carNo == 3)
        {
            cutscenePlayerArray[GameConstants.carNo - 1].SetActive(true);
            yield return new WaitForSeconds(delay);
            playerAnimator.SetBool("MMA_KICK", true);
            yield return new WaitForSeconds(3f);
            playerAnimator.SetBool("MMA_KICK", false);
            yield return new WaitForSeconds(3f);

            cutscenePlayerArray[GameConstants.carNo - 1].SetActive(false);
        }

        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1);
        yield return new WaitForSeconds(1f);
        iTween.CameraFadeTo(0, 1);

        // This returns to gameplay. The fader's alpha is set to 0 to clear any leftover tint, and
        // the bell marks the start of the fight.
        cutsceneCamera.SetActive(false);
        enemy1VS1Players[GameConstants.onevsoneobject-1].SetActive(true);
        ui.SetActive(true);
        fader.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        soundManager_Script.ringBell.Play();
    }

    public void OkObjectiveButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        // Time resumes here because the objective dialog can be shown while paused. The fight
        // banner follows after 2 seconds.
        Time.timeScale = 1f;
        objective_UI.SetActive(false);
        StartCoroutine(AnimationDelayFightButton());
    }

    public void PauseButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        if (MainMenuScript.removeaddsStatus == 0)
        {
            MoPubManager.Show_Interstitial(MoPubManager.interstitial_GO);
        }
        GameConstants.isGamePause = true;
        pauseDialog_UI.SetActive(true);
        // Setting timeScale to 0 freezes physics and scaled waits until ResumeButton_OnClick sets
        // it back to 1.
        Time.timeScale = 0f;
        UserCanvas.SetActive(false);

    }

    public void ResumeButton_OnClick()
    {
        Time.timeScale = 1f;
        if (MainMenuScript.removeaddsStatus == 0)
        {
            // A new interstitial is loaded so the next pause has one ready to show.
            MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);
        }
        soundManager_Script.PlayAudioClip("buttonClick");
		GameConstants.isGamePause = false;
		UserCanvas.SetActive (true);
		pauseDialog_UI.SetActive(false);
    }

    public void RestartButton_OnClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        GameConstants.ResetAllStatic2();
        // timeScale must be back at 1 before RestartDelayNew runs. Its WaitForSeconds counts
        // scaled time and would never finish if restart is pressed from the paused dialog.
        Time.timeScale = 1f;
        loadingimages.SetActive(true);
        StartCoroutine(RestartDelayNew());
    }
    public IEnumerator RestartDelayNew()
    {
        
        yield return new WaitForSeconds(1f);
        SceneManager.LoadSceneAsync("Game");

    }


    public void MainMenuButton_OnClick()
    {
        // timeScale is reset for the same reason as in restart: MainMenuDelay's 2 second wait
        // counts scaled time.
        Time.timeScale = 1f;
        soundManager_Script.PlayAudioClip("buttonClick");
        GameConstants.ResetAllStatic();
        // Clearing this flag makes MainMenuScript open on the main menu instead of jumping to
        // level selection.
        GameConstants.goingToLevelSelection = false;
        loadingimages.SetActive(true);

        if (MainMenuScript.removeaddsStatus == 0) { 
            MoPubManager.ShowBanner();
            MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);
        }
        StartCoroutine(MainMenuDelay(2f));
    }

    IEnumerator MainMenuDelay(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        SceneManager.LoadSceneAsync("MainMenu");
      
    }

    // calling level complete functionality
    public IEnumerator CallLevelComplete(float delayTime)
    {
        // Sets the "comp" bool on the UnitAnimator under the object tagged Player. After the
        // delay, levelComplete is set to true before gameOverScript.LevelComplete runs.
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<UnitAnimator>().SetAnimatorBool("comp",true); 
        soundManager_Script.PlayAudioClip("levelcomplete");
        yield return new WaitForSeconds(delayTime);
        GameConstants.levelComplete = true;
        gameOverScript.LevelComplete();
    }

    // calling level failed functionality;
    public  IEnumerator CallLevelFILED(float delayTime)
    {
         soundManager_Script.PlayAudioClip("levelfailed");
        yield return new WaitForSeconds(delayTime);
        // The flag is set to false before LevelFailed is called.
        GameConstants.levelComplete = false;
        gameOverScript.LevelFailed();
    }

    public IEnumerator AnimationDelayFightButton()
    {
             fight.SetActive(true);
        yield return new WaitForSeconds(2f);
             soundManager_Script.PlayAudioClip("fight");
        // QueueMode.PlayNow starts the clip at once instead of waiting for the current animation
        // to end.
        fight.GetComponent<Animation>().PlayQueued("FightButtonAnimation2", QueueMode.PlayNow);
    }    

    public void DisableGO(GameObject toDisable){
           toDisable.SetActive(false);
        }

    // video functionality
    public void Revive_Yes()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
		// With ads on, time stays at 0 after the dialog closes, and a video callback resumes it.
		// Without ads, play resumes at once and health is not restored.
		if (MainMenuScript.removeaddsStatus == 0) {
			MoPubManager.Show_RewardedVideo ();
		} else {
			Time.timeScale = 1f;
		}
        RewardedvideoDialogue.SetActive(false);
    }

    public void Revive_No()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        // Declining only resumes play. The offer does not come back, because videoUpdateCheck is
        // already false.
        Time.timeScale = 1f;
        RewardedvideoDialogue.SetActive(false);
    }

    void OnEnable()
    {        
		// The handlers are subscribed only while ads are on. OnDisable removes the same four
		// handlers.
		if (MainMenuScript.removeaddsStatus == 0) {
			MoPubManager.onRewardedVideoLoadedEvent += isLoaded;
			MoPubManager.onRewardedVideoReceivedRewardEvent += RewardAfterVideoComplete;
			// Both a failed playback and a closed video lead to ResumeAfterVideo. After a rewarded
			// video, the close resumes time a second time, which has no further effect.
			MoPubManager.onRewardedVideoFailedToPlayEvent += ResumeAfterVideo;
			MoPubManager.onRewardedVideoClosedEvent += ResumeAfterVideo;
		}
    }

    void OnDisable()
    {
		if (MainMenuScript.removeaddsStatus == 0) {
			MoPubManager.onRewardedVideoLoadedEvent -= isLoaded;
			MoPubManager.onRewardedVideoReceivedRewardEvent -= RewardAfterVideoComplete;
			MoPubManager.onRewardedVideoFailedToPlayEvent -= ResumeAfterVideo;
			MoPubManager.onRewardedVideoClosedEvent -= ResumeAfterVideo;
		}
    }

    public void isLoaded(string adUnitId)
    {
        print("This is my Video Loaded funtion that tells me about video is loaded or not");
        isloaded = true;
    }

    public void RewardAfterVideoComplete(MoPubManager.RewardedVideoData rewardedVideoData)
    {
        print("This is my  reward function");
        // Clearing isloaded means the video is spent, so another revive offer needs a new loaded
        // event. Health is set to 50 rather than raised by it, and SendUpdateEvent pushes the new
        // value to listeners.
        isloaded = false;
        currentplayer.player.GetComponent<HealthSystem>().CurrentHp = 50;
        currentplayer.player.GetComponent<HealthSystem>().SendUpdateEvent();
        Time.timeScale = 1f;
    }

    // a skipped or failed video pays no reward, but the match goes on
    public void ResumeAfterVideo(string adUnitId)
    {
        Time.timeScale = 1f;
    }

    public void ShowVideo()
    {
		// Unlike Revive_Yes, this calls Show_RewardedVideo whatever the ad status is, and it
		// resumes time at once only when ads are removed.
		MoPubManager.Show_RewardedVideo ();
		if (MainMenuScript.removeaddsStatus != 0) {
			Time.timeScale = 1f;
		}
        RewardedvideoDialogue.SetActive(false);
    }

}
