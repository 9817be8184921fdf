/*
 * Shows an out-of-ammo indicator while the acting player holds no item in any of indexes 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowOutOfAmmo : MonoBehaviour
{
    private Text text;
    private Image image;

    private BattleManager battleManager;

    // Use this for initialization
    void Start()
    {
        this.text = this.transform.GetComponentInChildren<Text>();
        this.image = this.GetComponent<Image>();

        this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Hidden first on every frame, so it disappears as soon as no player is acting or any slot
        // holds an item.
        this.text.enabled = false;
        this.image.enabled = false;

        if (this.battleManager.playerTakingTurn == null)
        {
            return;
        }

        var p = this.battleManager.playerTakingTurn._playerCharacter;

        if (p.GetItemInIndex(0) == null && p.GetItemInIndex(1) == null && p.GetItemInIndex(2) == null)
        {
            this.image.enabled = true;
            this.text.enabled = true;
        }
    }
}
