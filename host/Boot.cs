using System;
using System.IO;
using Rewired.Integration.UnityUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Unity's part for the first scene: the Globals object that every scene holds, the GlobalData
// prefab it clones, the title scene's objects, then the load of "title".
public static class Boot
{
    public static GameObject globalDataPrefab;

    public static GameObject cutsceneManagerPrefab;

    // The shot that fighters and the battle's buttons fire.
    public static GameObject battleActionPrefab;

    public static string DataDirectory { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"); } }

    public static TextAsset Data(string file)
    {
        return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllText(Path.Combine(DataDirectory, file)));
    }

    // Starts the game afresh: the title scene loaded and its first frames run.
    public static void Start()
    {
        Engine.Reset();
        cutsceneManagerPrefab = CutsceneManagerPrefab();
        globalDataPrefab = GlobalDataPrefab();
        Engine.RegisterScene("title", () => { Globals(); Title(); });
        Application.LoadLevel("title");
        Engine.Frames(3);
    }

    public static Globals Globals()
    {
        GameObject go = Make.Object("Globals", null, typeof(Globals), typeof(EventSystem), typeof(RewiredStandaloneInputModule));
        go.tag = "Global";
        for (int i = 0; i < 5; i++) go.AddComponent<AudioSource>();
        go.GetComponent<EventSystem>().enabled = false;
        go.GetComponent<Globals>().globalDataPrefab = globalDataPrefab;
        // Serialized true on the prefab: only ActivateScene sets it, so the first scene needs it.
        go.GetComponent<Globals>().doSceneInitialization = true;
        return go.GetComponent<Globals>();
    }

    static GameObject GlobalDataPrefab()
    {
        GameObject go = Make.Prefab("GlobalData",
            typeof(AutomaticTransitions), typeof(MusicSFXManager), typeof(SoundFactory), typeof(SaveLoadManager),
            typeof(ItemFactory), typeof(EnemyFactory), typeof(CutsceneFactory), typeof(NpcTextFactory),
            typeof(BattleFireAnimationFactory), typeof(AnimationFactory), typeof(UISpriteFactory), typeof(ParticlesFactory),
            typeof(ProjectileSpriteFactory), typeof(BuffIconFactory), typeof(BuffAnimationFactory), typeof(ChoiceFactory));
        go.GetComponent<AutomaticTransitions>().cutsceneManagerPrefab = cutsceneManagerPrefab;
        go.GetComponent<ChoiceFactory>().choiceButtonPrefab = ChoiceButtonPrefab();
        go.GetComponent<CutsceneFactory>().dataFile = Data("cutscenes.txt");
        go.GetComponent<SoundFactory>().soundWindupTimesFile = Data("soundWindupTimes.txt");
        go.GetComponent<SoundFactory>().footstepTimesFile = Data("footstepTimes.txt");
        go.GetComponent<NpcTextFactory>().npcTextFile = Data("npcText.txt");
        go.GetComponent<BattleFireAnimationFactory>().dataFile = Data("battleFireAnimations.txt");
        // Blank clips for the sounds the scripts play by name.
        foreach (string sound in new[] { "BountySuccess", "BuffArmor", "CombatEngaged", "DrivingEngine", "Explosion1", "FireBurning", "GameOver", "GotHitDriving",
            "HackingTileMoved", "NoDamage", "ObjectiveSuccess", "Rain", "SceneTransition", "ScrollingText", "ShieldDisable", "ShieldEnable", "Victory" })
        {
            go.GetComponent<SoundFactory>().data.Add(Make.Clip(sound));
        }
        MusicSFXManager sounds = go.GetComponent<MusicSFXManager>();
        sounds.footsteps.Add(Make.Clip("Footstep"));
        sounds.genericSoundsOnHit.Add(Make.Clip("Generic Hit"));
        sounds.maleSoundsOnHit.Add(Make.Clip("Male Hit"));
        sounds.femaleSoundsOnHit.Add(Make.Clip("Female Hit"));
        sounds.metalSoundsOnHit.Add(Make.Clip("Metal Hit"));

        // The battle's pieces, blank: the enemy fighter, and the particles, projectile sprites and
        // buff icons and animations that the party's and the enemies' items name.
        battleActionPrefab = BattleActionPrefab();
        go.GetComponent<EnemyFactory>().enemyInBattlePrefab = Fighter("EnemyInBattle", typeof(EnemyInBattle));
        foreach (string name in new[] { "CannonCharge", "CannonHit", "CorrosiveShot", "CorrosiveShotHit", "GatlingGunBullets", "GatlingGunCharge", "GatlingGunHit",
            "HeavyLaser", "HeavyLaserHit", "HexCannon", "HexCannonCharge", "HexCannonHit", "IceBeam", "IceBeamHit", "Laser", "LaserHit", "NeutronBombHit",
            "ParticleBeam", "ParticleBeamHit", "RifleCharge", "RifleHit", "Rocket", "RocketHit", "SnakeVenomHit", "VenomGrenadeHit" })
            go.GetComponent<ParticlesFactory>().data.Add(Make.Prefab(name, typeof(ParticleSystem), typeof(ParticleSystemAutoDestroy)));
        foreach (string name in new[] { "RifleBullet", "MissileWithSmoke", "greenSpit", "medkit", "De-Buff" })
            go.GetComponent<ProjectileSpriteFactory>().data.Add(Resources.LoadAll<Sprite>(name)[0]);
        foreach (string name in new[] { "ballisticArmorBuff", "ballisticArmorDebuff", "allWeaponBuff" })
            go.GetComponent<BuffIconFactory>().data.Add(Resources.LoadAll<Sprite>(name)[0]);
        foreach (string name in new[] { "Medkit", "Aegis", "Piercing Round" })
            go.GetComponent<BuffAnimationFactory>().data.Add(Make.Prefab(name, typeof(SpriteRenderer)));
        return go;
    }

    // A shot in flight: hidden until it leaves, a trigger box that hits its target, and the
    // animation a hit plays.
    static GameObject BattleActionPrefab()
    {
        GameObject go = Make.Prefab("BattleAction", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(BattleAction));
        go.tag = "BattleAction";
        go.GetComponent<SpriteRenderer>().enabled = false;
        go.GetComponent<BoxCollider2D>().isTrigger = true;
        go.GetComponent<BattleAction>()._battleAnimationPrefab = Make.Prefab("Battle Animation", typeof(SpriteRenderer), typeof(SpriteAnimation));
        return go;
    }

    // A fighter (PlayerInBattle or EnemyInBattle): its sprite and the box its shots hit, its
    // bars, and the floating text and buff icon it shows.
    public static GameObject Fighter(string name, Type kind)
    {
        GameObject go = Make.Prefab(name, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(SpriteAnimation), kind, typeof(ShowHealthAndSpeedBar));
        CharacterInBattle fighter = go.GetComponent<CharacterInBattle>();
        fighter.movingTextPrefab = Make.Prefab("Moving Text", typeof(MovingText));
        fighter.movingTextPrefab.GetComponent<MovingText>().guiSkin = new GUISkin();
        fighter.buffIconPrefab = Make.Prefab("Buff Icon", typeof(SpriteRenderer));
        if (fighter is EnemyInBattle) ((EnemyInBattle)fighter)._battleActionPrefab = battleActionPrefab;
        return go;
    }

    // The cutscene runner and the pieces it clones: text box, character, free text, screen shake,
    // fade to black.
    static GameObject CutsceneManagerPrefab()
    {
        CutsceneManager manager = Make.Prefab("CutsceneManager", typeof(CutsceneManager)).GetComponent<CutsceneManager>();
        GameObject text = Make.Prefab("Cutscene Text", typeof(Image), typeof(CutsceneText));
        Make.Text("Text", text);
        Make.Text("Name", text);
        Make.Object("Portrait", text, typeof(Image)).GetComponent<Image>().enabled = false;
        Make.Object("EndOfText", text).SetActive(false);
        manager.cutsceneTextPrefab = text;
        manager.cutsceneCharacterPrafab = Make.Prefab("Cutscene Character", typeof(SpriteRenderer), typeof(SpriteAnimation), typeof(CutsceneObjectId));
        GameObject freeText = Make.Prefab("Cutscene Free Text", typeof(CutsceneFreeText));
        Make.Text("Text", freeText);
        Make.Object("EndOfText", freeText);
        manager.cutsceneFreeTextPrefab = freeText;
        manager.screenShakePrefab = Make.Prefab("Screen Shake", typeof(CameraShake));
        FadeOutMap fade = Make.Prefab("Fade Out Map", typeof(Image), typeof(FadeOutMap)).GetComponent<FadeOutMap>();
        // FadeOutMap runs from finalColor to initialColor: clear to black.
        fade.initialColor = Color.black;
        fade.finalColor = new Color(0, 0, 0, 0);
        manager.fadeOutMapPrefab = fade.gameObject;
        return manager.gameObject;
    }

    // One answer of a choice (tag "ChoiceButton", label "Text"), and the window that shows what
    // the answer gave.
    static GameObject ChoiceButtonPrefab()
    {
        GameObject button = Make.Prefab("Choice Button", typeof(Image), typeof(Button), typeof(ChoiceButton));
        button.tag = "ChoiceButton";
        Make.Text("Text", button);
        TreasureWindow window = Make.Prefab("Treasure Window", typeof(Image), typeof(TreasureWindow)).GetComponent<TreasureWindow>();
        Make.Text("Text", window.gameObject);
        window.treasureSound = Make.Clip("Treasure");
        button.GetComponent<ChoiceButton>().treasureWindowPrefab = window.gameObject;
        return button;
    }

    // The title scene: the main menu, the difficulty choice and the list of saves.
    static void Title()
    {
        GameObject title = Make.Object("Title");
        Make.Object("Scene Creation", title, typeof(SceneCreation)).GetComponent<SceneCreation>().sceneGameObjectName = "Title";
        GameObject canvas = Make.Object("Canvas", title, typeof(Canvas));
        GameObject mainMenu = Make.Object("Main Menu Panel", canvas);
        GameObject difficulties = Make.Object("Difficulty Selection Panel", canvas);
        GameObject loads = Make.Object("Loads Panel", canvas);
        difficulties.SetActive(false);
        loads.SetActive(false);

        // The sparks running over the title's art: blank frames, each spark an Image.
        TitleSparkManager sparks = Make.Object("Title Sparks", canvas, typeof(TitleSparkManager)).GetComponent<TitleSparkManager>();
        sparks._titleSparkPrefab = Make.Prefab("Title Spark", typeof(Image), typeof(TitleSpark));
        sparks._sparkGraphics = Resources.LoadAll<Sprite>("Title Spark");
        sparks._sparkGraphicTimeToChange = 0.1f;
        sparks._sparkSpeed = 100f;

        // Named "MenuManager" but holding no MenuManager, so the title's list helpers lay out
        // their rows themselves.
        TitleScreenManager manager = Make.Object("MenuManager", title, typeof(TitleScreenManager)).GetComponent<TitleScreenManager>();
        manager.mainMenuPanel = mainMenu;
        manager.difficultySelectionPanel = difficulties;
        manager.loadsPanel = loads;
        manager.acceptSound = Make.Clip("Accept");
        manager.cancelSound = Make.Clip("Cancel");

        Button newGame = Make.Button("NewGame", mainMenu);
        Button load = Make.Button("Load Game", mainMenu, typeof(MenuLoadLoads));
        Button credits = Make.Button("Credits", mainMenu, typeof(LoadCredits));
        Button website = Make.Button("Website", mainMenu, typeof(GoToWebsite));
        Button mailingList = Make.Button("Mailing List", mainMenu, typeof(GoToMailingList));
        Button quit = Make.Button("Quit", mainMenu, typeof(QuitGame));
        Make.Column(newGame, load, credits, website, mailingList, quit);
        website.onClick.AddListener(website.GetComponent<GoToWebsite>().OpenWebsite);
        mailingList.onClick.AddListener(mailingList.GetComponent<GoToMailingList>().OpenMailingList);

        Make.Text("Difficulty Description", difficulties);
        Button[] difficultyButtons = new Button[4];
        Difficulty[] levels = { Difficulty.Story, Difficulty.Easy, Difficulty.Normal, Difficulty.Hard };
        for (int i = 0; i < levels.Length; i++)
        {
            difficultyButtons[i] = Make.Button(levels[i].ToString(), difficulties, typeof(ResetData), typeof(ShowDifficultyDescription));
            difficultyButtons[i].GetComponent<ResetData>().difficulty = levels[i];
            difficultyButtons[i].GetComponent<ResetData>().cutsceneManagerPrefab = cutsceneManagerPrefab;
            difficultyButtons[i].GetComponent<ShowDifficultyDescription>().difficulty = levels[i];
        }
        Make.Column(difficultyButtons);
        newGame.onClick.AddListener(() =>
        {
            mainMenu.SetActive(false);
            difficulties.SetActive(true);
            manager.SetObjectAsSelected(difficultyButtons[0].gameObject);
        });

        // The save list: a template row that MenuLoadLoads clones for each file.
        GameObject row = Make.Button("Save Row", loads, typeof(MenuDoLoad)).gameObject;
        Make.Text("Name", row);
        Make.Text("Filename", row);
        row.SetActive(false);
        load.GetComponent<MenuLoadLoads>().copyObj = row;
        load.onClick.AddListener(() =>
        {
            mainMenu.SetActive(false);
            loads.SetActive(true);
        });
    }
}
