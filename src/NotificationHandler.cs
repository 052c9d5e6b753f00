using UnityEngine;
using System;
using UnityEngine.UI;
/// <summary>
/// Reward becomes available 240 minutes after the last claim; state survives restarts through the
/// "LaunchDate" and "rewardbutton" PlayerPrefs keys.
/// </summary>
public class NotificationHandler : MonoBehaviour
{
    #region PUBLIC_FIELDS
    [Tooltip("Show the Button if helthbar is full")]
    public GameObject rewardButton;
    [Tooltip("Show the time remaining for next reward ")]
    public GameObject nextReward_TimeButton;
    [Tooltip("Notifation is sent to user about reward ")]
    public GameObject notification_Dialogue;
    [Tooltip("used to show the time remaining for the reward to complete")]
    public Text nextReward_Time_Text;
    public bool reset;
    [Tooltip("reference of audio source")]
    public SoundManagerScript soundManager_Script;
    #endregion

    #region PRIVATE_FIELDS
    //saved the date when the reward was claimed
    string savedDate = string.Empty;
    //time remaining for next reward
    int timeForNext_Reward_Min =240;
    /// <summary>
    /// 240 minutes gives 240 * 60000 = 14,400,000 ms, well inside int range.
    /// </summary>
    int timeForNext_Reward_MilSec;
    //for missed reward notification
    int timeForMissed_Reward_Sec = 10;
    int timeForMissed_Reward_MilSec;
    //for game title
    string gameTitle = GameUtilities.GAME_NAME;
    //for notification message
    string hourlyReward_Text = "Hey Street Fighter ! Your Reward is waiting for you";
    string missedReward_Text = "Oopss! You missed your Daily Reward";
    #endregion

    #region EVENTS
    void Start()
    {
        //converting into miliseconds
        timeForNext_Reward_MilSec = timeForNext_Reward_Min * 60000;
        //converting into miliseconds
        timeForMissed_Reward_MilSec = timeForMissed_Reward_Sec * 1000;
        //getting the saved date
        savedDate = PlayerPrefs.GetString("LaunchDate");
        // A stored 1 means a reward was claimed and the wait is still running, so the timer button
        // shows instead of the reward button.
        if(PlayerPrefs.GetInt("rewardbutton",0) == 1)
        {
            rewardButton.SetActive(false);
            nextReward_TimeButton.SetActive(true);
        }
    }

    void FixedUpdate()
    {
        CalculateTime();
    }
    #endregion

    #region PRIVATE_METHODS

    void CalculateTime()
    {
        // Only checks while waiting; once the reward button is shown nothing is recomputed.
        if (rewardButton.activeInHierarchy == false)//if reward button is false
        {
            DateTime savedtime;
            // If parsing fails, savedtime stays DateTime.MinValue, so the difference is huge and
            // the reward unlocks at once.
            DateTime.TryParse(savedDate, out savedtime);
            // Example: claimed at 10:00, the button comes back at or after 14:00 local time.
            if ((DateTime.Now - savedtime).TotalMinutes >= timeForNext_Reward_Min)
            {
                rewardButton.SetActive(true);
                nextReward_TimeButton.SetActive(false);
                PlayerPrefs.SetInt("rewardbutton",0);
            }
        }
    }
        //if the user click on the reward button
        public void OnRewardClick()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        rewardButton.SetActive(false);
        notification_Dialogue.SetActive(true);
        nextReward_TimeButton.SetActive(true);
        // Saves the claim time before the notification, so the next wait starts from this click.
        Reset_RewardTimer();
        // Adds 1000 to the current cash; a missing key reads as 0.
        PlayerPrefs.SetInt("cash", 1000 + PlayerPrefs.GetInt("cash"));
        //this will notify the user about the reward comming time
        LocalNotification.SendNotification(1, timeForNext_Reward_MilSec, gameTitle, hourlyReward_Text, new Color32(0xff, 0x44, 0x44, 255), true, true, true, null, "boing", "default");

        // Set last so a restart restores the waiting state.
        PlayerPrefs.SetInt("rewardbutton", 1);

    }
    //method used to reset the timer after the user has finished the claming of reward
    void Reset_RewardTimer()
    {
        // Clearing first makes the empty check below always pass, so the current time is always
        // stored.
        PlayerPrefs.SetString("LaunchDate", string.Empty);
        //getting the saved date
        savedDate = PlayerPrefs.GetString("LaunchDate");

        if (savedDate == string.Empty)
        {
            // Stored in local culture format; CalculateTime parses it back with the same culture.
            savedDate = DateTime.Now.ToString();
            PlayerPrefs.SetString("LaunchDate", savedDate);
            Debug.Log("current time is: " + savedDate);
        }
    }


    #endregion

    #region MONOBEHAVIOUR_METHODS

    //when the application is paused or resume
    void OnApplicationPause(bool pauseStatus)
    {
        // Reminders are only managed while an unclaimed reward is showing.
        if (rewardButton.activeInHierarchy)
        {
            LocalNotification.ClearNotifications();
            if (pauseStatus)//when the application is paused
            {
                // On pause, a 10,000 ms reminder about the waiting reward is scheduled under id 1,
                // replacing the claim reminder.
                LocalNotification.SendNotification(1, timeForMissed_Reward_MilSec, gameTitle, missedReward_Text, new Color32(0xff, 0x44, 0x44, 255), true, true, true, null, "boing", "default");

            }
            else//when the application is resume
            {

                // On resume the pending id 1 reminder is dropped.
                LocalNotification.CancelNotification(1);


            }
        }


    }
    #endregion

    /// <summary>
    /// OK button on click
    /// </summary>
    public void OkButton()
    {
        soundManager_Script.PlayAudioClip("buttonClick");
        notification_Dialogue.SetActive(false);

    }
}
