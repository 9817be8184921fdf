/*
 * Drives the game's battle flow end to end inside test frames, through simulated key presses,
 * button clicks and direct calls on the battle objects. `Start` boots the game and loads a test
 * map whose registered builder can place a charging "Snake" map enemy with a chest and a guard
 * post tied to it; `StartNamedBattle` loads the battle scene additively on top of that map.
 * Polling helpers such as `Until`, `UntilPlayersTurn` and `FightByAccept` advance frames until a
 * condition holds or a frame budget runs out, so a missed condition shows up only in the
 * assertions that follow. The helpers share static state (`globals`, the enemy's AI and position),
 * so each test must call `Start` before anything else, and `Dispose` removes the autosave that
 * every map load writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit creates a new instance for each test and calls `Dispose` after it, but the static fields
/// carry over between tests until the next `Start` resets them.
/// </summary>
public class BattleTests : IDisposable
{
    const KeyCode Down = KeyCode.DownArrow, Accept = KeyCode.Return;
    /// <summary>
    /// Set by `Start`; every other helper and test reads party, difficulty and battle results
    /// through it.
    /// </summary>
    static Globals globals;
    /// <summary>
    /// Read by the map builder each time "Test Map" loads, not when the builder is registered, so
    /// changing these before a reload changes the enemy that gets placed.
    /// </summary>
    static MapEnemy.EnemyOnMapAIType enemyAI;
    static Vector3 enemyAt;

    /// <summary>
    /// Looked up fresh on every access, so it is null before the battle scene has loaded and after
    /// it has been torn down.
    /// </summary>
    static BattleManager Manager { get { GameObject go = GameObject.Find("BattleManager"); return go == null ? null : go.GetComponent<BattleManager>(); } }
    /// <summary>
    /// Throws a `NullReferenceException` when nothing is selected, which fails the test at that
    /// point.
    /// </summary>
    static string Selected { get { return EventSystem.current.currentSelectedGameObject.name; } }
    static string TextOf(string path) { return GameObject.Find("Canvas").transform.FindChild(path).GetComponent<Text>().text; }
    static Item NewItem(string name) { return GameObject.Find("GlobalData").GetComponent<ItemFactory>().GetItem(name); }

    // Each map activation autosaves.
    public void Dispose() { File.Delete("saves/Autosave.txt"); }

    /// <summary>
    /// Stops silently when the budget runs out, so the caller's next assertion is what reports the
    /// failure.
    /// </summary>
    static void Until(Func<bool> done, int maxFrames = 2000)
    {
        for (int i = 0; i < maxFrames && !done(); i++) Engine.Frame();
    }

    static void Keys(params KeyCode[] keys) { foreach (KeyCode key in keys) Program.Press(key); }

    // Until a player has the turn, and its default target is selected.
    static void UntilPlayersTurn()
    {
        // The null check comes first because `Manager` stays null until the battle scene has
        // created its `BattleManager`.
        Until(() => Manager != null && Manager.playerTakingTurn != null);
        // Two more frames let the UI select the acting player's default target before keys are
        // pressed.
        Engine.Frames(2);
    }

    // The boot, a map (holding a charging "Snake" map enemy, a chest it guards and its post)
    // and the battle scene; the party cut down to the characters named.
    static GameObject Start(bool withEnemy, params string[] party)
    {
        Boot.Start();
        globals = GameObject.Find("Globals").GetComponent<Globals>();
        // With no names given, the full starting party is kept.
        if (party.Length > 0) globals.playerCharacters.RemoveAll(pc => !party.Contains(pc._name));
        // The builder only runs when the map loads, so it reads `enemyAI` and `enemyAt` as they
        // stand at that moment.
        MapScene.Register("Test Map", map =>
        {
            if (!withEnemy) return;
            // The enemy's name is what `GameObject.Find("Snake")` and the battle lookup depend on,
            // and id 7 is what the tests expect to find in `enemyIdsKilled`.
            MapEnemy enemy = Make.Object("Snake", map, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(SpriteAnimation), typeof(MapEnemy)).GetComponent<MapEnemy>();
            enemy.transform.position = enemyAt;
            enemy.enemyName = "Snake";
            enemy.enemyId = 7;
            enemy.speed = 2;
            enemy.currentAIType = enemyAI;
            Make.Object("Circle", enemy.gameObject, typeof(SpriteRenderer), typeof(PulseColor));
            GameObject chest = Make.Object("Chest", map, typeof(SpriteRenderer), typeof(AppearAfterEnemyDies));
            // The chest starts hidden and must become visible once the linked enemy dies; the
            // guard post must be removed instead.
            chest.GetComponent<SpriteRenderer>().enabled = false;
            chest.GetComponent<AppearAfterEnemyDies>().enemy = enemy.gameObject;
            Make.Object("Guard Post", map, typeof(RemoveAfterEnemyDies)).GetComponent<RemoveAfterEnemyDies>().enemy = enemy.gameObject;
        });
        BattleScene.Register();
        // These defaults are set after registration but before `LoadLevel`, so every test gets a
        // charging enemy placed at (0, 2, 0).
        enemyAI = MapEnemy.EnemyOnMapAIType.Charge;
        enemyAt = new Vector3(0, 2, 0);
        Application.LoadLevel("Test Map");
        Engine.Frames(3);
        return GameObject.Find("Snake");
    }

    // A battle that a cutscene or a choice starts by name.
    static void StartNamedBattle(string battleName)
    {
        // The battle scene reads this name to pick its enemies; the map is still loaded
        // underneath.
        globals.cutsceneEnemyRanInto = battleName;
        Application.LoadLevelAdditive("battle");
        Engine.Frames(6);
    }

    // Presses Accept on each player's turn: on the default target, then on the slot it opens.
    static void FightByAccept(Func<bool> done)
    {
        // Capped at 3000 iterations so a battle that never ends cannot hang the test.
        for (int i = 0; i < 3000 && !done(); i++)
        {
            if (Manager.playerTakingTurn != null) Keys(Accept);
            else Engine.Frame();
        }
    }

    // A party of the classes given, each named after its class and holding a Rifle.
    static List<PlayerCharacter> Party(params PlayerClass[] classes)
    {
        // The new list replaces the party and is also returned, so changes to its characters are
        // seen by the battle that starts next; index i holds the i-th class given.
        return globals.playerCharacters = classes.Select(c => new PlayerCharacter(c.ToString(), c, PlayerAttributesFactory.GetInitialAttributes(c), globals.sharedPlayerInfo) { _weapon1 = (Weapon)NewItem("Rifle") }).ToList();
    }

    [Fact]
    public void TouchingAMapEnemyLeadsIntoABattleWonByKeyPresses()
    {
        // With the enemy placed 2 units above the start and set to charge, waiting is enough for
        // it to reach the player and start a battle.
        GameObject enemy = Start(true, "Zaine");
        Bounty snakes = BountyFactory.GetBounty(1);
        // The bounty starts partly done, so this one battle must finish it and pay its 25-credit
        // reward.
        snakes._numKilled = 7;
        globals.sharedPlayerInfo._bounties = new List<Bounty> { snakes };
        int credits = globals.sharedPlayerInfo._credits._amount;
        globals.battlesUntilPortalAvailable = 2;
        Until(() => Engine.loadedScenes.Contains("battle"));
        Assert.Same(enemy, globals.enemyRanInto);
        Engine.Frames(6);
        Assert.Null(GameObject.Find("Map"));
        // The battle must hold three enemies even though a single map enemy started it.
        Assert.Equal(3, Manager.enemies.Count);
        Weapon laser = globals.playerCharacters[0]._weapon1;

        FightByAccept(() => Manager.enemies.Count == 0);
        Assert.Equal("You completed a Bounty and received 25 credits!", TextOf("Bounty Panel/Text"));
        // The rifle has been fired at least once, so its ammo count is within 0 to 8 and the ammo
        // label must show the same number.
        Assert.InRange(laser._ammoRemaining, 0, 8);
        Assert.Equal(laser._ammoRemaining.ToString(), TextOf("Player Panel 1/Player Slot 1/Ammo"));
        // Hit points are read before the battle closes; the party's stored value must match once
        // the battle ends.
        int hitPoints = Manager.players[0]._curAttributes.curHitPoints;
        Until(() => GameObject.Find("Battle") == null);
        Engine.Frame();

        Assert.Empty(Engine.errors);
        Assert.True(snakes._isComplete);
        Assert.Equal(credits + 25, globals.sharedPlayerInfo._credits._amount);
        Assert.Equal("Snake", globals.enemyTypesKilled[0]);
        Assert.Equal(new[] { 7 }, globals.enemyIdsKilled);
        // A won battle counts down the portal counter, here from 2 to 1.
        Assert.Equal(1, globals.battlesUntilPortalAvailable);
        Assert.Equal(hitPoints, globals.playerCharacters[0]._attributes.curHitPoints);
        // Unity's overloaded `==` reports a destroyed object as null, which confirms the map enemy
        // was destroyed after the win.
        Assert.True(enemy == null);
        Assert.True(GameObject.Find("Chest").GetComponent<SpriteRenderer>().enabled);
        Assert.Null(GameObject.Find("Guard Post"));
    }

    [Fact]
    public void AnAllyIsHealedWithAUtilityByKeyPresses()
    {
        Start(false, "Kailyn");
        PlayerCharacter kailyn = globals.playerCharacters[0];
        // Damaged to 30 so that a 50-point Medkit heal can be checked: 30 + 50 = 80 out of 120.
        kailyn._attributes.curHitPoints = 30;
        StartNamedBattle("Broen");
        UntilPlayersTurn();
        Assert.Contains("Target Kailyn and choose a Medkit", TextOf("Tutorials/Healing Tutorial/Text"));

        // One Down moves the selection from the default target to the healer herself.
        Keys(Down);
        Assert.Equal("Player Button 1", Selected);
        Keys(Accept);
        Assert.Equal("Slot Select 2", Selected);
        // Slot 1 is dimmed because it cannot be used on an ally, so selection opens on slot 2.
        Assert.True(GameObject.Find("Slot Select 1").transform.FindChild("Dimmer").GetComponent<Image>().enabled);
        Keys(Accept);
        // Thirty frames let the heal animation play before its result is checked.
        Engine.Frames(30);

        Assert.Equal(80, Manager.players[0]._curAttributes.curHitPoints);
        Assert.Equal("80/120", TextOf("Player Panel 1/HP/Text"));
        // One use of the Medkit leaves 9 charges.
        Assert.Equal(9, kailyn._utility1._ammoRemaining);
        // An instant heal leaves no buff icon behind: each icon is a buff's that lasts.
        Assert.Equal(Manager.players.Concat<CharacterInBattle>(Manager.enemies).Sum(c => c._currentBuffs.Count),
            UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Count(r => r.name == "Buff Icon(Clone)"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void LosingABattleLoadsTheAutosave()
    {
        Start(false, "Zaine");
        // Set to 1 after the map's autosave was written, so the first enemy hit is expected to
        // defeat the party.
        globals.playerCharacters[0]._attributes.curHitPoints = 1;
        StartNamedBattle("Snake");
        FightByAccept(() => Manager.players.Count == 0);
        Engine.Frames(2);
        // When the last player falls, the death panel must be showing.
        Assert.True(Manager.playerDeathPanel.activeSelf);
        Assert.Equal("Zaine has fallen and must be healed after the battle", TextOf("Tutorials/Death Tutorial/Text"));

        Until(() => GameObject.Find("Battle") == null);
        // Loading the autosave reloads the map, so "Test Map" appears twice in the list of loaded
        // scenes, and hit points return to the saved 120.
        Assert.Equal(2, Engine.loadedScenes.Count(scene => scene == "Test Map"));
        Assert.Equal(120, globals.playerCharacters[0]._attributes.curHitPoints);
    }

    [Fact]
    public void RunningEndsTheBattleButNotABossBattle()
    {
        GameObject enemy = Start(true, "Zaine");
        UntilPlayersTurn();
        // Five Downs move the selection from the default target to the Retreat button.
        Keys(Down, Down, Down, Down, Down);
        Assert.Equal("Retreat", Selected);
        Keys(Accept);
        Until(() => GameObject.Find("Battle") == null);

        Assert.Equal("battle - ran from battle", globals.sceneMessage);
        Assert.Empty(globals.enemyIdsKilled);
        // After the retreat the enemy is faded to half alpha and cannot start a battle; within 260
        // frames it must become able to touch the player again.
        Assert.False(enemy.GetComponent<MapEnemy>().canTouchPlayer);
        Assert.Equal(0.5f, enemy.GetComponent<SpriteRenderer>().color.a);
        Engine.Frames(260);
        Assert.True(enemy.GetComponent<MapEnemy>().canTouchPlayer);

        // A boss battle hides Retreat and shows the NoRetreat text in its place.
        StartNamedBattle("securibot first boss");
        Assert.Null(GameObject.Find("Retreat"));
        Assert.True(GameObject.Find("NoRetreat").GetComponent<Text>().enabled);
    }

    [Fact]
    public void TheFirstBattleTutorialTeachesTargetingAndFiring()
    {
        Start(false);
        globals.isBattleTutorialScene = true;
        // An empty name together with `isBattleTutorialScene` gives the scripted first fight, in
        // which Asher acts first.
        StartNamedBattle(string.Empty);
        UntilPlayersTurn();
        Assert.Equal("Asher", Manager.playerTakingTurn._name);
        Assert.StartsWith("The red bars represent Health.", TextOf("Battle Tutorial/Text"));

        // Each Accept must advance the tutorial text before moving the selection along.
        Keys(Accept);
        Assert.Equal("Click on Rifle to attack the target with it.", TextOf("Battle Tutorial/Text"));
        Assert.Equal("Slot Select 1", Selected);
        Keys(Accept);
        // After one shot the rifle in slot index 0 has 19 rounds left.
        Assert.Equal(19, ((Weapon)Manager.players[0]._playerCharacter.GetItemInIndex(0))._ammoRemaining);

        UntilPlayersTurn();
        Assert.StartsWith("Now Zaine's charge bar filled up", TextOf("Battle Tutorial/Text"));
        Keys(Accept);
        Assert.StartsWith("Zaine has different weapons", TextOf("Battle Tutorial/Text"));
        Keys(Accept);
        EnemyInBattle snake = Manager.enemies[0];
        // The loop waits for either a hit or a "No Damage!" popup; the assertion then requires the
        // first attack to have done no damage.
        Until(() => snake._curAttributes.curHitPoints < 11 || UnityEngine.Object.FindObjectsOfType<MovingText>().Any(t => t.text == "No Damage!"), 400);
        Assert.Equal(11, snake._curAttributes.curHitPoints);
        // The next hit must bring the snake from 11 to 1.
        Until(() => snake._curAttributes.curHitPoints < 11, 400);
        Assert.Equal(1, snake._curAttributes.curHitPoints);
        Assert.Empty(Engine.errors);
    }

    // Sets the acting player, clicks a target, then a slot of the choice that opens.
    static void Fire(int player, string target, int slot)
    {
        // Handing the turn to a chosen player skips the wait for turn order, so the tests can fire
        // in any sequence they need.
        Manager.playerTakingTurn = Manager.players[player];
        GameObject.Find(target).GetComponent<Button>().onClick.Invoke();
        // One frame lets the slot choice open before its button is looked up.
        Engine.Frame();
        GameObject.Find("Slot Select " + slot).GetComponent<Button>().onClick.Invoke();
    }

    [Fact]
    public void EachClassSpecialShowsInItsAttack()
    {
        Start(false);
        List<PlayerCharacter> party = Party(PlayerClass.Ranger, PlayerClass.Spreadbot, PlayerClass.Mech, PlayerClass.Medbot);
        party[0]._attributes.curHitPoints = 30;
        // With only two rounds, the Mech empties its rifle on its second shot.
        party[2]._weapon1._ammoRemaining = 2;
        party[3]._utility1 = (Utility)NewItem("Medkit");
        party[3]._utility2 = (Utility)NewItem("Piercing Round");
        // Cleared so that running out of ammo must show its tutorial in this battle.
        globals.ammoOutTutorialPlayed = false;
        StartNamedBattle("Tyse house");
        EnemyInBattle left = Manager.enemies[0], right = Manager.enemies[1];

        // The Medbot applies its third slot, the Piercing Round, to the right enemy before anyone
        // shoots it.
        Fire(3, "Enemy Button 3", 3);
        Engine.Frames(60);
        Assert.Contains(right._currentBuffs, b => b._name == "Piercing Round");
        Fire(0, "Enemy Button 2", 1);
        Fire(1, "Enemy Button 3", 1);
        Fire(2, "Enemy Button 2", 1);
        // After its first shot the Mech still has the turn.
        Assert.Same(Manager.players[2], Manager.playerTakingTurn);
        Fire(2, "Enemy Button 2", 1);
        // The second shot uses the last round, which removes the rifle and ends the turn.
        Assert.Null(Manager.playerTakingTurn);
        Assert.Null(party[2]._weapon1);
        Assert.Equal("Mech's Rifle ran out\nof ammo and can no longer be used", TextOf("Tutorials/Ammo Out Tutorial/Text"));
        // Giving the Mech the turn again must show the out-of-ammo marker, since it now has no
        // weapon.
        Manager.playerTakingTurn = Manager.players[2];
        Engine.Frame();
        Assert.True(GameObject.Find("Out Of Ammo").GetComponent<Image>().enabled);
        // The Medbot uses its Medkit from slot 2 on the Ranger.
        Fire(3, "Player Button 1", 2);
        Engine.Frames(400);

        // The left enemy's expected total is written as four separate amounts, 100 − 42 = 58,
        // while the right enemy loses 10.
        Assert.Equal(100 - 15 - 7 - 10 - 10, left._curAttributes.curHitPoints);
        Assert.Equal(100 - 10, right._curAttributes.curHitPoints);
        Assert.Equal(30 + 75, Manager.players[0]._curAttributes.curHitPoints);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void APlayersShotTakesItsWeaponBuffsAndEveryItemsParticles()
    {
        Start(false);
        List<PlayerCharacter> party = Party(PlayerClass.Ranger, PlayerClass.Mech);
        party[0]._weapon2 = (Weapon)NewItem("Particle Beam");
        party[1]._weapon1 = (Weapon)NewItem("Cannon");
        StartNamedBattle("Tyse house");
        EnemyInBattle left = Manager.enemies[0], right = Manager.enemies[1];
        PlayerInBattle ranger = Manager.players[0];

        // Scope adds 30% to the Ranger's 1.5; Cluster Shot then hits each enemy at 0.705 of it, once.
        ranger.GetHitByBuff(BuffFactory.GetBuff("Scope"));
        Fire(0, "Enemy Button 2", 1);
        Engine.Frames(300);
        // 100 − 19 gives 81 for the left enemy after the scoped shot.
        Assert.Equal(100 - 19, left._curAttributes.curHitPoints);
        ranger.GetHitByBuff(BuffFactory.GetBuff("Cluster Shot"));
        Fire(0, "Enemy Button 2", 1);
        Engine.Frames(600);
        // The cluster hit takes 13 from each enemy: left 81 → 68 and right 100 → 87.
        Assert.Equal(new[] { 81 - 13, 100 - 13 }, new[] { left._curAttributes.curHitPoints, right._curAttributes.curHitPoints });
        Assert.DoesNotContain(ranger._currentBuffs, b => b._name == "Cluster Shot");

        // The Mech's Cannon charges, twice, and the turn passes; the Ranger's Particle Beam flies.
        Fire(1, "Enemy Button 3", 1);
        Fire(1, "Enemy Button 3", 1);
        // The Cannon's two uses end the Mech's turn without a shot being seen yet.
        Assert.NotSame(Manager.players[1], Manager.playerTakingTurn);
        Fire(0, "Enemy Button 3", 2);
        Engine.Frames(600);
        // The right enemy started this part at 87; two hits of 20 and one of 45 leave it at 2.
        Assert.Equal(87 - 2 * 20 - 45, right._curAttributes.curHitPoints);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ASplashTargetThatFallsFiresItsDeathBlowAtEveryPlayer()
    {
        Start(false);
        // The Ranger's rifle is swapped for the Rocket Launcher so that its shot splashes.
        Party(PlayerClass.Ranger, PlayerClass.Mech)[0]._weapon1 = (Weapon)NewItem("Rocket Launcher");
        StartNamedBattle("Tyse house");
        EnemyInBattle right = Manager.enemies[1];
        Buff deathBlow = BuffFactory.GetBuff("DeathBlow");
        // The renamed buff makes the right enemy's death blow an "All Laser" attack, which is
        // expected to hit every player.
        deathBlow._name = "DeathBlow All Laser";
        right.GetHitByBuff(deathBlow);
        // At 1 hit point, the splash from a shot at the left enemy is enough to kill it.
        right._curAttributes.curHitPoints = 1;

        Fire(0, "Enemy Button 2", 1);
        List<BattleAction> shots = new List<BattleAction>();
        for (int i = 0; i < 300; i++)
        {
            // Each frame adds only actions not yet recorded, by reference, so each shot appears
            // once in the order it first appeared.
            shots.AddRange(UnityEngine.Object.FindObjectsOfType<BattleAction>().Where(a => !shots.Contains(a)));
            Engine.Frame();
        }
        // The fallen enemy fires once at each player, and nothing fires at it.
        Assert.Equal(Manager.players.Select(p => p.gameObject), shots.Where(a => ReferenceEquals(a._sourceCharacter, right)).Select(a => a._projectileTarget));
        Assert.DoesNotContain(shots, a => ReferenceEquals(a._projectileTarget, right.gameObject));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AnEnemysAttackAnimationWaitsOutItsChargingParticlesAndEachNameHasItsFolder()
    {
        Start(false, "Zaine");
        StartNamedBattle("Snake");
        // Creates the snake directly at position 4 so its sprite and animation timing can be
        // checked in isolation.
        EnemyInBattle snake = Enemy("Snake", 4);
        Engine.Frame();
        SpriteRenderer sprite = snake.GetComponent<SpriteRenderer>();
        Assert.Equal("graphics/enemies/Oversized Snake battle stance animation", sprite.sprite.name);
        snake.DoAnimation(true, 0.5f, 0);
        int frames = 0;
        // The attack frame must appear after 24 to 27 frames, which shows the animation waited for
        // its charging particles.
        for (; frames < 100 && sprite.sprite.name != "graphics/enemies/Oversized Snake attack animation"; frames++) Engine.Frame();
        Assert.InRange(frames, 24, 27);

        AnimationFactory animations = GameObject.Find("GlobalData").GetComponent<AnimationFactory>();
        // Each sprite name maps to a folder: a buff sheet under graphics/buffs and an enemy's
        // weapon animation under graphics/enemies.
        animations.GetSpriteData("nuclearWeaponBuff", out Sprite[] sprites, out _);
        Assert.Equal("graphics/buffs/nuclearWeaponBuff", sprites[0].name);
        animations.GetSpriteData("SwampHerderUseWeapon", out sprites, out _);
        Assert.Equal("graphics/enemies/Swamp Herder", sprites[0].name);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BattleMusicCutsInMidFadeAndAFadeStartsFromTheSongPlaying()
    {
        Boot.Start();
        MusicSFXManager music = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
        foreach (string song in new[] { "Town", "Swamp", "Battle Music" }) music.songs.Add(Make.Clip(song));
        // The first two audio sources on Globals are the pair used for crossfading.
        AudioSource[] sources = GameObject.Find("Globals").GetComponents<AudioSource>().Take(2).ToArray();
        music.PlayMusic("Town");
        music.PlayMusic("Swamp");
        Engine.Frames(10);
        // Ten frames into the fade from Town to Swamp, the first source is at 0.9 (checked to
        // three decimal places).
        Assert.Equal(0.9f, sources[0].volume, 3);

        music.PlayMusic("Battle Music");
        Engine.Frames(150);
        // Battle music cut in during a fade must leave only itself playing, at full volume.
        Assert.Equal(new[] { "Battle Music" }, sources.Where(s => s.isPlaying).Select(s => s.clip.name));
        Assert.Equal(1f, sources.Single(s => s.isPlaying).volume);
    }

    [Fact]
    public void MapEnemiesSeeFartherOnHarderDifficultiesAndStoryWinsAtOnce()
    {
        Start(true, "Zaine");
        foreach (Difficulty difficulty in new[] { Difficulty.Normal, Difficulty.Hard })
        {
            // A patrolling enemy 1.6 away: Normal sees 1.5, Hard 1.75.
            globals.difficulty = difficulty;
            enemyAI = MapEnemy.EnemyOnMapAIType.PatrolCharge;
            enemyAt = new Vector3(0, 1.6f, 0);
            Application.LoadLevel("Test Map");
            Engine.Frames(2);
            // Only Hard sees the player at 1.6 and switches the enemy from patrol to charge.
            Assert.Equal(difficulty == Difficulty.Hard, GameObject.Find("Snake").GetComponent<MapEnemy>().currentAIType == MapEnemy.EnemyOnMapAIType.Charge);
        }

        // After the loop the last load was on Hard, so the enemy charges; on Story the battle
        // resolves immediately without a Battle object and the snake is recorded as killed.
        globals.difficulty = Difficulty.Story;
        Until(() => Engine.loadedScenes.Contains("battle"));
        Engine.Frames(2);
        Assert.Null(GameObject.Find("Battle"));
        Assert.Null(GameObject.Find("Snake"));
        Assert.Equal(new[] { 7 }, globals.enemyIdsKilled);
        Assert.Empty(Engine.errors);
    }

    static EnemyInBattle Enemy(string name, int position)
    {
        // Creates a battle enemy by name at a formation position, apart from any enemies the
        // battle itself spawned.
        return GameObject.Find("GlobalData").GetComponent<EnemyFactory>().CreateEnemyInBattle(name, position);
    }

    [Fact]
    public void DamageMeetsArmourByTypeAndBuffsLastTheirTurns()
    {
        Start(false);
        Party(PlayerClass.Technologist, PlayerClass.Cyborg, PlayerClass.Mechanic, PlayerClass.Medbot);
        StartNamedBattle("Broen");
        // 20 ballistic and 20 thermal against 5 and 1 armour: 34.
        DamageTypes rocket = ((Weapon)NewItem("Rocket Launcher")).CalculateDamageOfShot();
        EnemyInBattle tank = Enemy("Army Tank", 1);
        tank.GetHitByDamage(rocket, 1f);
        Assert.Equal(60 - 34, tank._curAttributes.curHitPoints);
        // This hit leaves 26, so the tank's armour absorbs all of it.
        tank.GetHitByDamage(new DamageTypes { ballistic = 5, chemical = 3 }, 1f);
        Assert.Equal(26, tank._curAttributes.curHitPoints);
        // At a factor of 0.705 the rocket does 23, taking the tank from 26 to 3.
        tank.GetHitByDamage(rocket, 0.705f);
        Assert.Equal(26 - 23, tank._curAttributes.curHitPoints);

        // The Technologist's Aegis takes the first shot of the fight whole.
        PlayerInBattle technologist = Manager.players[0], cyborg = Manager.players[1];
        technologist.GetHitByDamage(rocket, 1f);
        Assert.Equal(90, technologist._curAttributes.curHitPoints);
        technologist.GetHitByDamage(rocket, 1f);
        // The second rocket is not blocked and takes 40.
        Assert.Equal(90 - 40, technologist._curAttributes.curHitPoints);

        // Anyone dropping below a tenth of their health readies every Cyborg at once.
        cyborg._readyToMoveCounter = 0;
        // Only one frame is given before the check, so the Cyborg's readiness must be set on that
        // same frame.
        technologist.GetHitByDamage(new DamageTypes { nuclear = 46 }, 1f);
        Engine.Frame();
        Assert.Equal(100, cyborg._readyToMoveCounter);

        PlayerInBattle mechanic = Manager.players[2], medbot = Manager.players[3];
        tank = Enemy("Army Tank", 2);
        // Piercing Round: -20 ballistic armour for 2 turns, -30 from a Medbot, 6 turns from a
        // Mechanic. Armour stops at zero and comes back whole.
        Assert.Equal(6, BuffFactory.GetBuff("Piercing Round", mechanic)._durationTurns);
        tank.GetHitByBuff(BuffFactory.GetBuff("Piercing Round", medbot));
        // Piercing Round from a Medbot takes 30 off 5 ballistic armour, which clamps at 0 rather
        // than going negative.
        Assert.Equal(0, tank._curAttributes.armor.ballistic);
        tank.FinishMove();
        Assert.Equal(0, tank._curAttributes.armor.ballistic);
        tank.FinishMove();
        // The armour stays at 0 after one finished move and returns to exactly 5 after the second.
        Assert.Equal(5, tank._curAttributes.armor.ballistic);

        // Speed never drops below 1, and comes back as it was.
        tank.GetHitByBuff(BuffFactory.GetBuff("Goo Bomb", medbot));
        Assert.Equal(1, tank._curAttributes.speed);
        tank.FinishMove();
        // A single finished move restores the tank's speed from 1 to 7.
        Assert.Equal(7, tank._curAttributes.speed);

        // Nanogenes heal each turn they last; a heal stops at full health.
        tank._curAttributes.curHitPoints = 10;
        tank.GetHitByBuff(BuffFactory.GetBuff("Nanogenes"));
        tank.FinishMove();
        Assert.Equal(10 + 20 + 20, tank._curAttributes.curHitPoints);
        tank.FinishMove();
        // The heal stops at the tank's maximum of 60.
        Assert.Equal(60, tank._curAttributes.curHitPoints);
        tank._curAttributes.curHitPoints = 5;
        // At 5 hit points, a Medkit must report 50 healed.
        Assert.Equal(50, tank.GetHitByBuff(BuffFactory.GetBuff("Medkit")));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TurnsComeInOrderOfSpeed()
    {
        Start(false, "Zaine", "Asher");
        StartNamedBattle("Securibot");
        // The turn queue lists upcoming turns by speed, so a faster character can appear twice in
        // a row.
        string[] order = { "Zaine", "Zaine", "Asher", "Securibot", "Securibot" };
        UntilPlayersTurn();
        Assert.Equal("Zaine", Manager.playerTakingTurn._name);
        Assert.Equal(order, new[] { 1, 2, 3, 4, 5 }.Select(i => TextOf("Turn " + i + "/Name")));
        // The enemy's speed bar shows its ready counter divided by 100.
        Assert.Equal(Manager.enemies[0]._readyToMoveCounter / 100, GameObject.Find("Enemy Speed 1").GetComponent<Slider>().value);

        // A turn taken before its panel has finished pulsing shrinks the panel back to its size.
        Fire(0, "Enemy Button 1", 1);
        Engine.Frames(20);
        // Twenty frames after the turn, the panel must be back at scale 1, compared to three
        // decimal places.
        Assert.Equal(1f, GameObject.Find("Player Panel 1").transform.localScale.x, 3);
        Assert.Empty(Engine.errors);
    }

    /// <summary>
    /// Keeps only the attributes, weapons, utilities and buffs from `GetEnemyData` and discards its
    /// other outputs.
    /// </summary>
    static Attributes Data(string name, out List<Weapon> w, out List<Utility> u, out List<Buff> buffs)
    {
        GameObject.Find("GlobalData").GetComponent<EnemyFactory>().GetEnemyData(name, out Attributes a, out w, out u, out buffs, out _, out _, out _, out _, out _);
        return a;
    }

    [Fact]
    public void EnemyDataFollowsTheDifficultyInForceAndNamesRealItems()
    {
        Start(false);
        // On the default difficulty: 28 hit points, 5 thermal armour, 2 utilities, no buffs and 10
        // base damage.
        Attributes a = Data("Army Merc", out List<Weapon> w, out List<Utility> u, out List<Buff> buffs);
        Assert.Equal(new[] { 28, 5, 2, 0 }, new[] { a.maxHitPoints, a.armor.thermal, u.Count, buffs.Count });
        Assert.Equal(10, w[0]._baseDamage);

        // Chosen after the game began, as at New Game or on loading a save.
        globals.difficulty = Difficulty.Easy;
        a = Data("Army Merc", out w, out u, out buffs);
        // Easy halves hit points and damage, lowers thermal armour to 2 and removes the utilities.
        Assert.Equal(new[] { 14, 2, 0, 0 }, new[] { a.maxHitPoints, a.armor.thermal, u.Count, buffs.Count });
        Assert.Equal(5, w[0]._baseDamage);

        globals.difficulty = Difficulty.Hard;
        a = Data("Army Merc", out w, out u, out buffs);
        // Hard keeps the hit points, doubles thermal armour and adds one buff named "DeathBlow "
        // followed by an item name, which must resolve to a real item.
        Assert.Equal(new[] { 28, 10, 2, 1 }, new[] { a.maxHitPoints, a.armor.thermal, u.Count, buffs.Count });
        Assert.StartsWith("DeathBlow ", buffs[0]._name);
        Assert.NotNull(NewItem(buffs[0]._name.Replace("DeathBlow ", string.Empty)));

        Data("Merc Green Mech", out w, out u, out buffs);
        Assert.Contains("Flux Beam", w.Select(x => x._name));

        // A bounty's special reward names a real item for the shop.
        Assert.Equal("Rocket Launcher added to the shop!", BountyFactory.GetSpecialReward(14, globals));
        Assert.NotNull(NewItem(globals.shopOptionsAvailable.Last()));
    }

    [Fact]
    public void ATurnCanChangeEquipmentOrFormationOrOpenThePortal()
    {
        Start(false, "Zaine", "Asher");
        // At 0, the portal can be used in this battle.
        globals.battlesUntilPortalAvailable = 0;
        StartNamedBattle("Broen");
        UntilPlayersTurn();
        // Four Downs and Accept open the equipment slot for the acting player.
        Keys(Down, Down, Down, Down, Accept);
        Assert.Equal("Player Slot 1", Selected);
        Keys(Accept);
        Assert.Equal(new[] { "Rifle", "Laser" }, GameObject.FindGameObjectsWithTag("EquipItem").Select(i => i.transform.FindChild("Name").GetComponent<Text>().text));
        // Equipping Laser from the list must write it into the character's first weapon slot.
        Keys(Down, Accept);
        Assert.Equal("Laser", globals.playerCharacters[0]._weapon1._name);

        UntilPlayersTurn();
        Assert.Equal("Zaine", Manager.playerTakingTurn._name);
        // Choosing Asher's button swaps the two characters, which reorders the party and moves
        // Zaine to position 2.
        Keys(Down, Down, Down, Accept);
        Assert.Equal("Player Button 2", Selected);
        Keys(Accept);
        Assert.Equal(new[] { "Asher", "Zaine" }, globals.playerCharacters.Select(pc => pc._name));
        Assert.Equal(2, Manager.players.Single(p => p._name == "Zaine")._position);

        UntilPlayersTurn();
        // Accept opens the slot choice, and Down then reaches the portal entry.
        Keys(Accept, Down);
        Assert.Equal("Slot Select Portal", Selected);
        Keys(Accept);
        Assert.Equal("Barrage", TextOf("Portal Window/Portal Ability(Clone)/Name"));
        Keys(Accept);
        Until(() => GameObject.Find("Battle") == null);
        Assert.Equal("battle - enemy killed", globals.sceneMessage);
        // A battle won through the portal ends as "enemy killed" and resets the counter to 4.
        Assert.Equal(4, globals.battlesUntilPortalAvailable);
        Assert.Empty(Engine.errors);
    }
}
