/*
 * Battle-side wrapper for a player character. SetData binds the PlayerCharacter, places the sprite
 * where its "Player N" canvas anchor sits on screen and sets class flags. Start then builds the
 * slot animation name from that character, so SetData must run before it. DoSlotAnimation and
 * Update share the slot, delay and timer fields to play a slot animation now, after a delay, or
 * after a short wait. SelectDefaultTarget picks the enemy position a player targets by default.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerInBattle : CharacterInBattle
{

    #region members

    public PlayerCharacter _playerCharacter;

    //Used for the weapon slot animations
    private int slotAnimationUsed = 0;
    /// <summary>
    /// Prefix for slot animation names: a name plus class Mechanic gives
    /// &lt;name&gt;MechanicBattleSlot, and slot 2 appends "2".
    /// </summary>
    private string animString;
    /// <summary>
    /// Wait before the slot animation plays when no positive delay is pending.
    /// </summary>
    private readonly float timeUntilAnimationCancel = 0.1f;
    private float timeSinceAnimation = 0f;
    private float delaySlotAnimationTime;

    #endregion

    #region methods

    /// <summary>
    /// Does an animation for the given slot number
    /// </summary>
    public void DoSlotAnimation(int slotNumber, float delay)
    {
        // Zero delay plays at once and clears the slot, so Update does nothing. A positive delay
        // is counted down in Update. A negative delay leaves the slot set, so Update plays it
        // after timeUntilAnimationCancel.
        this.delaySlotAnimationTime = delay;
        this.slotAnimationUsed = slotNumber;
        timeSinceAnimation = 0f;

        if (this.delaySlotAnimationTime == 0)
        {
            this.GetComponent<SpriteAnimation>().PlayOneShot(animString + this.slotAnimationUsed);
            this.slotAnimationUsed = 0;
        }
    }

    // Use this for initialization
    void Start ()
    {
        this._dyingTime = 1.5f;
        this.animString = this._playerCharacter._name + this._playerCharacter._class + "BattleSlot";
    }
    
    // Update is called once per frame
    void Update () 
    {
        // Slot 0 means nothing is pending, so a call with slotNumber 0 only acts when the delay is
        // zero.
        if (slotAnimationUsed > 0)
        {
            if (this.delaySlotAnimationTime > 0)
            {
                // For example, a delay of 0.3 at 60 frames per second plays the animation on about
                // the 18th frame.
                this.delaySlotAnimationTime -= Time.deltaTime;
                if (this.delaySlotAnimationTime <= 0)
                {
                    this.GetComponent<SpriteAnimation>().PlayOneShot(animString + this.slotAnimationUsed);
                    this.slotAnimationUsed = 0;
                }
            }
            else
            {
                //Sometimes the animation isn't coming back around to stop, so I am adding a small delay
                timeSinceAnimation += Time.deltaTime;

                // After 0.1 s the slot animation plays once more and the slot is cleared.
                if (timeSinceAnimation > timeUntilAnimationCancel)
                {
                    this.GetComponent<SpriteAnimation>().PlayOneShot(animString + this.slotAnimationUsed);

                    this.slotAnimationUsed = 0;
                }
            }
        }
    }

    #endregion


    /// <summary>
    /// Sets the lineup
    /// </summary>
    public void SetData(PlayerCharacter pc, int position)
    {
        this._soundsOnHit = SoundTypeOnHit.Male;
        // Two specific character names select the Female sound type; every other name keeps Male.
        if (pc._name == "Kailyn" || pc._name == "Adara")
        {
            this._soundsOnHit = SoundTypeOnHit.Female;
        }

        this._position = position;
        this._playerCharacter = pc;
        this._curAttributes = pc._attributes.Copy();
        this._name = pc._name;

        //y location
        Vector3 targetViewPort = new Vector3();
        Camera battleCamera = GameObject.Find("Battle").transform.FindChild("Main Camera").GetComponent<Camera>();
        GameObject canvasGameObject = GameObject.Find("Canvas");

        //Look at the anchors to get the X from it
        var playerCanvasObject = canvasGameObject.transform.FindChild("Player " + position);

        RectTransform pRect = playerCanvasObject.GetComponent<RectTransform>();
        // Anchor midpoints give a fraction of the screen: anchors 0.2 and 0.3 give 0.25, which is
        // 480 px on a 1920 px wide screen.
        float xPerc = (pRect.anchorMax.x + pRect.anchorMin.x) * 0.5f;
        float yPerc = (pRect.anchorMax.y + pRect.anchorMin.y) * 0.5f;

        targetViewPort.x = Screen.width * xPerc;
        // Height adds the rect's anchoredPosition.y pixel offset to the anchor point.
        targetViewPort.y = Screen.height * yPerc + pRect.anchoredPosition.y;
        targetViewPort = battleCamera.ScreenToWorldPoint(targetViewPort); // Convert it from pixels to whatever
        // Depth is forced to 0 after conversion, so the sprite sits on the z = 0 plane.
        targetViewPort.z = 0;

        this.transform.position = targetViewPort;
        this.transform.eulerAngles = new Vector3(0f, 0f, 0f);

        
        //Initialize the Buffs that have character wide status attributes
        this.Initialize();
        if (pc._class == PlayerClass.Medbot)
        {
            this._isMedbot = true;
        }

        if (pc._class == PlayerClass.Mechanic)
        {
            this._isMechanic = true;
        }

        if (pc._class == PlayerClass.Cyborg)
        {
            this._isCyborg = true;
        }

        if (pc._class == PlayerClass.Technologist)
        {
            // Technologists start the battle with the Aegis buff, applied after Initialize.
            this.GetHitByBuff(BuffFactory.GetBuff("Aegis", this));
        }
    }

    /// <summary>
    /// Selects the default target based on the position criteria
    /// </summary>
    public int SelectDefaultTarget(List<EnemyInBattle> enemies)
    {
        var enemyPositions = new List<int>();
        foreach (var e in enemies)
        {
            enemyPositions.Add(e._position);
        }

        // Preference order by own position: 1 tries 1,2,3,4; 2 tries 2,1,3,4; 3 tries 3,4,2,1; 4
        // tries 4,3,2,1. A player at 2 with enemies at 3 and 4 targets 3.
        if (_position == 1)
        {
            if (enemyPositions.Contains(1))
            {
                return 1;
            }
            if (enemyPositions.Contains(2))
            {
                return 2;
            }
            if (enemyPositions.Contains(3))
            {
                return 3;
            }
            if (enemyPositions.Contains(4))
            {
                return 4;
            }
        }

        if (_position == 4)
        {
            if (enemyPositions.Contains(4))
            {
                return 4;
            }
            if (enemyPositions.Contains(3))
            {
                return 3;
            }
            if (enemyPositions.Contains(2))
            {
                return 2;
            }
            if (enemyPositions.Contains(1))
            {
                return 1;
            }
        }

        if (_position == 2)
        {
            if (enemyPositions.Contains(2))
            {
                return 2;
            }
            if (enemyPositions.Contains(1))
            {
                return 1;
            }
            if (enemyPositions.Contains(3))
            {
                return 3;
            }
            if (enemyPositions.Contains(4))
            {
                return 4;
            }
        }

        if (_position == 3)
        {
            if (enemyPositions.Contains(3))
            {
                return 3;
            }
            if (enemyPositions.Contains(4))
            {
                return 4;
            }
            if (enemyPositions.Contains(2))
            {
                return 2;
            }
            if (enemyPositions.Contains(1))
            {
                return 1;
            }
        }

        // Returns 0 when no enemy holds positions 1 to 4, or when this player's position is
        // outside 1 to 4.
        return 0;
    }
}
