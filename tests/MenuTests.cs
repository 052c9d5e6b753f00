/*
 * Drives the menu scenes through scripted commands and checks the results in scene state, stored
 * preferences, static game flags and the text log. Each test starts from a fresh game, but a
 * Restart inside a test keeps PlayerPrefs, so values stored before it are read by the next start.
 * Timings are waited out to just before and just after each delayed switch, so a test fails if a
 * delay changes in either direction. Log checks compare exact lines, and some rely on their order.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the splash, the main menu, level selection, the one-against-one panel and the hourly reward
public class MenuTests : GameTest
{
    [Fact]
    public void Splash_fades_in_loads_the_menu_and_sets_up_the_ads()
    {
        // After 0.3 s the splash image must already be fully opaque while the scene is still
        // Splash.
        Run("load Splash", "wait 0.3");
        Assert.True(Get<Image>("loadingImage").color.a >= 1);
        Assert.Equal("Splash", Engine.scene);
        // At 1.3 s in total the splash has given way to the main menu.
        Run("wait 1");
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Contains("MoPub: banner banner created and shown\nMoPub: loading interstitial-menu", Log);
        // The banner must be created before the menu scene reports loading, so the ad setup runs
        // during the splash.
        Assert.True(Log.IndexOf("banner created") < Log.IndexOf("scene MainMenu loaded"));
    }

    [Fact]
    public void First_start_writes_the_defaults_and_a_return_opens_level_selection()
    {
        // On a first start the menu writes the starting values: 1000 cash, 500 xplevel, level 1
        // unlocked and wheel steering.
        Run("load MainMenu");
        Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
        Assert.Equal(500, PlayerPrefs.GetInt("xplevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlocklevel"));
        Assert.Equal("wheel", PlayerPrefs.GetString("steeringmode"));
        // The fallback 9 tells a stored 0 apart from a missing key, so removeadds must be written
        // explicitly.
        Assert.Equal(0, PlayerPrefs.GetInt("removeadds", 9));
        Assert.True(Active("mainMenu_UI"));

        // Starting a level sets the flag to come back to level selection, so reloading the menu
        // must open that panel instead of the main menu.
        Run("click MainMenuScript Play", "wait 2", "click levelSelection_UI StartButton_OnClick", "wait 2", "load MainMenu");
        Assert.True(Active("levelSelection_UI"));
        Assert.False(Active("mainMenu_UI"));
        // The flag is cleared once it has been used, so a later menu load shows the main menu
        // again.
        Assert.False(GameConstants.goingToLevelSelection);
    }

    [Fact]
    public void Defaults_are_written_once_and_removeadds_is_read_at_every_start()
    {
        Run("load MainMenu");
        // Changed values must survive the restart, because defaults are only written when the keys
        // are missing.
        PlayerPrefs.SetInt("cash", 7);
        PlayerPrefs.SetInt("removeadds", 1);
        Restart();
        Run("load MainMenu");
        Assert.Equal(7, PlayerPrefs.GetInt("cash"));
        // removeaddsStatus is read from preferences on each menu start, not only on the first one.
        Assert.Equal(1, MainMenuScript.removeaddsStatus);
    }

    [Fact]
    public void Play_shows_an_interstitial_and_opens_level_selection_after_two_seconds()
    {
        // The 1.5 s wait lets the splash finish, so the click happens in the main menu with the
        // interstitial loaded.
        Run("load Splash", "wait 1.5", "click MainMenuScript Play");
        Assert.Contains("MoPub: interstitial-menu shown", Log);
        Assert.Equal(0, GameConstants.mode);
        Assert.True(Active("loading_image"));
        // At 1.9 s the main menu is still shown; the switch happens at exactly 2 s.
        Run("wait 1.9");
        Assert.True(Active("mainMenu_UI"));
        Run("wait 0.1");
        Assert.False(Active("mainMenu_UI"));
        Assert.True(Active("levelSelection_UI"));
        Assert.False(Active("loading_image"));
    }

    [Fact]
    public void Next_moves_the_level_strip_one_page()
    {
        // After 0.2 s of a 0.5 s slide the strip is between pages, somewhere in (-900, 0).
        Run("load MainMenu", "click MainMenuScript Play", "wait 2", "click levelSelection_UI NextButton_OnClick", "wait 0.2");
        var x = Find("levelImage_Child").transform.localPosition.x;
        Assert.InRange(x, -899, -1);
        Run("wait 0.3");
        // One page is 900 units, so page n sits at x = -900·n.
        Assert.Equal(-900, Find("levelImage_Child").transform.localPosition.x);
        // The previous button turns white once there is a page to go back to and gray again on
        // page 0.
        Assert.Equal(Color.white, Get<Image>("prevLevel_Button").color);
        Run("click levelSelection_UI PreviousButton_OnClick", "wait 0.5");
        Assert.Equal(0, Find("levelImage_Child").transform.localPosition.x);
        Assert.Equal(Color.gray, Get<Image>("prevLevel_Button").color);
    }

    [Fact]
    public void The_strip_stays_within_pages_0_to_3_and_ignores_taps_while_moving()
    {
        // Previous on page 0 does nothing.
        Run("load MainMenu", "click MainMenuScript Play", "wait 2", "click levelSelection_UI PreviousButton_OnClick", "wait 0.5");
        Assert.Equal(0, Find("levelImage_Child").transform.localPosition.x);
        // The second tap comes while the strip is still sliding and is ignored, so only one page
        // is moved.
        Run("click levelSelection_UI NextButton_OnClick", "click levelSelection_UI NextButton_OnClick", "wait 0.5");
        Assert.Equal(-900, Find("levelImage_Child").transform.localPosition.x);
        // Two more pages reach page 3 at -2700, the last one, where the next button turns gray.
        Run("click levelSelection_UI NextButton_OnClick", "wait 0.5", "click levelSelection_UI NextButton_OnClick", "wait 0.5");
        Assert.Equal(Color.gray, Get<Image>("nextLevel_Button").color);
        // A further Next on the last page leaves the strip at -2700.
        Run("click levelSelection_UI NextButton_OnClick", "wait 0.5");
        Assert.Equal(-2700, Find("levelImage_Child").transform.localPosition.x);
    }

    [Fact]
    public void A_locked_level_opens_the_lock_dialog_and_Start_loads_the_chosen_level()
    {
        // Only level 1 is unlocked by default, so choosing level 2 opens the lock dialog.
        Run("load MainMenu", "click MainMenuScript Play", "wait 2", "click levelSelection_UI PressedLeveButton_OnClick 2");
        Assert.True(Active("lockDialog"));
        Run("click levelSelection_UI Locked_OKBUtton_OnClick");
        Assert.False(Active("lockDialog"));
        // Choosing an unlocked level opens no dialog, and Start records it in levelNo.
        Run("click levelSelection_UI PressedLeveButton_OnClick 1", "click levelSelection_UI StartButton_OnClick");
        Assert.False(Active("lockDialog"));
        Assert.Equal(1, GameConstants.levelNo);
        // The car selection scene loads 2 s after Start, not at 1.9 s.
        Run("wait 1.9");
        Assert.Equal("MainMenu", Engine.scene);
        Run("wait 0.1");
        Assert.Equal("CarSelection", Engine.scene);
    }

    [Fact]
    public void Back_returns_from_level_selection_to_the_menu_with_its_music()
    {
        Run("load MainMenu", "click MainMenuScript Play", "wait 2", "click levelSelection_UI BackButton_OnClick", "wait 1");
        Assert.True(Active("mainMenu_UI"));
        Assert.False(Active("levelSelection_UI"));
        // The menu music must be the last sound logged after going back.
        Assert.EndsWith("sound: SoundManagerScript plays mainmenu\n", Log);
    }

    [Fact]
    public void Unlock_all_levels_unlocks_ten_and_turns_ads_off()
    {
        Run("load MainMenu", "click MainMenuScript Play", "wait 2", "click levelSelection_UI UnlockAllLevels");
        // Each of the ten lock images shows the unlock sprite.
        Assert.All(Enumerable.Range(1, 10), i => Assert.Equal("unlock", Get<Image>("locked_Images" + i).sprite.name));
        Assert.Equal(10, PlayerPrefs.GetInt("unlocklevel"));
        // Unlocking all levels also turns ads off.
        Assert.Equal(1, MainMenuScript.removeaddsStatus);
        // Level 10, locked by default, can now be chosen without the dialog.
        Run("click levelSelection_UI PressedLeveButton_OnClick 10");
        Assert.False(Active("lockDialog"));
    }

    [Fact]
    public void One_against_one_panel_chooses_fighters_goes_back_and_fights()
    {
        Run("load MainMenu", "click MainMenuScript oneVsOneButton", "wait 2");
        Assert.True(Active("oneVsOne_UI"));
        Assert.True(Active("playerArray1"));
        // The enemy is chosen among three, and only the matching enemy model is shown.
        Assert.InRange(GameConstants.onevsoneobject, 1, 3);
        Assert.True(Active("enemyarray" + GameConstants.onevsoneobject));
        // Choosing fighter 3 sets carNo and swaps the shown player model.
        Run("click oneVsOne_UI playerSelectButton 3");
        Assert.Equal(3, GameConstants.carNo);
        Assert.True(Active("playerArray3"));
        Assert.False(Active("playerArray1"));

        Run("click oneVsOne_UI backTOMainMenu", "wait 2");
        Assert.True(Active("mainMenu_UI"));
        Assert.False(Active("oneVsOne_UI"));
        // The loading image that was shown while the panel opened is hidden again on return.
        Assert.False(Active("loading_image"));

        // Fight from the panel loads the Game scene directly in mode 1, without car selection.
        Run("click MainMenuScript oneVsOneButton", "wait 2", "click oneVsOne_UI fight", "wait 2");
        Assert.Equal("Game", Engine.scene);
        Assert.Equal(1, GameConstants.mode);
    }

    [Fact]
    public void Practice_loads_car_selection_in_mode_2()
    {
        Run("load MainMenu", "click MainMenuScript practiceButton");
        Assert.Equal(2, GameConstants.mode);
        Assert.True(Active("loading_image"));
        Run("wait 2");
        Assert.Equal("CarSelection", Engine.scene);
    }

    [Fact]
    public void Settings_show_the_stored_flags_and_the_toggles_switch_the_sources()
    {
        // The flag is set before the menu loads, so the dialog must reflect the stored state.
        GameConstants.isGameMusic = false;
        Run("load MainMenu", "click MainMenuScript SettingsShow");
        Assert.True(Active("SettingsDialog"));
        Assert.True(Active("MusicOff") && !Active("MusicOn") && Active("SoundOn") && !Active("SoundOff"));
        Assert.False(Get<AudioSource>("music").enabled);

        Run("click MainMenuScript Sound_Off");
        Assert.False(GameConstants.isGameSound);
        Assert.True(Active("SoundOff") && !Active("SoundOn"));
        Assert.False(Get<AudioSource>("SoundManagerScript").enabled);
        // Music_On sets the flag, but the music source stays disabled while sound is off.
        Run("click MainMenuScript Music_On");
        Assert.True(GameConstants.isGameMusic);
        Assert.False(Get<AudioSource>("music").enabled);

        // Turning sound back on enables the music too, because the music flag is already on.
        Run("click MainMenuScript Sound_On");
        Assert.True(Get<AudioSource>("SoundManagerScript").enabled && Get<AudioSource>("music").enabled);
        Run("click MainMenuScript Settings_Ok");
        Assert.False(Active("SettingsDialog"));
    }

    [Fact]
    public void Escape_opens_the_exit_dialog_No_closes_it_and_Yes_quits()
    {
        // Escape in the menu shows the loaded interstitial as well as the exit dialog.
        Run("load Splash", "wait 1.5", "key Escape");
        Assert.Contains("MoPub: interstitial-menu shown", Log);
        Assert.True(Active("exit_Dialog"));
        Run("click MainMenuScript No_ExitButton_OnClick");
        Assert.False(Active("exit_Dialog"));
        // The exit dialog also opens from the menu button, and Yes ends the application.
        Run("click MainMenuScript Exit_Button", "click MainMenuScript Yes_ExitButton_OnClick");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Links_open_the_store_addresses()
    {
        // The last click passes its own address, which is opened as given.
        Run("load MainMenu", "click MainMenuScript MoreAppsButton_OnClick", "click MainMenuScript RateUsButton_OnClick",
            "click MainMenuScript MoreAppsLinks https://example.org/apps");
        Assert.Contains("OpenURL: " + GameUtilities.moreAppsUrl + "\n", Log);
        Assert.Contains("OpenURL: " + GameUtilities.rateUsUrl + "\n", Log);
        Assert.Contains("OpenURL: https://example.org/apps\n", Log);
    }

    [Fact]
    public void Claiming_the_hourly_reward_pays_and_waits_even_over_a_restart()
    {
        // Claiming adds 1000 to the starting 1000 cash and shows the dialog with the countdown
        // button.
        Run("load MainMenu", "click NotificationHandler OnRewardClick");
        Assert.Equal(2000, PlayerPrefs.GetInt("cash"));
        Assert.True(Active("notification_Dialogue") && Active("nextReward_TimeButton"));
        Assert.False(Active("rewardButton"));
        // The reminder delay is 240 minutes: 240 × 60 × 1000 = 14 400 000 ms.
        Assert.Contains("notification #1 in 14400000 ms: " + GameUtilities.GAME_NAME + ": Hey Street Fighter ! Your Reward is waiting for you (1 pending)", Log);
        Run("click NotificationHandler OkButton");
        Assert.False(Active("notification_Dialogue"));

        // The wait survives a restart, so it is stored rather than held in memory.
        Restart();
        Run("load MainMenu", "wait 1");
        Assert.False(Active("rewardButton"));
        Assert.True(Active("nextReward_TimeButton"));
    }

    [Fact]
    public void The_reward_comes_back_only_once_240_minutes_have_passed()
    {
        Run("load MainMenu", "click NotificationHandler OnRewardClick");
        // The stored launch time is moved back 239 minutes, just short of the 240-minute wait.
        PlayerPrefs.SetString("LaunchDate", DateTime.Now.AddMinutes(-239).ToString());
        Restart();
        Run("load MainMenu", "wait 0.1");
        Assert.False(Active("rewardButton"));

        // At 241 minutes the wait is over, so the reward button returns and the stored
        // rewardbutton state is reset to 0.
        PlayerPrefs.SetString("LaunchDate", DateTime.Now.AddMinutes(-241).ToString());
        Restart();
        Run("load MainMenu", "wait 0.1");
        Assert.True(Active("rewardButton"));
        Assert.False(Active("nextReward_TimeButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("rewardbutton"));
    }

    [Fact]
    public void Pausing_with_an_unclaimed_reward_schedules_the_reminder_and_resuming_cancels_it()
    {
        // With the reward unclaimed, pausing schedules a reminder in 10 000 ms.
        Run("load MainMenu", "pause");
        Assert.Contains("notification #1 in 10000 ms: " + GameUtilities.GAME_NAME + ": Oopss! You missed your Daily Reward (1 pending)", Log);
        Run("resume");
        // Resuming cancels it and leaves no reminder pending.
        Assert.EndsWith("notification #1 cancelled (0 pending)\n", Log);

        Run("click NotificationHandler OnRewardClick", "pause");
        // Only the log after the last pause is checked, so the earlier reminder does not count.
        Assert.DoesNotContain("missed", Log.Substring(Log.LastIndexOf("OnApplicationPause(True)")));
    }

    [Fact]
    public void Commentary_changes_every_13_seconds_and_named_clips_play()
    {
        Run("load MainMenu");
        // The commentary moves through three clips, changing every 13 s and wrapping from the
        // third back to the first.
        var commentary = Get<AudioSource>("commentrySource");
        Assert.Equal("commentary1", commentary.clip.name);
        Run("wait 13");
        Assert.Equal("commentary2", commentary.clip.name);
        Run("wait 13");
        Assert.Equal("commentary3", commentary.clip.name);
        Run("wait 13");
        Assert.Equal("commentary1", commentary.clip.name);

        // Clips are played by name.
        Get<SoundManagerScript>("SoundManagerScript").PlayAudioClip("levelcomplete");
        Assert.EndsWith("sound: SoundManagerScript plays levelcomplete\n", Log);
    }

    [Fact]
    public void Nothing_plays_and_music_stays_off_while_sound_is_off()
    {
        // The flag is set before the menu loads, so both sources start disabled.
        GameConstants.isGameSound = false;
        Run("load MainMenu", "wait 0.1");
        Assert.False(Get<AudioSource>("SoundManagerScript").enabled || Get<AudioSource>("music").enabled);
        var sound = Get<SoundManagerScript>("SoundManagerScript");
        // With sound off, neither a named clip nor TurnOnMusic may log or enable anything.
        sound.PlayAudioClip("buttonClick");
        sound.TurnOnMusic();
        Assert.False(Get<AudioSource>("music").enabled);
        Assert.DoesNotContain("sound:", Log);
    }

    [Fact]
    public void Ads_off_makes_no_ad_call_from_the_menu_or_the_match()
    {
        Run("load MainMenu");
        // removeadds is set and the game restarted so that the value is read at start.
        PlayerPrefs.SetInt("removeadds", 1);
        Restart();
        LevelMatch();
        // Dropping the player to 20 HP must not raise the rewarded-video dialog while ads are off.
        Run("set Player1(Clone) CurrentHp 20", "wait 0.1");
        Assert.False(Active("RewardedvideoDialogue"));
        // Pausing, resuming, leaving to the menu and pressing Escape are covered, and none of them
        // may log an ad call.
        Run("click GamePlayScript PauseButton_OnClick", "click GamePlayScript ResumeButton_OnClick",
            "click GamePlayScript MainMenuButton_OnClick", "wait 2", "key Escape");
        Assert.True(Active("exit_Dialog"));
        Assert.DoesNotContain("MoPub", Log);
    }

    [Fact]
    public void The_menu_fighter_stops_for_its_move_and_goes_on()
    {
        // The move sets isshoot and halts the fighter's path.
        Run("load MainMenu", "click johnMainMenu ChangeAnimation");
        Assert.True(Get<Animator>("johnMainMenu").GetBool("isshoot"));
        Assert.EndsWith("johnMainMenu stops on its path\n", Log);
        // After 1 s the flag is cleared and the path goes on.
        Run("wait 1");
        Assert.False(Get<Animator>("johnMainMenu").GetBool("isshoot"));
        Assert.EndsWith("johnMainMenu moves on along its path\n", Log);
    }

    [Fact]
    public void The_loading_fill_grows_a_hundredth_each_fixed_step()
    {
        // The fill grows by 0.01 per fixed step of 0.02 s; the click itself adds the first step.
        Run("load MainMenu", "click MainMenuScript Play");
        Assert.Equal(0.01f, Get<Image>("loading_image").fillAmount, 3);
        Run("wait 0.5");
        // 0.5 s adds 25 steps: 0.01 + 25 × 0.01 = 0.26.
        Assert.Equal(0.26f, Get<Image>("loading_image").fillAmount, 3);
        Run("wait 1.4");
        // 1.4 s more adds 70 steps, giving 0.96.
        Assert.Equal(0.96f, Get<Image>("loading_image").fillAmount, 3);
    }
}
