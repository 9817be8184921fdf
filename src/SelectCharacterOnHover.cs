using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Used on characters so when you pull over the character we know which one to set
/// </summary>
public class SelectCharacterOnHover : MonoBehaviour, IPointerEnterHandler
{
    private BattleManager manager;
    private Globals globals;

    private CharacterInBattle cib;
    private bool isPlayer;
    private int pos;

    // Use this for initialization
    void Start () 
    {
        this.manager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        this.globals = GameObject.Find("Globals").GetComponent<Globals>();

        // Any name containing "Player" counts as a player. Names must end in the number after
        // "Player Button " or "Enemy Button ", or int.Parse throws.
        this.isPlayer = this.name.Contains("Player");
        if (this.isPlayer)
        {
            this.pos = int.Parse(this.name.Replace("Player Button ", string.Empty));
        }
        else
        {
            this.pos = int.Parse(this.name.Replace("Enemy Button ", string.Empty));
        }
	}
	
    public void OnPointerEnter(PointerEventData data)
    {
    }
}
