using UnityEngine;

/// <summary>
/// Used to make health bars and allow them to show in the game
/// </summary>
public class ShowHealthAndSpeedBar : MonoBehaviour
{
    public Texture healthBarTexture;
    public Texture speedBarTexture;
    public int healthYOffset;
    public int speedYOffset;
    private float spriteWidth;
    private Camera mainCamera;

    public CharacterInBattle character;

    // Use this for initialization
    void Start()
    {
        // If both components exist, the PlayerInBattle one wins.
        var eib = this.GetComponent<EnemyInBattle>();
        if (eib != null)
        {
            this.character = eib;
        }

        var pib = this.GetComponent<PlayerInBattle>();
        if (pib != null)
        {
            this.character = pib;
        }

        // Grab the min and max for the game objects bounding box.
        var minBounding = this.GetComponent<SpriteRenderer>().bounds.min;
        var maxBounding = this.GetComponent<SpriteRenderer>().bounds.max;

        this.mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        // Sprite width in pixels is measured once, so later camera moves or zoom do not update it.
        this.spriteWidth = this.mainCamera.WorldToScreenPoint(maxBounding).x - this.mainCamera.WorldToScreenPoint(minBounding).x;
    }

    void OnGUI()
    {
        if (character == null) 
        {
            return;
        }

        // Float division: a zero maxHitPoints gives Infinity or NaN rather than throwing.
        float healthBar = (float)character._curAttributes.curHitPoints
            / (float)character._curAttributes.maxHitPoints;

        //First, get the screen position of our game object! Word to screen point does this!
        Vector3 screenPos = mainCamera.WorldToScreenPoint(gameObject.transform.position);

        Vector3 cOffset = this.mainCamera.WorldToScreenPoint(this.GetComponent<Renderer>().bounds.max) -
            this.mainCamera.WorldToScreenPoint(this.GetComponent<Renderer>().bounds.min);
        
        var xOffset = cOffset.x * 0.5f;
        var yOffset = cOffset.y * 0.5f;

        // 50 pixels wide at full health and 8 high, so 30 of 60 HP gives 25 pixels. The y value is
        // flipped for GUI coordinates.
        Rect healthRect = new Rect(
                screenPos.x - xOffset - this.spriteWidth, Screen.height - screenPos.y - yOffset - healthYOffset, 50 * healthBar, 8);

        GUI.DrawTexture(healthRect, healthBarTexture);

        //Speed bar
        float speedBar = this.character._readyToMoveCounter * 0.01f;

        Rect speedRect = new Rect(
                screenPos.x - xOffset - this.spriteWidth, Screen.height - screenPos.y - yOffset - speedYOffset, 50 * speedBar, 8);

        GUI.DrawTexture(speedRect, speedBarTexture);
    }
}
