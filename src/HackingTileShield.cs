/*
 * A shield tile whose lock HackingManager floods over connected tiles while it is intact; it
 * counts as broken while its underAttackBy attack is connected. Update picks the intact or broken
 * sprite each frame, and two flags let each transition play its sound once.
 */
using UnityEngine;

public class HackingTileShield : HackingTileBase
{
    [HideInInspector]
    public HackingTileAttack underAttackBy;

    // Private
    private HackingManager manager;
    private MusicSFXManager sfx;

    private bool playSoundShieldEnable;
    private bool playSoundShieldDisable;

    void Start()
    {
        manager = GameObject.Find("HackingManager").GetComponent<HackingManager>();
        sfx = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();

        // Starts in the intact state, so no enable sound plays before a first break.
        playSoundShieldDisable = true;
        playSoundShieldEnable = false;
    }

    void Update()
    {
        GetComponent<SpriteRenderer>().sprite = manager.shieldSprite;
        if (underAttackBy != null)
        {
            if (underAttackBy.isConnectedToStart)
            {
                if (playSoundShieldDisable)
                {
                    sfx.PlaySound("ShieldDisable");
                    playSoundShieldDisable = false;
                    playSoundShieldEnable = true;
                }
                GetComponent<SpriteRenderer>().sprite = manager.brokenShieldSprite;
            }
            else
            {
                if (playSoundShieldEnable)
                {
                    sfx.PlaySound("ShieldEnable");
                    playSoundShieldDisable = true;
                    playSoundShieldEnable = false;
                }
            }
        }
        else
        {
            if (playSoundShieldEnable)
            {
                sfx.PlaySound("ShieldEnable");
                playSoundShieldDisable = true;
                playSoundShieldEnable = false;
            }
        }
    }
}
