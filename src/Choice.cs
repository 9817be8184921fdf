/*
 * A trigger that opens the choice choiceId when the Player object enters it, freezing movement
 * only if ChoiceFactory reports that the choice has items.
 */
using UnityEngine;

public class Choice : MonoBehaviour {
    public string choiceId;
    private GameObject player;

    private void Awake() {
        player = GameObject.Find("Player");
    }

    private void OnTriggerEnter2D(Collider2D otherCollider) {
        if (otherCollider.gameObject != player) {
            return;
        }
        bool hasItems = GameObject.Find("GlobalData").GetComponent<ChoiceFactory>().CreateChoice(choiceId);
        if (hasItems) {
            GameObject.Find("Globals").GetComponent<Globals>().StopMovementInCurrentScene();
        }
    }
}
