/*
 * Holds the grid state every puzzle tile shares: its facing, its shape and the four neighbour
 * links HackingManager fills in. Rotate maps the facing to a z rotation of 0, 270, 180 or 90
 * degrees for Up, Right, Down and Left.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class HackingTileBase : MonoBehaviour
{
	public HackingDirection rotation;
	public HackingTileShape shape;
    [HideInInspector]
    public HackingTileBase tileUp;
    [HideInInspector]
    public HackingTileBase tileRight;
    [HideInInspector]
    public HackingTileBase tileDown;
    [HideInInspector]
    public HackingTileBase tileLeft;
	
	private void Start()
	{
		// Positions are snapped to whole units. Only plain HackingTile objects get a shape sprite
		// and an initial rotation here; other tile kinds keep their scene sprite and transform.
		Vector3 temp = transform.position;
		temp.x = Mathf.RoundToInt(temp.x);
		temp.y = Mathf.RoundToInt(temp.y);
		transform.position = temp;

		if (GetType() == typeof(HackingTile))
		{
			SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
			HackingManager manager = GameObject.Find("HackingManager").GetComponent<HackingManager>();
			if (shape == HackingTileShape.dot)
				spriteRenderer.sprite = manager.dotSprite;
			if (shape == HackingTileShape.I)
				spriteRenderer.sprite = manager.ISprite;
			if (shape == HackingTileShape.L)
				spriteRenderer.sprite = manager.LSprite;
			if (shape == HackingTileShape.T)
				spriteRenderer.sprite = manager.TSprite;
			if (shape == HackingTileShape.X)
				spriteRenderer.sprite = manager.XSprite;
            Rotate();
		}
    }

	protected void Rotate()
	{
		if (rotation == HackingDirection.Up)
            transform.eulerAngles = new Vector3(0, 0, 0);
		if (rotation == HackingDirection.Right)
            transform.eulerAngles = new Vector3(0, 0, 270);
		if (rotation == HackingDirection.Down)
            transform.eulerAngles = new Vector3(0, 0, 180);
		if (rotation == HackingDirection.Left)
            transform.eulerAngles = new Vector3(0, 0, 90);        
    }
}
