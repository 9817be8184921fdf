/*
 * Breaks a shield: while a trace leaves isConnectedToStart set, Update points shieldToAttack's
 * HackingTileShield at this attack.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class HackingTileAttack : HackingTileBase
{
    public bool isConnectedToStart;
    public GameObject shieldToAttack;

    private HackingTileShield shield;

    void Start()
    {
        shield = shieldToAttack.GetComponent<HackingTileShield>();
    }

    private void Update()
    {
        if (isConnectedToStart)
            shield.underAttackBy = this;
    }
}
