/*
 * Fills the shared class details panel on the character creation screen for one PlayerClass.
 * Pointing at the object makes it the EventSystem selection. On each frame it stays selected,
 * LoadInfo rewrites the panel texts, background and sprite animation and sets the manager's
 * selected class, so the panel follows whichever class entry is selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LoadCharacterDetails : MonoBehaviour, IPointerEnterHandler {
    public PlayerClass playerClass;
    private Text armorTypes;
    private Text classDescription;
    private Text className;
    private Text loadout;
    private Text maxHP;
    private Text special;
    private Text speed;
    private Image classBackground;
    private SpriteAnimation classSpriteAnimation;
    private Attributes playerAttributes;
    private CharacterCreationManager manager;
    private EventSystem eventSystem;

    void IPointerEnterHandler.OnPointerEnter(PointerEventData data) {
        eventSystem.SetSelectedGameObject(this.gameObject);
    }

    private void Start() {
        manager = GameObject.Find("CharacterCreationManager").GetComponent<CharacterCreationManager>();
        Transform classDetailsTransform = GameObject.Find("Class Details").transform;
        armorTypes = classDetailsTransform.FindChild("Armor Types").GetComponent<Text>();
        classDescription = classDetailsTransform.FindChild("Description").GetComponent<Text>();
        className = classDetailsTransform.FindChild("Name").GetComponent<Text>();
        loadout = classDetailsTransform.FindChild("Loadout").GetComponent<Text>();
        maxHP = classDetailsTransform.FindChild("Max HP").GetComponent<Text>();
        special = classDetailsTransform.FindChild("Special").GetComponent<Text>();
        speed = classDetailsTransform.FindChild("Speed").GetComponent<Text>();
        classBackground = classDetailsTransform.GetComponent<Image>();
        // Starting attributes are worked out once here, with an empty string as the second
        // argument, and reused for the HP and speed shown.
        playerAttributes = PlayerAttributesFactory.GetInitialAttributes(playerClass, string.Empty);
        GameObject globals = GameObject.Find("Globals");
        // The EventSystem is taken from the Globals object, and Start must run before the first
        // pointer event, because that event uses it.
        eventSystem = globals.GetComponent<EventSystem>();
        classSpriteAnimation = classDetailsTransform.FindChild("ClassSprite").GetComponent<SpriteAnimation>();
    }

    private void Update() {
        // Because this is checked every frame, the panel also updates when the selection moves
        // here by means other than the pointer.
        if (eventSystem.currentSelectedGameObject == this.gameObject) {
            LoadInfo();
        }
    }

    public void LoadInfo() {
        armorTypes.text = "Armor Types: " + PlayerAttributesFactory.GetPlayerClassEquippableArmorTypes(playerClass);
        classDescription.text = PlayerAttributesFactory.GetPlayerClassDescription(playerClass);
        className.text = playerClass.ToString();
        loadout.text = "Loadout: " + PlayerAttributesFactory.GetPlayerClassLoadoutDescription(playerClass);
        maxHP.text = "Max HP: " + playerAttributes.maxHitPoints.ToString();
        special.text = "Special: " + PlayerAttributesFactory.GetPlayerClassSpecialDescription(playerClass);
        speed.text = "Speed: " + playerAttributes.speed.ToString();

        manager.selectedClass = playerClass;

        classBackground.sprite = manager.GetSpriteBackgroundForClass(playerClass);

        // The animation name is the current character's string followed directly by the class
        // name, with no separator.
        classSpriteAnimation.Load(manager.GetCurrentCharacter() + playerClass.ToString());
    }
}
