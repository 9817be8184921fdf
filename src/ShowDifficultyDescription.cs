/*
 * Shows a description of one difficulty option in a shared text object while that option is
 * selected in the EventSystem on Globals. Moving the pointer over the option selects it, so both
 * mouse and keyboard navigation change the text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShowDifficultyDescription : MonoBehaviour, IPointerEnterHandler
{
    public Difficulty difficulty;
    public bool clearDescription;
    private Text text;
    private string description = string.Empty;
    private EventSystem eventSystem;

    public void OnPointerEnter(PointerEventData data)
    {
        eventSystem.SetSelectedGameObject(gameObject);
    }

    void Start()
    {
        if (difficulty == Difficulty.Story)
            description = "Battles are skipped entirely";

        if (difficulty == Difficulty.Easy)
            description = "Enemies have reduced health and less special attacks";

        if (difficulty == Difficulty.Normal)
            description = "Good starting point if you are experienced with strategy games";

        if (difficulty == Difficulty.Hard)
            description = "Enemies have increased armor and much more dangerous attacks";

        // clearDescription overrides any difficulty. A difficulty not listed above also leaves the
        // text blank.
        if (clearDescription) { description = string.Empty; }

        text = GameObject.Find("Difficulty Description").GetComponent<Text>();
        eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
    }

    void Update()
    {
        // Only the selected option writes to the text. It follows the selection and keeps the last
        // value when no option of this kind is selected.
        if (eventSystem.currentSelectedGameObject != gameObject)
            return;

        text.text = description;
    }
}
