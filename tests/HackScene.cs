using UnityEngine;
using UnityEngine.UI;

// Fixture: a hack scene as HackableDoor loads it: the "Hacking" root with its HackingManager and
// camera, the tiles one unit apart, the moves display, the attack display, the "Win" and "Lost"
// texts and the menu's Back and Retry buttons. The layout gives the rows top first, one token a
// cell: "__" no tile; a shape (I T L X .) then its rotation (^ > v <) for a pipe; S start, E end,
// H shield, A attack, then the side it opens, and a shape after that if not the plain one ("S^X").
public static class HackScene
{
    public static readonly Color shieldColor = new Color(1, 0, 0);

    public static void Register(string sceneName, string layout, int moves = 0)
    {
        Engine.RegisterScene(sceneName, () => Build(layout, moves));
    }

    static void Build(string layout, int moves)
    {
        GameObject hacking = Make.Object("Hacking");
        HackingManager manager = Make.Object("HackingManager", hacking, typeof(HackingManager)).GetComponent<HackingManager>();
        manager.dotSprite = Sprite.Blank("dot");
        manager.ISprite = Sprite.Blank("I");
        manager.LSprite = Sprite.Blank("L");
        manager.TSprite = Sprite.Blank("T");
        manager.XSprite = Sprite.Blank("X");
        manager.shieldSprite = Sprite.Blank("shield");
        manager.brokenShieldSprite = Sprite.Blank("broken shield");
        manager.colorForSelection = new Color(1, 1, 0);
        manager.colorForShield = shieldColor;
        manager.colorForId0 = new Color(0, 1, 0);
        Make.Object("Camera", hacking, typeof(Camera)).tag = "MainCamera";

        string[] rows = layout.Split('/');
        HackingTileAttack attack = null;
        GameObject shield = null;
        for (int row = 0; row < rows.Length; row++)
        {
            string[] cells = rows[row].Trim().Split(' ');
            for (int x = 0; x < cells.Length; x++)
            {
                string cell = cells[x];
                if (cell == "__") continue;
                System.Type type = cell[0] == 'S' ? typeof(HackingTileStart) : cell[0] == 'E' ? typeof(HackingTileEnd)
                    : cell[0] == 'H' ? typeof(HackingTileShield) : cell[0] == 'A' ? typeof(HackingTileAttack) : typeof(HackingTile);
                int y = rows.Length - 1 - row;
                GameObject go = Make.Object("Tile " + x + "," + y, hacking, typeof(SpriteRenderer), type);
                if (type == typeof(HackingTile)) go.AddComponent<BoxCollider2D>();
                go.transform.position = new Vector3(x, y, 0);
                HackingTileBase tile = go.GetComponent<HackingTileBase>();
                tile.rotation = new[] { HackingDirection.Up, HackingDirection.Right, HackingDirection.Down, HackingDirection.Left }["^>v<".IndexOf(cell[1])];
                char shape = type == typeof(HackingTile) ? cell[0] : cell.Length > 2 ? cell[2] : type == typeof(HackingTileStart) || type == typeof(HackingTileEnd) ? '.' : 'I';
                tile.shape = (HackingTileShape)"ITLX.".IndexOf(shape);
                if (type == typeof(HackingTileStart)) go.GetComponent<HackingTileStart>().numberOfMovesAllowed = moves;
                if (type == typeof(HackingTileShield)) shield = go;
                if (type == typeof(HackingTileAttack)) attack = go.GetComponent<HackingTileAttack>();
            }
        }
        if (attack != null) attack.shieldToAttack = shield;

        Make.Text("HackingMovesDisplay", hacking).gameObject.AddComponent<HackingTileDisplayMoves>().GetComponent<Text>().enabled = false;
        Make.Text("HackingAttackDisplay", hacking, "Attack!").gameObject.AddComponent<HackingTileDisplayAttack>();
        Make.Text("Win", hacking, "Hack successful").enabled = false;
        Make.Text("Lost", hacking, "Out of moves").enabled = false;
        Button back = Make.Button("Back", hacking);
        Button retry = Make.Button("Retry", hacking);
        back.onClick.AddListener(manager.DeactivateLevel);
        retry.onClick.AddListener(manager.ReloadLevel);
        Make.Column(back, retry);
    }
}
