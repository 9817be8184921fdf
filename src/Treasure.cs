/*
 * Treasure chest that, on its first opening, adds a named item from ItemFactory to the shared
 * inventory, pops up a TreasureWindow naming it and records its treasureId in Globals. Start shows
 * the closed first frame, or jumps to the open final frame without giving anything when the id was
 * already recorded, so an opened chest stays open across scene loads. Open does nothing after its
 * first call.
 */
using UnityEngine;

public class Treasure : MonoBehaviour {

    public int treasureId;
    public GameObject treasureWindowPrefab;
    public string itemName;

    public bool isOpen;

    SpriteAnimation spriteAnimation;

    public void Start() {
        spriteAnimation = GetComponent<SpriteAnimation>();
        spriteAnimation.Load("Treasure");
        spriteAnimation.PauseAnimation(true);

        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        if (globals.treasureIdsOpened.Contains(treasureId)) {
            OpenNoTreasure();
        }
    }

    public void Open() {
        if (isOpen) {
            return;
        }

        GameObject globals = GameObject.Find("Globals");
        ItemFactory itemFactory = GameObject.Find("GlobalData").GetComponent<ItemFactory>();

        Item item = itemFactory.GetItem(itemName);
        globals.GetComponent<Globals>().sharedPlayerInfo._items.Add(item);

        GameObject treasureWindow = Instantiate(treasureWindowPrefab);
        TreasureWindow componentTreasureWindow = treasureWindow.GetComponent<TreasureWindow>();
        componentTreasureWindow.item = item;
        componentTreasureWindow.worldPosition = transform.position;

        GameObject.Find("Globals").GetComponent<Globals>().treasureIdsOpened.Add(treasureId);

        isOpen = true;
        // Plays the opening animation from the paused first frame.
        spriteAnimation.UnpauseAnimation();
        GetComponent<ParticleSystem>().Play();
    }

    public void OpenNoTreasure() {
        isOpen = true;
        spriteAnimation.PauseAnimation(false);
        spriteAnimation.SetToFinalFrame();
    }
}
