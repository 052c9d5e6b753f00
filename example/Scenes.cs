// The host's part, as the engine would load it from the scene files: each scene's objects, named after
// the field that holds them, with their components and the scripts' inspector fields. Art is blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each build runs inside Engine.Load while building is above zero, so scripts get Awake and
    /// OnEnable only once the whole scene exists.
    /// </summary>
    public static void RegisterAll()
    {
        // The SplashScreen object is made first, then the Image, a separate root, which its
        // loadingImage field then holds.
        Engine.Register("Splash", () => Add<SplashScreen>("SplashScreen").loadingImage = Add<Image>("loadingImage"));
        Engine.Register("MainMenu", MainMenu);
        // chosen before a match; none of its scripts belong to this code
        Engine.Register("CarSelection", () => { });
        Engine.Register("Game", Game);
        Engine.Register("AdTest", () => Add<MopubTest>("MopubTest"));
        Engine.Register("Samples", () =>
        {
            Add<MoveSample>("MoveSample");
            Add<RotateSample>("RotateSample");
            Add<SampleInfo>("SampleInfo");
        });
    }

    /// <summary>
    /// The parent is set before the active flag, so an object made active under an inactive parent
    /// stays inactive in the hierarchy until the parent is activated.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Returns the component, not the object, so callers reach the object through its gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Obj(name, parent, active).AddComponent<T>();

    // name1, name2, ...
    static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = false) =>
        Enumerable.Range(1, count).Select(i => Obj(name + i, parent, active)).ToArray();

    /// <summary>
    /// A blank asset carrying only its name, which is what Show and the logs print for it.
    /// </summary>
    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    /// <summary>
    /// MainMenu and Game each build their own sound object; its three AudioSource children are made
    /// in the order commentrySource, ringBell, music, which fixes their child indices as 0, 1 and
    /// 2.
    /// </summary>
    static SoundManagerScript SoundManager()
    {
        var sound = Add<SoundManagerScript>("SoundManagerScript");
        sound.audioSource_Component = sound.gameObject.AddComponent<AudioSource>();
        sound.buttonClick_Clip = Art<AudioClip>("buttonClick");
        sound.mainmenu_Clip = Art<AudioClip>("mainmenu");
        sound.levelcomplete = Art<AudioClip>("levelcomplete");
        sound.levelfailed = Art<AudioClip>("levelfailed");
        sound.fight = Art<AudioClip>("fight");
        sound.timerWarning = Art<AudioClip>("timerWarning");
        sound.commentryAudio = new[] { Art<AudioClip>("commentary1"), Art<AudioClip>("commentary2"), Art<AudioClip>("commentary3") };
        sound.commentrySource = Add<AudioSource>("commentrySource", sound.gameObject);
        sound.commentrySource.clip = sound.commentryAudio[0];
        sound.ringBell = Add<AudioSource>("ringBell", sound.gameObject);
        sound.ringBell.clip = Art<AudioClip>("bell");
        // child 2
        Add<AudioSource>("music", sound.gameObject).clip = sound.mainmenu_Clip;
        return sound;
    }

    static void MainMenu()
    {
        var sound = SoundManager();
        // One inactive loading image with a RectRotationScript is shared by the menu, level
        // selection and one-against-one panels.
        var loading = Add<Image>("loading_image", null, false).gameObject;
        loading.AddComponent<RectRotationScript>();

        var menu = Add<MainMenuScript>("MainMenuScript");
        menu.soundManager_Script = sound;
        menu.loading_image = loading;
        menu.mainMenu_UI = Obj("mainMenu_UI");
        menu.exit_Dialog = Obj("exit_Dialog", null, false);
        menu.SettingsDialog = Obj("SettingsDialog", null, false);
        // The four toggles are active themselves but hidden while their parent SettingsDialog is
        // inactive.
        menu.MusicOn = Obj("MusicOn", menu.SettingsDialog);
        menu.MusicOff = Obj("MusicOff", menu.SettingsDialog);
        menu.SoundOn = Obj("SoundOn", menu.SettingsDialog);
        menu.SoundOff = Obj("SoundOff", menu.SettingsDialog);
        // The same figure, with an Animator and a splineMove, is held by both the main menu and
        // the one-against-one panel.
        var john = Add<MainMenuPlayerController>("johnMainMenu").gameObject;
        john.AddComponent<Animator>();
        john.AddComponent<SWS.splineMove>();
        menu.johnMainMenu = john;

        var levels = Add<LevelSelectionScript>("levelSelection_UI", null, false);
        // Both scripts point at the inactive object that LevelSelectionScript itself sits on.
        menu.levelSelection_UI = levels.levelSelection_UI = levels.gameObject;
        levels.soundManager_Script = sound;
        levels.loadingImage = loading;
        levels.mainMenu_UI = menu.mainMenu_UI;
        levels.levelImage_Child = Obj("levelImage_Child", levels.gameObject);
        // Ten images, locked_Images1 to locked_Images10, are active themselves but sit under the
        // inactive panel; all share one lock sprite, while the unlock sprite is a separate asset.
        levels.locked_Images = Objs("locked_Images", 10, levels.levelImage_Child, true);
        var locked = Art<Sprite>("lock");
        foreach (var image in levels.locked_Images) image.AddComponent<Image>().sprite = locked;
        levels.unlock = Art<Sprite>("unlock");
        levels.lockDialog = Obj("lockDialog", levels.gameObject, false);
        levels.prevLevel_Button = Add<Image>("prevLevel_Button", levels.gameObject).gameObject;
        levels.nextLevel_Button = Add<Image>("nextLevel_Button", levels.gameObject).gameObject;

        var oneVsOne = Add<OneVSOne_UI>("oneVsOne_UI", null, false);
        menu.oneVsOne_UI = oneVsOne.gameObject;
        menu.onevsone = oneVsOne;
        oneVsOne.mainMenuUI = menu.mainMenu_UI;
        oneVsOne.loading_Image = loading;
        oneVsOne.soundManager_Script = sound;
        oneVsOne.johnMainMenu = john;
        // Objs leaves its objects inactive by default, so all three fighters of each side start
        // hidden.
        oneVsOne.playerArray = Objs("playerArray", 3, oneVsOne.gameObject);
        oneVsOne.enemyarray = Objs("enemyarray", 3, oneVsOne.gameObject);
        foreach (var fighter in oneVsOne.playerArray.Concat(oneVsOne.enemyarray)) fighter.AddComponent<Animator>();

        var reward = Add<NotificationHandler>("NotificationHandler");
        reward.soundManager_Script = sound;
        reward.rewardButton = Obj("rewardButton");
        // The reward button starts shown and the next-reward time button hidden, with its Text a
        // child of that button.
        reward.nextReward_TimeButton = Obj("nextReward_TimeButton", null, false);
        reward.nextReward_Time_Text = Add<Text>("nextReward_Time_Text", reward.nextReward_TimeButton);
        reward.notification_Dialogue = Obj("notification_Dialogue", null, false);
    }

    static void Game()
    {
        var game = Add<Gameplayscript>("GamePlayScript");
        // The Game scene builds its own sound manager, apart from the menu's, which was unloaded
        // with its scene.
        game.soundManager_Script = SoundManager();
        game.gameOverScript = Add<Gameoverscript>("gameOverScript");
        game.gameOverScript.levelComplete_UI = Obj("levelComplete_UI", null, false);
        game.gameOverScript.levelFailed_UI = Obj("levelFailed_UI", null, false);

        // the HUD
        game.ui = Obj("ui");
        game.UserCanvas = Obj("UserCanvas", game.ui);
        // The joystick is shared by both cheat partners; EnemyCheatPartner activates it again when
        // it sends its partner back.
        var joystick = Obj("joystick", game.UserCanvas);
        game.helpButton = Obj("helpButton", game.ui);
        game.timeDialogue = Obj("timeDialogue", game.ui, false);
        game.remainigPlayersDialogue = Obj("remainigPlayersDialogue", game.ui, false);
        // The three portraits and the ten level objectives below are made inactive by the Objs
        // default.
        game.playerPotraits = Objs("playerPotraits", 3, game.ui);
        game.objective_UI = Obj("objective_UI");
        game.objective_Text = Add<Text>("objective_Text", game.objective_UI);
        game.levelsobjective = Objs("levelsobjective", 10, game.objective_UI);
        game.pauseDialog_UI = Obj("pauseDialog_UI", null, false);
        game.RewardedvideoDialogue = Obj("RewardedvideoDialogue", null, false);
        game.loadingimages = Obj("loadingimages");
        game.fight = Add<Animation>("fight", null, false).gameObject;
        game.fader = Add<Image>("fader").gameObject;
        game.gameCamera = Add<CameraFollow>("gameCamera").gameObject;
        // No field holds this object, so its tag is what marks it.
        Obj("enemyWaveSysytem").tag = "EnemyWaveSystem";

        // the fighters, spawned by carNo
        game.currentplayer = Add<PlayerSpawnPoint>("currentplayer");
        // The player's spawn point sits at (0, 0, -2), 4 units along z from the opponents placed
        // at (0, 0, 2).
        game.currentplayer.transform.position = new Vector3(0, 0, -2);
        // Unlike most arrays here, these three, Player1 to Player3, are made active.
        game.currentplayer.Player = Objs("Player", 3, null, true);
        foreach (var fighter in game.currentplayer.Player)
        {
            // Each fighter is added to Resources under its own name, and the object returned gets
            // the Player tag.
            Resources.Add(fighter.name, fighter).tag = "Player";
            fighter.AddComponent<HealthSystem>();
            // The model child carries both UnitAnimator and Animator, so UnitAnimator's
            // GetComponent finds its Animator on the same object.
            Add<UnitAnimator>("model", fighter).gameObject.AddComponent<Animator>();
        }
        // The dust effect is registered the same way and also stays a root of the scene.
        Resources.Add("DustEffectLandOne", Obj("DustEffectLandOne"));

        // one against one: an opponent in each slot, and both partners
        game.OneVSOne = Obj("OneVSOne", null, false);
        game.oneVSoneObjects = Objs("oneVSoneObjects", 3, game.OneVSOne);
        // One enemy per slot, enemy1VS1Players1 to 3, each active itself but hidden while its slot
        // and OneVSOne are inactive.
        game.enemy1VS1Players = game.oneVSoneObjects.Select((slot, i) => Obj("enemy1VS1Players" + (i + 1), slot)).ToArray();
        foreach (var enemy in game.enemy1VS1Players)
        {
            enemy.transform.position = new Vector3(0, 0, 2);
            enemy.AddComponent<HealthSystem>();
            enemy.AddComponent<EnemyAI>();
        }
        // The partner starts inactive, and its return point lies at (-5, 0, -2), on the z side of
        // the player; the opponent's partner returns to (5, 0, 2) on the other side.
        var partner = Add<CheatPartner>("CheatPartner", null, false);
        partner.gameObject.AddComponent<EnemyAI>();
        partner.helpButton = game.helpButton;
        partner.joystick = joystick;
        partner.returnGameObject = Obj("returnGameObject");
        partner.returnGameObject.transform.position = new Vector3(-5, 0, -2);
        // The opponent's partner starts active, unlike the player's; its coroutine hides it and
        // moves it to enemyReturnGameObject.
        game.enemyCheatScript = Add<EnemyCheatPartner>("enemyCheatPartner");
        game.enemyCheatPartner = game.enemyCheatScript.gameObject;
        game.enemyCheatScript.joystick = joystick;
        game.enemyCheatScript.returnGameObject = Obj("enemyReturnGameObject");
        game.enemyCheatScript.returnGameObject.transform.position = new Vector3(5, 0, 2);

        game.cutSceneObject = Obj("cutSceneObject");
        // The cutscene camera starts inactive, and the six actors are inactive by the Objs
        // default, all under an active cutSceneObject.
        game.cutsceneCamera = Obj("cutsceneCamera", game.cutSceneObject, false);
        game.cutsceneEnemyArray = Objs("cutsceneEnemyArray", 3, game.cutSceneObject);
        game.cutscenePlayerArray = Objs("cutscenePlayerArray", 3, game.cutSceneObject);
        foreach (var actor in game.cutsceneEnemyArray.Concat(game.cutscenePlayerArray)) actor.AddComponent<Animator>();

        game.practiceModeObject = Obj("practiceModeObject", null, false);
        // The bag sits at (0, 3, 2) under the inactive practice object, so it stays hidden until
        // that object is activated.
        game.boxingBag = Add<PunchingBagScript>("boxingBag", game.practiceModeObject).gameObject;
        game.boxingBag.transform.position = new Vector3(0, 3, 2);
    }
}
