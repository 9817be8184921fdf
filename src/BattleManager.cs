/*
 * Runs a turn-based battle scene driven by speed counters. After one idle frame, Update builds the
 * player and enemy combatants and their target buttons. It then advances every combatant's counter
 * until one is ready to move. A ready player becomes playerTakingTurn, and play waits on UI
 * selection that HandleNavigation moves between enemy, player, slot and skip buttons; a ready
 * enemy acts after a short random delay. Selection changes are queued through SetObjectAsSelected
 * and applied at the start of the next Update, while LateUpdate records Accept presses on a stack
 * that Cancel pops. The battle ends when all enemies die, all players die, or a retreat's ticks
 * run out, and each ending writes state back to Globals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class BattleManager : MonoBehaviour
{
    /// <summary>
    /// Living player-side combatants. Update removes dead ones, so a Count of 0 means the battle is
    /// lost.
    /// </summary>
    [HideInInspector] public List<PlayerInBattle> players = new List<PlayerInBattle>();

    /// <summary>
    /// Filled by EnemiesSetup; dead entries are removed in Update, and a Count of 0 starts the
    /// victory countdown.
    /// </summary>
    [HideInInspector] public List<EnemyInBattle> enemies = new List<EnemyInBattle>();

    //public partial variables for the fire button and cancel button
    public AudioClip acceptSound;
    public AudioClip cancelSound;

    /// <summary>
    /// Non-null while a player's turn is open. Counters only advance while both this and
    /// _enemyTakingTurn are null, so the battle clock stops until FinishTurn clears it.
    /// </summary>
    [HideInInspector] public PlayerInBattle playerTakingTurn;
    /// <summary>
    /// Refreshed from the selected button every frame by SetCharacterTargeted, and set directly by
    /// navigation and default targeting; the acting player's transform is turned toward it.
    /// </summary>
    [HideInInspector] public CharacterInBattle characterTargeted;
    /// <summary>
    /// Only ever reset to null here, in ResetFocusOnTarget.
    /// </summary>
    [HideInInspector] public CharacterInBattle characterLockedOn;

    /// <summary>
    /// Predicted order of the next turns, rebuilt by GetUpcomingTurnOrder; it ends with five or six
    /// entries.
    /// </summary>
    [HideInInspector] public List<CharacterInBattle> _upcomingTurns = new List<CharacterInBattle>();

    /// <summary>
    /// Encounter name passed to EnemyFactory and to the battle music; if it contains "boss" in any
    /// case, retreat is hidden.
    /// </summary>
    [HideInInspector] public string enemyRanInto;

    public GameObject playerInBattlePrefab;
    public GameObject bountyPanel;
    public GameObject playerDeathPanel;
    public GameObject playerTurnActiveGraphic;
    public GameObject tutorialInitial;
    public GameObject tutorialEnemySelect;
    public GameObject tutorialAllySelect;

    /// <summary>
    /// Enemy whose action is pending; it acts once _enemyWaitTime runs down, and until then no
    /// counters advance.
    /// </summary>
    private EnemyInBattle _enemyTakingTurn;
    private float _enemyWaitTime;
    /// <summary>
    /// Gates whether combatant counters advance this frame. It is switched off at turn start and at
    /// battle end, and during a retreat it is on only on tick frames.
    /// </summary>
    private bool _updatingSpeed = true;

    /// <summary>
    /// A retreat runs 15 ticks, one every 0.1 seconds, giving about 1.5 seconds of accelerated
    /// counters before the scene is left.
    /// </summary>
    private int _runningTicksRemaining = 15;
    private float _runningTimeBeforeNextTick = 0.1f;

    /// <summary>
    /// Seconds counted down after the last enemy dies before the scene is deactivated.
    /// </summary>
    private float afterBattleTime = 2.5f;
    private Globals globals;
    private GameObject globalData;
    private MusicSFXManager musicSfxManager;

    private EventSystem eventSystem;
    /// <summary>
    /// Seconds the death panel stays up before the autosave is loaded.
    /// </summary>
    private float playerLostTime = 3f;
    private bool _isPlayerRunning;

    /// <summary>
    /// Seconds the bounty panel remains visible; the panel is hidden every frame once this reaches
    /// zero.
    /// </summary>
    private float bountyWindowTime;

    public GameObject selectItemPanel;
    public GameObject selectSlotPanel;
    public GameObject reEquipPanel;

    public GameObject slot1Highlight;
    public GameObject slot2Highlight;
    public GameObject slot3Highlight;

    public GameObject ammoOutTutorial;

    /// <summary>
    /// Setup is delayed: the first Update only sets this flag, and the second runs PlayersSetup and
    /// EnemiesSetup.
    /// </summary>
    private bool doneWaiting = false;
    private bool doneSetup = false;
    /// <summary>
    /// A missing or inactive selection must persist for two consecutive Updates before
    /// FindDefaultTarget resets it, so a one-frame gap does not move the target.
    /// </summary>
    private bool secondFrameNoSelection = false;

    /// <summary>
    /// Both flags are computed when a player's turn starts and steer FindDefaultTarget toward
    /// enemies, allies or the skip button.
    /// </summary>
    private bool _noWeapons = false;
    private bool _noBuffs = false;

    /// <summary>
    /// Buttons of occupied positions. Enemies are added in order 4 to 1 and players in order 1 to
    /// 4; FinishTurn re-enables every button in both lists.
    /// </summary>
    private List<GameObject> activeEnemyButtons;
    private List<GameObject> activePlayerButtons;

    /// <summary>
    /// Outside a retreat, counters advance at most once per 0.02 seconds. The elapsed time starts
    /// at 999 so the first advance is immediate.
    /// </summary>
    readonly float timeBetweenUpdates = 0.02f;
    float timeSinceLastUpdate = 999;

    /// <summary>
    /// Position and side of the combatant the slot panel was opened for. Update closes the panel
    /// once no combatant holds that position on that side.
    /// </summary>
    [HideInInspector] public int _slotMenuPosition;
    [HideInInspector] public bool _slotMenuOffensive;
    /// <summary>
    /// Zero-based slot index set through SetSlotSelected.
    /// </summary>
    [HideInInspector] public int slotSelectedIndex;
    /// <summary>
    /// While true, left/right skips the acting player and up/down cannot move from player buttons
    /// to enemies or to the skip button.
    /// </summary>
    [HideInInspector] public bool switchPositionSelected;

    /// <summary>
    /// Selections recorded on each Accept press, so Cancel can step back through them.
    /// </summary>
    private Stack<GameObject> prevSelectedObject = new Stack<GameObject>();

    /// <summary>
    /// Selection queued by SetObjectAsSelected; LateUpdate clears the current selection when this
    /// is set, and the next Update applies it and sets it back to null.
    /// </summary>
    private GameObject gameObjectToSelectNextFrame;

    // Use this for initialization
    void Start()
    {
        // The Globals and GlobalData objects must exist in the loaded scenes; the EventSystem used
        // for all selection lives on the Globals object.
        this.globals = GameObject.Find("Globals").GetComponent<Globals>();
        this.globalData = GameObject.Find("GlobalData");
        this.musicSfxManager = this.globalData.GetComponent<MusicSFXManager>();
        this.eventSystem = this.globals.GetComponent<EventSystem>();

        gameObjectToSelectNextFrame = null;

        // With neither a cutscene name nor a map enemy, a fixed enemy name is used so the battle
        // still has enemies to create.
        if (string.IsNullOrEmpty(globals.cutsceneEnemyRanInto) && globals.enemyRanInto == null)
        {
            globals.cutsceneEnemyRanInto = "Snake";
        }

        // A cutscene name takes priority over the map enemy's name.
        if (!string.IsNullOrEmpty(globals.cutsceneEnemyRanInto))
        {
            this.enemyRanInto = globals.cutsceneEnemyRanInto;
        }
        else
        {
            this.enemyRanInto = globals.enemyRanInto.GetComponent<MapEnemy>().enemyName;
        }
        musicSfxManager.PlayBattleMusic(this.enemyRanInto);

        // The initial tutorial shows once; clearing the flag stops it from reappearing in later
        // battles.
        if (globals.isBattleTutorial)
        {
            tutorialInitial.SetActive(true);
            globals.isBattleTutorial = false;
        }

        // GameObject.Find only returns active objects, so the NoRetreat object has to be active
        // with its Text disabled for this to show it.
        if (enemyRanInto.ToLower().Contains("boss"))
        {
            GameObject.Find("Retreat").SetActive(false);
            GameObject.Find("NoRetreat").GetComponent<Text>().enabled = true;
        }
    }

    /// <summary>
    /// All four enemy buttons are found before any is deactivated, since GameObject.Find cannot
    /// locate an object that is already inactive. A button stays active and is listed only if some
    /// enemy holds its position. In the tutorial scene, BattleTutorial fills the list instead.
    /// </summary>
    private void EnemiesSetup()
    {
        if (globals.isBattleTutorialScene)
        {
            GameObject.Find("BattleTutorialManager").GetComponent<BattleTutorial>().EnemiesSetup(ref activeEnemyButtons);
            return;
        }

        this.enemies = globalData.GetComponent<EnemyFactory>().CreateEnemiesForBattle(this.enemyRanInto);
        activeEnemyButtons = new List<GameObject>();
        GameObject enemy4Button = GameObject.Find("Enemy Button 4");
        GameObject enemy3Button = GameObject.Find("Enemy Button 3");
        GameObject enemy2Button = GameObject.Find("Enemy Button 2");
        GameObject enemy1Button = GameObject.Find("Enemy Button 1");

        if (!enemies.Exists(x => x._position == 4))
        {
            enemy4Button.SetActive(false);
        }
        else
        {
            activeEnemyButtons.Add(enemy4Button);
        }
        if (!enemies.Exists(x => x._position == 3))
        {
            enemy3Button.SetActive(false);
        }
        else
        {
            activeEnemyButtons.Add(enemy3Button);
        }
        if (!enemies.Exists(x => x._position == 2))
        {
            enemy2Button.SetActive(false);
        }
        else
        {
            activeEnemyButtons.Add(enemy2Button);
        }
        if (!enemies.Exists(x => x._position == 1))
        {
            enemy1Button.SetActive(false);
        }
        else
        {
            activeEnemyButtons.Add(enemy1Button);
        }
    }

    /// <summary>
    /// Creates one combatant per character with hit points above zero, giving it position index +
    /// 1, so a fainted character leaves a gap. For characters [10 HP, 0 HP, 5 HP], positions 1 and
    /// 3 are filled and buttons and panels 2 and 4 are hidden.
    /// </summary>
    private void PlayersSetup()
    {
        if (this.globals.isBattleTutorialScene)
        {
            GameObject.Find("BattleTutorialManager").GetComponent<BattleTutorial>().PlayersSetup(ref activePlayerButtons, playerInBattlePrefab);
            return;
        }

        activePlayerButtons = new List<GameObject>();
        for (int i = 0; i < this.globals.playerCharacters.Count; i++)
        {
            PlayerCharacter pc = this.globals.playerCharacters[i];
            if (pc._attributes.curHitPoints <= 0)
            {
                continue;
            }
            GameObject go = Instantiate(this.playerInBattlePrefab);
            go.transform.SetParent(GameObject.Find("Battle").transform);
            // The animation key is the character's name, its class name and "Battle" joined
            // together.
            go.GetComponent<SpriteAnimation>().Load(pc._name + pc._class.ToString() + "Battle");
            PlayerInBattle p = go.GetComponent<PlayerInBattle>();
            p.SetData(this.globals.playerCharacters[i], i + 1);
            players.Add(p);
        }

        GameObject player4Button = GameObject.Find("Player Button 4");
        GameObject player3Button = GameObject.Find("Player Button 3");
        GameObject player2Button = GameObject.Find("Player Button 2");
        GameObject player1Button = GameObject.Find("Player Button 1");

        // A button is hidden when its position is empty or its combatant has no hit points left.
        if (!players.Exists(x => x._position == 1) || players.Exists(x => x._position == 1 && !(x._curAttributes.curHitPoints > 0)))
        {
            player1Button.SetActive(false);
        }
        else
        {
            activePlayerButtons.Add(player1Button);
        }
        if (!players.Exists(x => x._position == 2) || players.Exists(x => x._position == 2 && !(x._curAttributes.curHitPoints > 0)))
        {
            player2Button.SetActive(false);
        }
        else
        {
            activePlayerButtons.Add(player2Button);
        }
        if (!players.Exists(x => x._position == 3) || players.Exists(x => x._position == 3 && !(x._curAttributes.curHitPoints > 0)))
        {
            player3Button.SetActive(false);
        }
        else
        {
            activePlayerButtons.Add(player3Button);
        }
        if (!players.Exists(x => x._position == 4) || players.Exists(x => x._position == 4 && !(x._curAttributes.curHitPoints > 0)))
        {
            player4Button.SetActive(false);
        }
        else
        {
            activePlayerButtons.Add(player4Button);
        }

        //deactivate player panels that don't have a player character
        if (!players.Exists(x => x._position == 1))
        {
            GameObject.Find("Player Panel 1").SetActive(false);
        }
        if (!players.Exists(x => x._position == 2))
        {
            GameObject.Find("Player Panel 2").SetActive(false);
        }
        if (!players.Exists(x => x._position == 3))
        {
            GameObject.Find("Player Panel 3").SetActive(false);
        }
        if (!players.Exists(x => x._position == 4))
        {
            GameObject.Find("Player Panel 4").SetActive(false);
        }
    }

    /// <summary>
    /// Copies battle hit points back to the persistent characters. It runs before leaving the scene
    /// and before a dead player is removed from the list, so the final value is kept.
    /// </summary>
    private void PlayersUpdateMainData()
    {
        foreach (PlayerInBattle p in this.players)
        {
            p._playerCharacter._attributes.curHitPoints = p._curAttributes.curHitPoints;
        }
    }

    private void LateUpdate()
    {
        // Accept stores the selection as it stands at the end of the frame, before a pending
        // selection clears it. Cancel in HandleNavigation pops it back; FindDefaultTarget and the
        // start of each player turn empty the stack.
        if (InputKeys.Accept())
        {
            this.prevSelectedObject.Push(this.eventSystem.currentSelectedGameObject);
        }

        // The current selection is cleared at the end of this frame, and Update applies the queued
        // object at the start of the next one.
        if (this.gameObjectToSelectNextFrame != null)
        {
            this.eventSystem.SetSelectedGameObject(null);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The combatant object name is the button name without "Button "; for example, "Enemy
        // Button 3" looks up "Enemy 3". Calling OnSelect directly gives the button its selected
        // look.
        if (this.gameObjectToSelectNextFrame != null)
        {
            this.eventSystem.SetSelectedGameObject(this.gameObjectToSelectNextFrame);
            if (this.gameObjectToSelectNextFrame.name.Contains("Player Button"))
            {
                this.characterTargeted = GameObject.Find(this.gameObjectToSelectNextFrame.name.Replace("Button ", string.Empty)).GetComponent<PlayerInBattle>();
            }
            if (this.gameObjectToSelectNextFrame.name.Contains("Enemy Button"))
            {
                this.characterTargeted = GameObject.Find(this.gameObjectToSelectNextFrame.name.Replace("Button ", string.Empty)).GetComponent<EnemyInBattle>();
            }
            Button b = this.gameObjectToSelectNextFrame.GetComponent<Button>();
            if (b != null)
            {
                b.OnSelect(null);
            }

            this.gameObjectToSelectNextFrame = null;
        }

        // The first Update only marks the wait as done, so setup happens one frame after the scene
        // starts.
        if (!doneWaiting)
        {
            doneWaiting = true;
            return;
        }

        if (!doneSetup)
        {
            PlayersSetup();
            EnemiesSetup();
            // The turn order is computed after both lists are built, because it simulates every
            // combatant in them.
            GetUpcomingTurnOrder();
            doneSetup = true;
            return;
        }

        // The slot panel belongs to one target; if that combatant died this frame, the panel is
        // closed and focus goes back to the current target's button.
        if (this.selectSlotPanel.activeSelf)
        {
            //if you did a move that killed the target, deactivate the slot select panel
            bool closePanel = false;
            if (this._slotMenuOffensive)
            {
                if (!enemies.Exists(x => x._position == this._slotMenuPosition))
                {
                    closePanel = true;
                }
            }
            else
            {
                if (!players.Exists(x => x._position == this._slotMenuPosition))
                {
                    closePanel = true;
                }
            }

            if (closePanel)
            {
                this.selectSlotPanel.SetActive(false);
                this.ResetFocusOnTarget();
            }
        }

        if (this.playerTakingTurn != null)
        {
            // Runs before the LookAt so the acting player faces whatever button is selected this
            // frame.
            SetCharacterTargeted();

            if (characterTargeted != null)
            {
                Utils.LookAt(this.playerTakingTurn.transform, characterTargeted.transform.position);
            }

            // If nothing active is selected for two frames in a row, focus falls back to the
            // default target.
            if (this.eventSystem.currentSelectedGameObject == null || !this.eventSystem.currentSelectedGameObject.activeInHierarchy)
            {
                if (!this.secondFrameNoSelection)
                {
                    this.secondFrameNoSelection = true;
                }
                else
                {
                    this.FindDefaultTarget();
                    this.secondFrameNoSelection = false;
                }
            }
            else
            {
                this.secondFrameNoSelection = false;
            }


            HandleNavigation();

            //these should play only when a button is PRESSED, not when it is held
            if (InputKeys.Accept() || UnityEngine.Input.GetMouseButtonDown(0))
            {
                musicSfxManager.PlaySound(acceptSound);
            }
            if (InputKeys.Cancel() || UnityEngine.Input.GetMouseButtonDown(1))
            {
                musicSfxManager.PlaySound(cancelSound);
            }
        }

        // While the timer is above zero it counts down; otherwise the panel is forced off every
        // frame.
        if (bountyWindowTime > 0)
        {
            bountyWindowTime -= Time.deltaTime;
        }
        else
        {
            bountyPanel.SetActive(false);
        }

        // Victory waits for both the bounty panel timer and afterBattleTime. A completed bounty
        // shows for 3.5 seconds while the 2.5-second countdown runs at the same time, so the scene
        // leaves after about 3.5 seconds. The portal cooldown drops by one battle here.
        if (enemies.Count == 0 && bountyWindowTime <= 0 && afterBattleTime <= 0)
        {
            _updatingSpeed = false;
            globals.sceneMessage = "battle - enemy killed";

            if (globals.battlesUntilPortalAvailable > 0)
            {
                globals.battlesUntilPortalAvailable--;
            }

            this.PlayersUpdateMainData();

            globals.DeactivateScene(false);
        }

        // The death panel shows, and the autosave is loaded once playerLostTime has elapsed.
        if (players.Count == 0)
        {
            _updatingSpeed = false;
            playerDeathPanel.SetActive(true);
            playerLostTime -= Time.deltaTime;

            //this should remain 0.25 seconds longer than the sound effect is, otherwise the loading process will interrupt the music
            //the sound being longer is so that the player can hear the sound effect instead of it getting cut off
            if (playerLostTime < 0f)
            {
                globalData.GetComponent<SaveLoadManager>().LoadAutosave();
            }
        }

        // A retreat leaves only after all 15 ticks and once no object tagged BattleAction remains,
        // so actions already in progress can finish.
        if (_isPlayerRunning && this._runningTicksRemaining <= 0 && GameObject.FindGameObjectsWithTag("BattleAction").Length == 0)
        {
            globals.sceneMessage = "battle - ran from battle";

            this.PlayersUpdateMainData();

            globals.DeactivateScene(false);
        }

        // After victory, only the countdown runs; nothing below executes.
        if (enemies.Count == 0)
        {
            afterBattleTime -= Time.deltaTime;
            return;
        }

        // Removing an entry is followed by i-- so the element that shifted into slot i is not
        // skipped.
        for (int i = 0; i < players.Count; i++)
        {
            // Any critical hit sets every cyborg counter on both sides to 100, so they become
            // ready on the next check.
            if (players[i]._justWentCriticalDamage)
            {
                players[i]._justWentCriticalDamage = false;
                foreach (PlayerInBattle p in players)
                {
                    if (p._isCyborg)
                    {
                        p._readyToMoveCounter = 100;
                    }
                }
                foreach (EnemyInBattle e in enemies)
                {
                    if (e._isCyborg)
                    {
                        e._readyToMoveCounter = 100;
                    }
                }
            }

            if (players[i].IsDead)
            {
                int pos = players[i]._position;
                GameObject.Find("Player Panel " + pos).SetActive(false);
                // The button may already be inactive and invisible to GameObject.Find, hence the
                // null check.
                GameObject button = GameObject.Find("Player Button " + pos);
                if (button != null)
                {
                    button.SetActive(false);
                    activePlayerButtons.Remove(button);
                }

                this.PlayersUpdateMainData();

                players[i].Die();

                // Clearing the turn of a dying actor lets the counter block run again.
                if (players[i] == playerTakingTurn)
                {
                    playerTakingTurn = null;
                }

                this.players.Remove(players[i]);
                i--;

                if (players.Count == 0)
                {
                    this.musicSfxManager.StopMusic();
                    this.musicSfxManager.PlaySound("GameOver");
                }
            }
        }

        for (int i = 0; i < enemies.Count; i++)
        {
            if (enemies[i]._justWentCriticalDamage)
            {
                enemies[i]._justWentCriticalDamage = false;
                foreach (PlayerInBattle p in players)
                {
                    if (p._isCyborg)
                    {
                        p._readyToMoveCounter = 100;
                    }
                }
                foreach (EnemyInBattle e in enemies)
                {
                    if (e._isCyborg)
                    {
                        e._readyToMoveCounter = 100;
                    }
                }
            }

            if (enemies[i].IsDead)
            {
                // The button is looked up in activeEnemyButtons by name rather than with
                // GameObject.Find, matching the entry EnemiesSetup added for this position.
                GameObject button = activeEnemyButtons.Find(x => x.name == "Enemy Button " + enemies[i]._position);
                button.SetActive(false);
                activeEnemyButtons.Remove(button);

                int kills;
                int bountyKillsNeeded;
                string bountyAwarded;
                // A completed bounty shows the reward for 3.5 seconds. Otherwise, progress such as
                // "2/5 " plus the enemy name and " slain" shows for 1.7 seconds when kills is
                // above zero.
                globals.sharedPlayerInfo.AddEnemyKillToBounties(enemies[i], globals, out kills, out bountyKillsNeeded, out bountyAwarded);

                if (bountyAwarded != string.Empty)
                {
                    bountyPanel.SetActive(true);
                    bountyWindowTime = 3.5f;
                    bountyPanel.transform.FindChild("Text").GetComponent<Text>().text = "You completed a Bounty and received " + bountyAwarded;
                    this.musicSfxManager.PlaySound("BountySuccess");
                }
                else if (kills > 0)
                {
                    bountyPanel.SetActive(true);
                    bountyWindowTime = 1.7f;
                    bountyPanel.transform.FindChild("Text").GetComponent<Text>().text = kills + "/" + bountyKillsNeeded + " " + enemies[i]._name + " slain";
                }

                // Newest enemy types go to the front, and each name is stored once.
                if (!globals.enemyTypesKilled.Contains(enemies[i]._name))
                {
                    globals.enemyTypesKilled.Insert(0, enemies[i]._name);
                }

                enemies[i].Die();

                enemies.Remove(enemies[i]);
                i--;
            }

            // Checked inside the loop, so the victory sound plays in the iteration that removes
            // the last enemy, and the loop then ends.
            if (enemies.Count == 0)
            {
                globalData.GetComponent<MusicSFXManager>().StopMusic();
                this.musicSfxManager.PlaySound("Victory");
            }
        }

        // During a retreat, _updatingSpeed is true only on the frame a 0.1-second tick elapses;
        // after 15 ticks it stays false.
        if (_isPlayerRunning)
        {
            if (_runningTicksRemaining > 0)
            {
                _runningTimeBeforeNextTick -= Time.deltaTime;
                if (_runningTimeBeforeNextTick <= 0)
                {
                    _updatingSpeed = true;
                    _runningTicksRemaining--;
                    _runningTimeBeforeNextTick = 0.1f;
                }
                else
                {
                    _updatingSpeed = false;
                }
            }
            else
            {
                _updatingSpeed = false;
            }
        }

        // Counters advance and turns start only when no one is acting and enemies remain.
        if (playerTakingTurn == null && _enemyTakingTurn == null && enemies.Count > 0)
        {
            if (_updatingSpeed)
            {
                //if player is not running, don't update to slow down the game
                if (!_isPlayerRunning)
                {
                    // Without a retreat, a frame that has not reached 0.02 seconds since the last
                    // advance returns early. The frame that reaches it advances once and resets
                    // the timer.
                    if (timeSinceLastUpdate < timeBetweenUpdates)
                    {
                        timeSinceLastUpdate += Time.deltaTime;
                        return;
                    }
                    timeSinceLastUpdate = 0;
                }


                foreach (PlayerInBattle p in players)
                {
                    p.UpdateCounter();
                }

                //if player is running, update enemies twice
                foreach (EnemyInBattle e in enemies)
                {
                    e.UpdateCounter();

                    if (_isPlayerRunning)
                    {
                        e.UpdateCounter();
                    }
                }
            }

            // Players are checked first, in list order, so a ready player starts before any ready
            // enemy; no player turn starts during a retreat.
            if (!_isPlayerRunning)
            {
                foreach (PlayerInBattle p in players)
                {
                    if (p.IsReadyToMove)
                    {
                        // Cancel history from the previous turn is discarded.
                        prevSelectedObject.Clear();

                        this.playerTakingTurn = p;
                        playerTurnActiveGraphic.SetActive(true);
                        playerTurnActiveGraphic.transform.localPosition = p.transform.localPosition;

                        // _noWeapons is set when there is no weapon and every utility is empty or
                        // ally-targeting. _noBuffs is set when no utility targets an ally. When
                        // both are true, the default focus is the skip button.
                        if (p._playerCharacter._weapon1 == null && p._playerCharacter._weapon2 == null && p._playerCharacter._weapon3 == null &&
                            (p._playerCharacter._utility1 == null || p._playerCharacter._utility1._targetsAlly) &&
                            (p._playerCharacter._utility2 == null || p._playerCharacter._utility2._targetsAlly) &&
                            (p._playerCharacter._utility3 == null || p._playerCharacter._utility3._targetsAlly))
                        {
                            this._noWeapons = true;
                        }
                        else
                        {
                            this._noWeapons = false;
                        }

                        if ((p._playerCharacter._utility1 == null || !p._playerCharacter._utility1._targetsAlly) &&
                            (p._playerCharacter._utility2 == null || !p._playerCharacter._utility2._targetsAlly) &&
                            (p._playerCharacter._utility3 == null || !p._playerCharacter._utility3._targetsAlly))
                        {
                            this._noBuffs = true;
                        }
                        else
                        {
                            this._noBuffs = false;
                        }

                        this.FindDefaultTarget();
                        GetUpcomingTurnOrder();

                        // make player panel pulse
                        var playerPanel = GameObject.Find("Player Panel " + p._position);
                        // A PulseSizeOnce is added on each turn start; FinishTurn calls
                        // ReturnToOriginalSize on the panel's component.
                        var pulseSizeOnce = playerPanel.AddComponent<PulseSizeOnce>();
                        pulseSizeOnce.timeToPulse = 0.2f;
                        pulseSizeOnce.growthSize = 0.5f;

                        // Counters stay frozen until FinishTurn releases the turn.
                        _updatingSpeed = false;
                        return;
                    }
                }
            }

            // The first ready enemy in list order acts after a random 0.4 to 0.7 second delay.
            foreach (EnemyInBattle e in enemies)
            {
                if (e.IsReadyToMove)
                {
                    this._enemyTakingTurn = e;
                    _enemyWaitTime = Random.Range(0.4f, 0.7f);
                    return;
                }
            }

            // No one is ready, so counters keep advancing on later frames.
            _updatingSpeed = true;
        }

        if (this._enemyTakingTurn != null)
        {
            _enemyWaitTime = _enemyWaitTime - Time.deltaTime;
            // During a retreat, enemies act without any delay.
            if (_isPlayerRunning)
            {
                _enemyWaitTime = 0;
            }
            if (_enemyWaitTime <= 0)
            {
                this._enemyTakingTurn.DoAction(enemies, players, _isPlayerRunning);
                this._enemyTakingTurn.FinishMove();
                this._enemyTakingTurn = null;
            }
        }
    }

    /// <summary>
    /// Closes every selection panel and tutorial. A remaining free move is spent here without
    /// ending the turn or stopping the clock-freeze. Otherwise the player's move is finished, the
    /// turn marker and panel pulse are reset, all listed buttons are re-enabled, and player
    /// rotations set by LookAt are overwritten.
    /// </summary>
    public void FinishTurn()
    {
        if (this.playerTakingTurn == null)
        {
            return;
        }
        this.switchPositionSelected = false;


        this.slot1Highlight.SetActive(false);
        this.slot2Highlight.SetActive(false);
        this.slot3Highlight.SetActive(false);

        this.selectSlotPanel.SetActive(false);
        this.selectItemPanel.SetActive(false);
        this.reEquipPanel.SetActive(false);

        this.tutorialInitial.SetActive(false);
        this.tutorialEnemySelect.SetActive(false);
        this.tutorialAllySelect.SetActive(false);

        //use free moves first
        if (this.playerTakingTurn._freeMove > 0)
        {
            playerTakingTurn._freeMove--;
            return;
        }

        playerTakingTurn.FinishMove();

        playerTurnActiveGraphic.SetActive(false);
        var playerPanel = GameObject.Find("Player Panel " + playerTakingTurn._position);
        if (playerPanel != null)
        {
            var pulseSizeOnce = playerPanel.GetComponent<PulseSizeOnce>();
            if (pulseSizeOnce != null)
            {
                pulseSizeOnce.ReturnToOriginalSize();
            }
        }
        playerTakingTurn = null;

        this.DeactivateTutorial();

        foreach (GameObject g in this.activeEnemyButtons)
        {
            g.SetActive(true);
        }
        foreach (GameObject g in this.activePlayerButtons)
        {
            g.SetActive(true);
        }

        foreach (PlayerInBattle g in this.players)
        {
            g.transform.rotation = new Quaternion();
        }
    }

    /// <summary>
    /// Hides the initial tutorial and shows the ally tutorial only while its flag is set; the flag
    /// is cleared either way, so it shows at most once until ReEnableTutorial.
    /// </summary>
    public void LoadAllyTutorial()
    {
        tutorialInitial.SetActive(false);
        if (globals.isBattleTutorialAlly)
        {
            tutorialAllySelect.SetActive(true);
        }
        globals.isBattleTutorialAlly = false;
    }

    public void LoadEnemyTutorial()
    {
        tutorialInitial.SetActive(false);
        if (globals.isBattleTutorialEnemy)
        {
            tutorialEnemySelect.SetActive(true);
        }
        globals.isBattleTutorialEnemy = false;
    }

    /// <summary>
    /// Resets all three tutorial flags. If the slot panel is open, it shows the ally or enemy
    /// tutorial based on the exact runtime type of the target; otherwise it shows the initial
    /// tutorial.
    /// </summary>
    public void ReEnableTutorial()
    {
        globals.isBattleTutorialEnemy = true;
        globals.isBattleTutorialAlly = true;
        globals.isBattleTutorial = true;

        if (selectSlotPanel.activeSelf)
        {
            if (characterTargeted.GetType() == typeof(PlayerInBattle))
            {
                LoadAllyTutorial();
            }
            else
            {
                LoadEnemyTutorial();
            }
        }
        else
        {
            tutorialInitial.SetActive(true);
        }
    }

    public void DeactivateTutorial()
    {
        if (globals.isBattleTutorial)
        {
            tutorialInitial.SetActive(false);
            tutorialAllySelect.SetActive(false);
            tutorialEnemySelect.SetActive(false);
        }
        globals.isBattleTutorial = false;
    }

    public void PlayAmmoOutTutorial(PlayerCharacter pc, Weapon attackingWeapon)
    {
        if (this.ammoOutTutorial != null)
        {
            this.ammoOutTutorial.GetComponent<FinishAmmoOutTutorialText>().PlayTutorial(pc, attackingWeapon);
        }
    }

    /// <summary>
    /// Only works during a player's turn. It starts a 15-tick retreat, turns every player 180
    /// degrees about z, and ends the current turn through FinishTurn.
    /// </summary>
    public void PlayerRun()
    {
        if (playerTakingTurn == null)
        {
            return;
        }

        _isPlayerRunning = true;
        this._runningTicksRemaining = 15;
        _runningTimeBeforeNextTick = 0.1f;

        foreach (PlayerInBattle p in players)
        {
            p.transform.localEulerAngles = new Vector3(0, 0, 180);
        }

        FinishTurn();
    }

    /// <summary>
    /// Converts a one-based slot number to a zero-based index; for example, 3 becomes 2.
    /// </summary>
    public void SetSlotSelected(int slotNum)
    {
        slotSelectedIndex = slotNum - 1;
    }

    /// <summary>
    /// Picks the first living player in list order other than the one acting; with no such player,
    /// switching is not entered.
    /// </summary>
    public void SetSwitchPosition()
    {
        PlayerInBattle p = this.players.FirstOrDefault(x => x._playerCharacter._attributes.curHitPoints > 0 && x != this.playerTakingTurn);
        if (p == null)
        {
            return;
        }

        switchPositionSelected = true;
        this.characterTargeted = p;
        ResetFocusOnTarget();
    }

    /// <summary>
    /// Maps the target's side and position 1 to 4 to its button name and queues that button. A null
    /// target or other positions queue null.
    /// </summary>
    public void ResetFocusOnTarget()
    {
        this.characterLockedOn = null;
        GameObject go = null;

        if (characterTargeted != null && characterTargeted.GetType() == typeof(EnemyInBattle))
        {
            if (characterTargeted._position == 1)
            {
                go = GameObject.Find("Enemy Button 1");
            }
            if (characterTargeted._position == 2)
            {
                go = GameObject.Find("Enemy Button 2");
            }
            if (characterTargeted._position == 3)
            {
                go = GameObject.Find("Enemy Button 3");
            }
            if (characterTargeted._position == 4)
            {
                go = GameObject.Find("Enemy Button 4");
            }
        }

        if (characterTargeted != null && characterTargeted.GetType() == typeof(PlayerInBattle))
        {
            if (characterTargeted._position == 1)
            {
                go = GameObject.Find("Player Button 1");
            }
            if (characterTargeted._position == 2)
            {
                go = GameObject.Find("Player Button 2");
            }
            if (characterTargeted._position == 3)
            {
                go = GameObject.Find("Player Button 3");
            }
            if (characterTargeted._position == 4)
            {
                go = GameObject.Find("Player Button 4");
            }
        }

        this.SetObjectAsSelected(go);
    }

    /// <summary>
    /// Reads the trailing number of the selected button's name, so "Enemy Button 3" gives 3. The
    /// target is kept unchanged when no combatant holds that position.
    /// </summary>
    private void SetCharacterTargeted()
    {
        if (this.eventSystem.currentSelectedGameObject == null)
        {
            return;
        }

        string buttonName = this.eventSystem.currentSelectedGameObject.name;
        if (!buttonName.Contains("Enemy Button ") && !buttonName.Contains("Player Button "))
        {
            return;
        }

        // The position is the text after the last space; this assumes the button name ends in a
        // number.
        int positionNum = int.Parse(buttonName.Remove(0, buttonName.LastIndexOf(' ') + 1));

        if (buttonName.Contains("Enemy"))
        {
            EnemyInBattle e = this.enemies.FirstOrDefault(x => x._position == positionNum);
            if (e != null)
            {
                this.characterTargeted = e;
            }
        }
        else
        {
            PlayerInBattle p = this.players.FirstOrDefault(x => x._position == positionNum);
            if (p != null)
            {
                this.characterTargeted = p;
            }
        }
    }

    /// <summary>
    /// Tries enemy buttons 1 to 4 in order and takes the first one that GameObject.Find returns,
    /// meaning the first active one. With no usable weapon it tries player buttons instead, and
    /// with neither it uses the skip button. The cancel history is cleared afterwards.
    /// </summary>
    public void FindDefaultTarget()
    {
        if (this.playerTakingTurn == null)
        {
            return;
        }

        GameObject go = null;

        if (!this._noWeapons)
        {
            go = GameObject.Find("Enemy Button 1");
            this.characterTargeted = this.enemies.FirstOrDefault(x => x._position == 1);
            if (go == null)
            {
                go = GameObject.Find("Enemy Button 2");
                this.characterTargeted = this.enemies.FirstOrDefault(x => x._position == 2);
            }
            if (go == null)
            {
                go = GameObject.Find("Enemy Button 3");
                this.characterTargeted = this.enemies.FirstOrDefault(x => x._position == 3);
            }
            if (go == null)
            {
                go = GameObject.Find("Enemy Button 4");
                this.characterTargeted = this.enemies.FirstOrDefault(x => x._position == 4);
            }
        }
        else if (!this._noBuffs)
        {
            go = GameObject.Find("Player Button 1");
            this.characterTargeted = this.players.FirstOrDefault(x => x._position == 1);
            if (go == null)
            {
                go = GameObject.Find("Player Button 2");
                this.characterTargeted = this.players.FirstOrDefault(x => x._position == 2);
            }
            if (go == null)
            {
                go = GameObject.Find("Player Button 3");
                this.characterTargeted = this.players.FirstOrDefault(x => x._position == 3);
            }
            if (go == null)
            {
                go = GameObject.Find("Player Button 4");
                this.characterTargeted = this.players.FirstOrDefault(x => x._position == 4);
            }
        }
        else
        {
            //these players can't use skills, so let's just skip their turn
            go = GameObject.Find("Skip Turn");
        }

        if (go != null)
        {
            this.SetObjectAsSelected(go);
        }

        this.prevSelectedObject.Clear();
    }

    /// <summary>
    /// Simulates counters from their current values. Each pass, every combatant at 100 or more
    /// takes a turn and resets to 0, then adds its speed plus any buffs whose duration exceeds the
    /// turns it has taken so far. Example: player at 90 with speed 20, enemy at 0 with speed 50.
    /// Pass 1 gives 110 and 50; pass 2 records the player (counter becomes 20) and the enemy
    /// reaches 100; pass 3 records the enemy.
    /// </summary>
    public void GetUpcomingTurnOrder()
    {
        this._upcomingTurns = new List<CharacterInBattle>();
        Dictionary<CharacterInBattle, float> simulatedCounters = new Dictionary<CharacterInBattle, float>();
        Dictionary<CharacterInBattle, int> turnsTaken = new Dictionary<CharacterInBattle, int>();

        foreach (PlayerInBattle p in this.players)
        {
            simulatedCounters.Add(p, p._readyToMoveCounter);
            turnsTaken.Add(p, 0);
        }
        foreach (EnemyInBattle e in this.enemies)
        {
            simulatedCounters.Add(e, e._readyToMoveCounter);
            turnsTaken.Add(e, 0);
        }

        List<CharacterInBattle> allCharacters = new List<CharacterInBattle>(simulatedCounters.Keys);
        // The outer check only runs after a full pass, and the inner break stops at six, so the
        // list ends with five or six entries.
        while (this._upcomingTurns.Count < 5)
        {
            foreach (CharacterInBattle c in allCharacters)
            {
                if (simulatedCounters[c] >= 100)
                {
                    simulatedCounters[c] = 0;
                    turnsTaken[c]++;
                    this._upcomingTurns.Add(c);
                    if (this._upcomingTurns.Count >= 6)
                    {
                        break;
                    }
                }

                int curSpeed = c._curAttributes.speed;
                if (c._currentBuffs.Count > 0)
                {
                    List<Buff> buffs = c._currentBuffs.FindAll(x => x._attributesModified.speed != 0 && x._durationTurns > turnsTaken[c]);
                    foreach (Buff b in buffs)
                    {
                        curSpeed += b._attributesModified.speed;
                    }
                }

                // Speed is added even on the pass where the counter was just reset to 0.
                simulatedCounters[c] += curSpeed;
            }
        }
    }

    /// <summary>
    /// Selection is deferred: LateUpdate clears the current selection, and the next Update selects
    /// this object and updates characterTargeted from its name.
    /// </summary>
    public void SetObjectAsSelected(GameObject go)
    {
        this.gameObjectToSelectNextFrame = go;
    }

    public void SelectSlotForLoadout()
    {
        this.SetObjectAsSelected(GameObject.Find("Player Panel " + this.playerTakingTurn._position).transform.FindChild("Player Slot 1").gameObject);
    }

    /// <summary>
    /// Slots 1 to 3 are usable when their item name text is not empty and their dimmer image is
    /// off. Any other number means the portal, which is usable only when the portal countdown is
    /// zero.
    /// </summary>
    private bool IsSlotUsable(int slotNum)
    {
        if (slotNum >= 1 && slotNum <= 3)
        {
            Transform choice = GameObject.Find("Slot Select " + slotNum).transform;

            //if text is empty, this slot isn't usable
            if(string.IsNullOrEmpty(choice.FindChild("Item Name").GetComponent<Text>().text))
            {
                return false;
            }
            
            //if the slot is dimmed (disabled), it isn't usable
            return !choice.FindChild("Dimmer").GetComponent<Image>().enabled;
        }

        //if the portal is on cooldown, it isn't usable
        return globals.battlesUntilPortalAvailable == 0;
    }

    /// <summary>
    /// Objects are found by name, so only windows that are currently active are closed.
    /// </summary>
    private void CloseAllPlayerWindows()
    {
        this.selectSlotPanel.SetActive(false);

        GameObject go = GameObject.Find("Portal Window");
        if (go != null)
        {
            go.SetActive(false);
        }
        go = GameObject.Find("Select Item Panel");
        if (go != null)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Reads the frame's input against the currently selected object. Cancel restores the last
    /// recorded selection and closes the window the selection belongs to. Left and right cycle
    /// targets within one side, up and down move between sides and through the slot lists, and
    /// every change goes through SetObjectAsSelected.
    /// </summary>
    private void HandleNavigation()
    {
        if (UnityEngine.Input.GetMouseButtonDown(1))
        {
            CloseAllPlayerWindows();
        }

        GameObject go = this.eventSystem.currentSelectedGameObject;
        if (go == null)
        {
            return;
        }
        
        if (InputKeys.Cancel())
        {
            if (this.prevSelectedObject.Count > 0)
            {
                GameObject newGo = this.prevSelectedObject.Pop();
                this.SetObjectAsSelected(newGo);
            }

            // A later SetObjectAsSelected in this block overrides the restored selection, because
            // only the last queued object is applied.
            if (go.name.Contains("Slot Select"))
            {
                this.selectSlotPanel.SetActive(false);
                this.ResetFocusOnTarget();
            }

            if (go.name.Contains("Portal"))
            {
                GameObject portalWindow = GameObject.Find("Portal Window");
                if (portalWindow != null)
                {
                    portalWindow.GetComponent<LoadPortalAbilities>().CloseMenu();
                }
            }

            if (go.name.Contains("Item(Clone)"))
            {
                GameObject itemPanel = GameObject.Find("Select Item Panel");
                if (itemPanel != null)
                {
                    itemPanel.GetComponent<LoadEquippableItemsInBattle>().CloseMenu();
                }
            }

            if (go.name.Contains("Player Slot"))
            {
                GameObject changeLoadoutButton = GameObject.Find("Change Loadout Button");
                if (changeLoadoutButton != null)
                {
                    this.SetObjectAsSelected(changeLoadoutButton);
                }
            }

            if(this.switchPositionSelected)
            {
                this.SetObjectAsSelected(GameObject.Find("Switch Formation Button"));
            }
        }

        // Searches upward from the current position with wraparound; dead combatants are skipped,
        // and so is the acting player when switching. Example: a target at 4 with another at 2
        // checks 5, wraps to 1, then finds 2. The search stops after a second wrap.
        if (InputKeys.Right())
        {
            if (go.name.Contains("Enemy") || go.name.Contains("Player"))
            {
                if (this.characterTargeted != null)
                {
                    int nextPos = this.characterTargeted._position + 1;
                    CharacterInBattle target = null;
                    bool loopedOver = false;
                    while (target == null)
                    {
                        if (go.name.Contains("Enemy"))
                        {
                            target = this.enemies.FirstOrDefault(x => x._position == nextPos && !x.IsDead);
                        }
                        else
                        {
                            target = this.players.FirstOrDefault(x => x._position == nextPos && !x.IsDead);
                        }

                        //if its switching position, you can't target yourself with the switch
                        if (this.switchPositionSelected && target == this.playerTakingTurn)
                        {
                            target = null;
                        }
                        nextPos++;

                        // Stepping past 4 wraps to 1 once; a second wrap means no valid target
                        // exists, and the selection stays unchanged.
                        if (nextPos >= 5)
                        {
                            if (loopedOver)
                            {
                                break;
                            }
                            loopedOver = true;
                            nextPos = 1;
                        }
                    }
                    if (target == null)
                    {
                        return;
                    }

                    this.characterTargeted = target;

                    if (go.name.Contains("Enemy"))
                    {
                        this.SetObjectAsSelected(GameObject.Find("Enemy Button " + target._position));
                    }
                    else
                    {
                        this.SetObjectAsSelected(GameObject.Find("Player Button " + target._position));
                    }
                }
            }
        }

        // Mirrors the right-hand search downward: stepping below 1 wraps to 4 once, and a second
        // wrap leaves the selection unchanged.
        if (InputKeys.Left())
        {
            if (go.name.Contains("Enemy") || go.name.Contains("Player"))
            {
                if (this.characterTargeted != null)
                {
                    int nextPos = this.characterTargeted._position - 1;
                    CharacterInBattle target = null;
                    bool loopedOver = false;
                    while (target == null)
                    {
                        if (go.name.Contains("Enemy"))
                        {
                            target = this.enemies.FirstOrDefault(x => x._position == nextPos && !x.IsDead);
                        }
                        else
                        {
                            target = this.players.FirstOrDefault(x => x._position == nextPos && !x.IsDead);
                        }

                        //if its switching position, you can't target yourself with the switch
                        if (this.switchPositionSelected && target == this.playerTakingTurn)
                        {
                            target = null;
                        }
                        nextPos--;

                        if (nextPos <= 0)
                        {
                            if (loopedOver)
                            {
                                break;
                            }
                            loopedOver = true;
                            nextPos = 4;
                        }
                    }
                    if (target == null)
                    {
                        return;
                    }

                    this.characterTargeted = target;

                    if (go.name.Contains("Enemy"))
                    {
                        this.SetObjectAsSelected(GameObject.Find("Enemy Button " + target._position));
                    }
                    else
                    {
                        this.SetObjectAsSelected(GameObject.Find("Player Button " + target._position));
                    }
                }
            }
        }

        if (InputKeys.Up())
        {
            // Moving up targets the enemy at the same position, or the first living enemy if that
            // position is empty.
            if (go.name.Contains("Player Button") && !this.switchPositionSelected)
            {
                //want to find the first enemy alive on the same spot, or if it doesn't exist, the first enemy alive
                EnemyInBattle e = enemies.FirstOrDefault(x => x._position == this.characterTargeted._position);
                if (e == null)
                {
                    e = enemies.Find(x => !x.IsDead);
                }
                this.characterTargeted = e;
                this.SetObjectAsSelected(GameObject.Find("Enemy Button " + e._position));
            }
            // This matches any name containing "Skip"; it focuses the first living player.
            if (go.name.Contains("Skip"))
            {
                //want to find the first player alive
                PlayerInBattle p = players.Find(x => !x.IsDead);
                this.characterTargeted = p;
                this.SetObjectAsSelected(GameObject.Find("Player Button " + p._position));
            }

            if (go.name.Contains("Slot Select"))
            {
                // Slot 1 leaves curSlot at 0, so nothing happens. The portal counts as 4, and the
                // checks cascade upward past unusable slots. Example: on the portal with slot 3
                // empty and slot 2 usable, slot 2 is selected.
                int curSlot = 0;
                if (go.name.Contains("2"))
                {
                    curSlot = 2;
                }
                if (go.name.Contains("3"))
                {
                    curSlot = 3;
                }
                //deal with cases of portal (portal is 4, doesn't exist for selecting in loadout menu)
                if (go.name.Contains("Portal"))
                {
                    curSlot = 4;
                }

                //if on portal, try weapon 3 first
                if (curSlot == 4)
                {
                    if (IsSlotUsable(3))
                    {
                        this.SetObjectAsSelected(GameObject.Find("Slot Select 3"));
                    }
                    else
                    {
                        curSlot--;
                    }
                }

                if (curSlot == 3)
                {
                    if (IsSlotUsable(2))
                    {
                        this.SetObjectAsSelected(GameObject.Find("Slot Select 2"));
                    }
                    else
                    {
                        curSlot--;
                    }
                }

                if (curSlot == 2 && IsSlotUsable(1))
                {
                    this.SetObjectAsSelected(GameObject.Find("Slot Select 1"));
                }

                //don't have to check for slot 1, since there is nothing above it and we won't have selected something
                //there anyway if we didn't have an item there
            }

            // Loadout slots move up one within the acting player's panel; slot 1 has nothing above
            // it.
            if (go.name.Contains("Player Slot"))
            {
                if (go.name.Contains("2"))
                {
                    this.SetObjectAsSelected(GameObject.Find("Player Panel " + this.playerTakingTurn._position).transform.FindChild("Player Slot 1").gameObject);
                }
                if (go.name.Contains("3"))
                {
                    this.SetObjectAsSelected(GameObject.Find("Player Panel " + this.playerTakingTurn._position).transform.FindChild("Player Slot 2").gameObject);
                }
            }
        }

        if (InputKeys.Down())
        {
            // Moving down targets the player at the same position, or the first living player if
            // that position is empty.
            if (go.name.Contains("Enemy Button"))
            {
                //want to find the first player alive on the same spot, or if it doesn't exist, the first player alive
                PlayerInBattle p = players.FirstOrDefault(x => x._position == this.characterTargeted._position);
                if (p == null)
                {
                    p = players.Find(x => !x.IsDead);
                }
                this.characterTargeted = p;
                this.SetObjectAsSelected(GameObject.Find("Player Button " + p._position));
            }
            // This still tests the original selection, so a move from an enemy button does not
            // chain on to the skip button in the same frame.
            if (go.name.Contains("Player Button") && !this.switchPositionSelected)
            {
                this.characterTargeted = null;
                this.SetObjectAsSelected(GameObject.Find("Skip Turn Button"));
            }


            if (go.name.Contains("Slot Select"))
            {
                // Moving down cascades past unusable slots; from slot 3, the portal is reached
                // only if IsSlotUsable(4) confirms the cooldown is over.
                int curSlot = 0;
                if (go.name.Contains("1"))
                {
                    curSlot = 1;
                }
                if (go.name.Contains("2"))
                {
                    curSlot = 2;
                }
                if (go.name.Contains("3"))
                {
                    curSlot = 3;
                }

                if (curSlot == 1)
                {
                    if (IsSlotUsable(2))
                    {
                        this.SetObjectAsSelected(GameObject.Find("Slot Select 2"));
                    }
                    else
                    {
                        curSlot++;
                    }
                }

                if (curSlot == 2)
                {
                    if (IsSlotUsable(3))
                    {
                        this.SetObjectAsSelected(GameObject.Find("Slot Select 3"));
                    }
                    else
                    {
                        curSlot++;
                    }
                }

                if (curSlot == 3 && IsSlotUsable(4))
                {
                    this.SetObjectAsSelected(GameObject.Find("Slot Select Portal"));
                }
            }

            // Loadout slots move down one within the acting player's panel; slot 3 has nothing
            // below it.
            if (go.name.Contains("Player Slot"))
            {
                if (go.name.Contains("1"))
                {
                    this.SetObjectAsSelected(GameObject.Find("Player Panel " + this.playerTakingTurn._position).transform.FindChild("Player Slot 2").gameObject);
                }
                if (go.name.Contains("2"))
                {
                    this.SetObjectAsSelected(GameObject.Find("Player Panel " + this.playerTakingTurn._position).transform.FindChild("Player Slot 3").gameObject);
                }
            }
        }
    }
}
