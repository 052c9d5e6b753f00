/*
 * Drives the Game scene the way a player would, through the host's typed commands: load, click,
 * wait, set and collide. It then checks which objects are active, the state of their components,
 * PlayerPrefs and the printed log. Each fact begins from the fresh program that GameTest provides.
 * It reaches a match through LevelMatch, OneVsOneMatch or the practice button, so every timing
 * asserted here counts from the end of those helpers' own waits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the Game scene in its three modes
public class MatchTests : GameTest
{
    [Fact]
    public void A_level_match_shows_its_objective_and_OK_plays_the_fight_banner()
    {
        // Level 3's objective is entry 2 of levelObjective, because the array is indexed from
        // zero, while the object names carry the level number itself.
        LevelMatch(3);
        Assert.Equal(LevelConstants.levelObjective[2], Get<Text>("objective_Text").text);
        Assert.True(Active("levelsobjective3") && Active("playerPotraits1"));
        Assert.True(Active("timeDialogue") && Active("remainigPlayersDialogue"));
        Assert.False(Active("cutSceneObject") || Active("OneVSOne") || Active("practiceModeObject"));

        Run("click GamePlayScript OkObjectiveButton_OnClick");
        Assert.False(Active("objective_UI"));
        Assert.True(Active("fight"));
        // The fight sound and the banner animation come after 2 seconds of waiting since OK:
        // nothing at 1.9 seconds, then both after 0.1 more, printed as two lines in a row.
        Run("wait 1.9");
        Assert.DoesNotContain("plays fight", Log);
        Run("wait 0.1");
        Assert.Contains("sound: SoundManagerScript plays fight\nanimation: fight plays FightButtonAnimation2", Log);
    }

    [Fact]
    public void One_against_one_plays_both_intros_then_brings_the_fight_back()
    {
        OneVsOneMatch();
        // This adds one second to the 2.1 of OneVsOneMatch. At that point the cutscene camera and
        // the chosen opponent's cutscene object are up, while the fighting opponent and the ui are
        // hidden.
        Run("wait 1");
        Assert.True(Active("cutsceneCamera") && Active("cutsceneEnemyArray" + GameConstants.onevsoneobject));
        Assert.False(Active(Opponent) || Active("ui"));
        // The intros end between 27 and 27.6 seconds later. After 27 more the opponent is still
        // hidden and no bell has rung; after 0.6 more the fight, the ui and the bell are back.
        Run("wait 27");
        Assert.False(Active(Opponent));
        Assert.DoesNotContain("ringBell", Log);
        Run("wait 0.6");
        Assert.True(Active(Opponent) && Active("ui"));
        Assert.False(Active("cutsceneCamera"));
        // The fader ends fully clear, and the object made by iTween.CameraFadeAdd is still in the
        // scene.
        Assert.Equal(new Color(0, 0, 0, 0), Get<Image>("fader").color);
        Assert.Contains("sound: ringBell plays bell", Log);
        Assert.NotNull(Find("iTween Camera Fade"));
    }

    [Fact]
    public void The_help_partner_fights_for_5_seconds_then_returns_and_hides()
    {
        OneVsOneMatch();
        // The fighter's health drops to 80, and a 0.02 second wait lets the game react before the
        // help button is checked.
        Run("set Player1(Clone) CurrentHp 80", "wait 0.02");
        Assert.True(Find("helpButton").activeSelf);
        Run("click CheatPartner helpButtonOnClick", "wait 0.1");
        var partner = Get<CheatPartner>("CheatPartner");
        Assert.False(Find("helpButton").activeSelf || Find("joystick").activeSelf);
        Assert.Same(Find(Opponent), partner.ai.target);
        Assert.False(Get<EnemyAI>(Opponent).enableAI);

        // After 5 seconds the partner's AI targets its return object. A second later the partner
        // is hidden at that object's position, and the joystick and the opponent's AI are on
        // again.
        Run("wait 5");
        Assert.Same(partner.returnGameObject, partner.ai.target);
        Run("wait 1");
        Assert.False(partner.gameObject.activeSelf);
        Assert.Equal(partner.returnGameObject.transform.position, partner.transform.position);
        Assert.True(Find("joystick").activeSelf);
        Assert.True(Get<EnemyAI>(Opponent).enableAI);
    }

    [Fact]
    public void The_help_button_returns_each_20_points_and_only_one_against_one()
    {
        OneVsOneMatch();
        // After DisableGO hides the button, health 61 leaves it hidden and 60 shows it again.
        Run("set Player1(Clone) CurrentHp 75", "wait 0.02", "click GamePlayScript DisableGO helpButton",
            "set Player1(Clone) CurrentHp 61", "wait 0.02");
        Assert.False(Find("helpButton").activeSelf);
        Run("set Player1(Clone) CurrentHp 60", "wait 0.02");
        Assert.True(Find("helpButton").activeSelf);

        // Restart clears the statics but keeps PlayerPrefs. In the level match that follows, even
        // 30 health brings no help button.
        Restart();
        LevelMatch();
        Run("set Player1(Clone) CurrentHp 30", "wait 0.02");
        Assert.False(Find("helpButton").activeSelf);
    }

    [Fact]
    public void The_opponents_partner_comes_at_80_50_and_20_for_5_seconds()
    {
        OneVsOneMatch();
        var partner = Get<EnemyCheatPartner>("enemyCheatPartner");
        // The opponent's partner comes at 80 and turns home after 5 seconds, when returnBack is
        // set. It is hidden at its return object one second later.
        Run("set " + Opponent + " CurrentHp 80", "wait 0.02");
        Assert.True(partner.gameObject.activeSelf);
        Assert.False(Find("joystick").activeSelf || partner.returnBack);
        Run("wait 5");
        Assert.True(partner.returnBack);
        Run("wait 1");
        Assert.False(partner.gameObject.activeSelf);
        Assert.Equal(partner.returnGameObject.transform.position, partner.transform.position);
        Assert.True(Find("joystick").activeSelf);

        // Health 51 does not call the partner, but 50 does. The 6 seconds that follow cover that
        // visit's 5 seconds and its 1 second return, and then 20 brings the partner once more.
        Run("set " + Opponent + " CurrentHp 51", "wait 0.02");
        Assert.False(partner.gameObject.activeSelf);
        Run("set " + Opponent + " CurrentHp 50", "wait 0.02");
        Assert.True(partner.gameObject.activeSelf);
        Run("wait 6", "set " + Opponent + " CurrentHp 20", "wait 0.02");
        Assert.True(partner.gameObject.activeSelf);
    }

    [Fact]
    public void Practice_puts_up_the_bag_and_a_hit_raises_dust_under_it()
    {
        Run("load MainMenu", "click MainMenuScript practiceButton", "wait 2", "load Game");
        Assert.True(Active("practiceModeObject"));
        Assert.False(Active("cutSceneObject"));
        // The hit leaves two children under the bag: the dust clone first, then a child placed
        // 2.21 below the bag.
        Run("collide boxingBag Player1(Clone)");
        var bag = Find("boxingBag").transform;
        Assert.Equal(2, bag.childCount);
        Assert.Equal("DustEffectLandOne(Clone)", bag.GetChild(0).gameObject.name);
        Assert.Equal(bag.position - new Vector3(0, 2.21f, 0), bag.GetChild(1).position);
    }

    [Fact]
    public void The_chosen_fighter_spawns_with_full_health()
    {
        // Fighter 2 is cloned from Player2 at the currentplayer marker, tagged Player, with 100 of
        // 100 health. No active Player1(Clone) exists.
        OneVsOneMatch(2);
        var fighter = Find("Player2(Clone)");
        Assert.Equal("Player", fighter.tag);
        Assert.Equal(Find("currentplayer").transform.position, fighter.transform.position);
        Assert.Equal(100, fighter.GetComponent<HealthSystem>().CurrentHp);
        Assert.Equal(100, fighter.GetComponent<HealthSystem>().MaxHp);
        Assert.Null(Find("Player1(Clone)"));
    }

    [Fact]
    public void Pause_stops_time_and_resume_brings_it_back()
    {
        LevelMatch();
        // Pause sets timeScale to 0, swaps the UserCanvas for the pause dialog and prints the
        // interstitial's MoPub line. Resume undoes the time scale, the flag and the panels.
        Run("click GamePlayScript PauseButton_OnClick");
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameConstants.isGamePause && Active("pauseDialog_UI"));
        Assert.False(Active("UserCanvas"));
        Assert.Contains("MoPub: interstitial-game shown", Log);
        Run("click GamePlayScript ResumeButton_OnClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameConstants.isGamePause || Active("pauseDialog_UI"));
        Assert.True(Active("UserCanvas"));
    }

    [Fact]
    public void Restart_reloads_the_match_and_main_menu_opens_the_menu_panel()
    {
        LevelMatch();
        var before = Find("GamePlayScript");
        // Restart loads the scene again, so GamePlayScript is a different object, time is back at
        // 1 and the game counts as started.
        Run("click GamePlayScript PauseButton_OnClick", "click GamePlayScript RestartButton_OnClick", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(before, Find("GamePlayScript"));
        Assert.True(GameConstants.isGameStarted);

        // Within 2 seconds the main menu scene is loaded and the banner is shown. One more frame
        // opens the menu panel instead of level selection.
        Run("click GamePlayScript MainMenuButton_OnClick", "wait 2");
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Contains("MoPub: banner shown", Log);
        Run("wait 0.02");
        Assert.True(Active("mainMenu_UI"));
        Assert.False(Active("levelSelection_UI"));
    }

    [Fact]
    public void Level_complete_celebrates_pays_and_unlocks_and_failed_shows_its_screen()
    {
        LevelMatch();
        // The comp bool on the fighter's Animator is set at once. Within 2 seconds the complete
        // screen appears, cash becomes 1000 plus levelReward[0], and unlocklevel goes from 1 to 2,
        // since LevelMatch set it to Math.Max(1, 0) after DeleteAll.
        Run("click GamePlayScript CallLevelComplete 2");
        Assert.True(Find("Player1(Clone)").GetComponentInChildren<Animator>().GetBool("comp"));
        Assert.Contains("plays levelcomplete", Log);
        Run("wait 2");
        Assert.True(GameConstants.levelComplete && Active("levelComplete_UI"));
        Assert.Equal(1000 + LevelConstants.levelReward[0], PlayerPrefs.GetInt("cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));

        // A failed level clears levelComplete and shows its own screen within a second.
        Run("click GamePlayScript CallLevelFILED 1");
        Assert.Contains("plays levelfailed", Log);
        Run("wait 1");
        Assert.False(GameConstants.levelComplete);
        Assert.True(Active("levelFailed_UI"));
    }

    [Fact]
    public void Level_complete_pays_only_in_level_mode_and_unlocks_up_to_10_without_lowering()
    {
        // LevelMatch(10) sets unlocklevel to 10. Completing level 10 keeps it at 10, and
        // completing again with levelNo forced to 2 still leaves 10, so the value never goes down.
        LevelMatch(10);
        Run("click gameOverScript LevelComplete");
        Assert.Equal(10, PlayerPrefs.GetInt("unlocklevel"));
        GameConstants.levelNo = 2;
        Run("click gameOverScript LevelComplete");
        Assert.Equal(10, PlayerPrefs.GetInt("unlocklevel"));

        var cash = PlayerPrefs.GetInt("cash");
        // In mode 1, completion changes neither cash nor an unlocklevel reset to 1.
        GameConstants.mode = 1;
        PlayerPrefs.SetInt("unlocklevel", 1);
        Run("click gameOverScript LevelComplete");
        Assert.Equal(cash, PlayerPrefs.GetInt("cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlocklevel"));
    }

    [Fact]
    public void Revive_offers_the_video_and_the_reward_brings_health_and_time_back()
    {
        LevelMatch();
        // Health 25 brings the rewarded video offer and stops time. Revive_Yes hides the offer,
        // sets health to 50 and restores timeScale 1.
        Run("set Player1(Clone) CurrentHp 25", "wait 0.02");
        Assert.True(Active("RewardedvideoDialogue"));
        Assert.Equal(0, Time.timeScale);
        Run("click GamePlayScript Revive_Yes");
        Assert.False(Active("RewardedvideoDialogue"));
        Assert.Equal(50, Get<HealthSystem>("Player1(Clone)").CurrentHp);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void The_revive_offer_needs_a_loaded_video_comes_once_and_No_resumes()
    {
        LevelMatch();
        Gameplayscript.isloaded = false;
        // With isloaded false, health 20 shows no offer. Revive_No, clicked after isloaded turns
        // true, leaves the dialog hidden and time at 1, and a later drop to 10 brings no second
        // offer.
        Run("set Player1(Clone) CurrentHp 20", "wait 0.02");
        Assert.False(Active("RewardedvideoDialogue"));
        Gameplayscript.isloaded = true;
        Run("wait 0.02", "click GamePlayScript Revive_No");
        Assert.False(Active("RewardedvideoDialogue"));
        Assert.Equal(1, Time.timeScale);
        Run("set Player1(Clone) CurrentHp 10", "wait 0.1");
        Assert.False(Active("RewardedvideoDialogue"));
    }

    [Fact]
    public void Revive_Yes_brings_time_back_when_the_video_fails_or_ads_are_off()
    {
        LevelMatch();
        // After ShowVideo, Revive_Yes logs rewarded-video not loaded and still sets timeScale back
        // to 1.
        Run("click GamePlayScript ShowVideo", "wait 0.02");
        Gameplayscript.isloaded = true;
        Run("set Player1(Clone) CurrentHp 20", "wait 0.02", "click GamePlayScript Revive_Yes");
        Assert.Contains("rewarded-video not loaded", Log);
        Assert.Equal(1, Time.timeScale);

        // the video still counts as loaded when all levels are unlocked and ads go off
        Run("load MainMenu", "click MainMenuScript Play", "wait 2", "click levelSelection_UI UnlockAllLevels");
        LevelMatch();
        Run("set Player1(Clone) CurrentHp 20", "wait 0.02");
        Assert.Equal(0, Time.timeScale);
        Run("click GamePlayScript Revive_Yes");
        Assert.Equal(1, Time.timeScale);
        // A further match with ads off: ShowVideo after the offer also leaves time running.
        LevelMatch();
        Run("set Player1(Clone) CurrentHp 20", "wait 0.02", "click GamePlayScript ShowVideo", "wait 0.02");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DisableGO_hides_the_object_it_is_handed()
    {
        LevelMatch();
        // Any scene object named in the command can be hidden this way, not only the help button.
        Run("click GamePlayScript DisableGO objective_UI");
        Assert.False(Active("objective_UI"));
    }
}
