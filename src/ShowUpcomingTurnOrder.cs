/*
 * Each instance displays one entry of the BattleManager's upcoming turn list, with a name and a
 * background sprite chosen per character.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the upcoming players taking turns
/// </summary>
public class ShowUpcomingTurnOrder : MonoBehaviour
{
    /// <summary>
    /// 1-based index into _upcomingTurns; 1 shows the next character to act.
    /// </summary>
    public int turn;
    private BattleManager battleManager;
    private Text text;
    private Image image;
    public Sprite enemyBackground;
    public Sprite adaraBackground;
    public Sprite asherBackground;
    public Sprite kailynBackground;
    public Sprite zaineBackground;

    // Use this for initialization
    void Start()
    {
        this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        this.image = this.GetComponentInChildren<Image>();
        this.text = this.GetComponentInChildren<Text>();
    }

    void Update()
    {
        // When the list is shorter, such as turn 3 with 2 entries, the display keeps whatever it
        // last showed.
        if (this.battleManager._upcomingTurns.Count < this.turn)
        {
            return;
        }

        var chr = this.battleManager._upcomingTurns[this.turn-1];
        // Exact type check: anything not exactly PlayerInBattle is treated as an EnemyInBattle.
        if (chr.GetType() == typeof(PlayerInBattle))
        {
            if (this.text != null)
            {
                this.text.text = chr._name;
                // Only four names have a background; any other player name keeps the previous
                // sprite.
                if (chr._name == "Adara")
                {
                    this.image.sprite = adaraBackground;
                }
                if (chr._name == "Asher")
                {
                    this.image.sprite = asherBackground;
                }
                if (chr._name == "Kailyn")
                {
                    this.image.sprite = kailynBackground;
                }
                if (chr._name == "Zaine")
                {
                    this.image.sprite = zaineBackground;
                }
            }
            
        }
        else
        {
            if (this.text != null)
            {
                this.text.text = ((EnemyInBattle)chr)._displayName;
                this.image.sprite = enemyBackground;
            }
        }

    }
}
