/*
 * Runs one pipe-rotation hacking puzzle. On Start it collects every tile component under the
 * "Hacking" object, links each tile to its grid neighbours and works out which starts already
 * reach their matching end. Each rotation of a HackingTile calls TileMoved, which clears attack
 * links, traces paths, floods shield locks from intact shields and traces again. It then spends
 * moves on timed starts and checks for a loss. Path tracing flags any attack tiles it reaches and
 * asks Update for another full pass on the next frame. LateUpdate moves the controller selection
 * between unlocked tiles and toggles the pause menu, and a win ends the scene after a short delay.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class HackingManager : MonoBehaviour
{
	// Variables
	private List<HackingTileBase> allTiles;
	private List<HackingTile> tiles;
    private List<HackingTileStart> starts;
    private List<HackingTileEnd> ends;
    private List<HackingTileShield> shields;
    private List<HackingTileAttack> attacks;
    /// <summary>
    /// The last non-null tile given to TileMoved. Turning that same tile again in a row costs a
    /// timed start only one move.
    /// </summary>
    private HackingTile lastTileMoved;
	/// <summary>
	/// The controller-selected tile. LateUpdate replaces it whenever it is null or locked by a
	/// shield.
	/// </summary>
	[HideInInspector]
	public HackingTile tileSelected;
	
	// Public
	public Sprite dotSprite;
	public Sprite TSprite;
	public Sprite LSprite;
	public Sprite XSprite;
	public Sprite ISprite;
	public Sprite shieldSprite;
	public Sprite brokenShieldSprite;
	public Color colorForSelection;
    public Color colorForShield;
    /// <summary>
    /// Colours for start and end ids, looked up by GetCompletedColorFromId; any id other than 0, 1
    /// or 2 falls back to white.
    /// </summary>
    public Color colorForId0;
    public Color colorForId1;
    public Color colorForId2;
	
	// Private
	private EventSystem eventSystem;
	/// <summary>
	/// While true, LateUpdate does not move the selection and HackingTile.Update ignores Accept and
	/// Cancel.
	/// </summary>
	[HideInInspector]
	public bool isInMenu;
	/// <summary>
	/// Set by EndFoundWithId when a trace reaches an attack tile; Update consumes it by running
	/// TileMoved(null).
	/// </summary>
	private bool fullCheckNextFrame;
	private bool isWon;
	private bool isLost;
	/// <summary>
	/// Seconds left between winning and leaving the scene.
	/// </summary>
	private float timeWon;
	
	// Objects
	private MusicSFXManager musicSfxManager;
    private Globals globals;
	
	void Start()
	{
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		// The failure message is the default. Only the win countdown in Update replaces it with
		// "Hack Success", so leaving early through DeactivateLevel keeps it.
		globals.sceneMessage = "Hack Fail";
		globals.ActivateScene("Hacking");
		eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
        musicSfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
        musicSfxManager.PlayHackingMusic();
        timeWon = 3f;
		
        Transform hacking = GameObject.Find("Hacking").transform;
		// Start, end, shield and attack tiles derive from HackingTileBase rather than HackingTile,
		// so each typed list holds only its own class and no tile is added to allTiles twice.
		tiles = new List<HackingTile>(hacking.GetComponentsInChildren<HackingTile>());
        starts = new List<HackingTileStart>(hacking.GetComponentsInChildren<HackingTileStart>());
        ends = new List<HackingTileEnd>(hacking.GetComponentsInChildren<HackingTileEnd>());
        shields = new List<HackingTileShield>(hacking.GetComponentsInChildren<HackingTileShield>());
        attacks = new List<HackingTileAttack>(hacking.GetComponentsInChildren<HackingTileAttack>());
        allTiles = new List<HackingTileBase>();
		
		foreach (HackingTile tile in tiles)
			allTiles.Add(tile);
        foreach (HackingTileShield shield in shields)
            allTiles.Add(shield);
        foreach (HackingTileAttack attack in attacks)
            allTiles.Add(attack);

        // A start is timed when its move budget is nonzero, which HackingTileStart.Awake has
        // already worked out. Timed starts with no prerequisites show their counter at once;
        // dependent ones are activated later in TileMoved.
        bool foundTimed = false;
        foreach (HackingTileStart start in starts)
        {
            if (start.isTimed)
                foundTimed = true;
            start.GetComponent<SpriteRenderer>().color = GetCompletedColorFromId(start.id);
            allTiles.Add(start);
            if (start.startAfterTheseIdsFinished.Count == 0 && start.isTimed)
                start.isDisplayActive = true;
        }
        if (foundTimed)
            GameObject.Find("HackingMovesDisplay").GetComponent<UnityEngine.UI.Text>().enabled = true;

        foreach (HackingTileEnd end in ends)
        {
            end.GetComponent<SpriteRenderer>().color = GetCompletedColorFromId(end.id);
            allTiles.Add(end);
        }
		
		// Every ordered pair is tested, so each tile gets linked to any tile lying exactly one
		// grid unit away on each side. With n tiles this takes n×n checks.
		foreach (HackingTileBase tile1 in allTiles)
			foreach (HackingTileBase tile2 in allTiles)
				AssignSurroundingTiles(tile1, tile2);
		
        // Shields are flooded before the first trace so locked tiles already block paths. This
        // trace may also win at once if the level loads solved.
        CheckShieldedConnections();
		CheckForFinishedPaths();
	}

	private void Update()
	{
        // A recheck with a null tile repeats all passes without sound or move cost. Because every
        // trace that reaches an attack sets the flag again, this repeats each frame while any
        // attack stays reached.
        if (fullCheckNextFrame)
        {
            fullCheckNextFrame = false;
            TileMoved(null);
        }

        // Example: at 60 frames per second timeWon drops by about 1/60 each frame, so the scene
        // ends roughly 3 seconds after the win.
        if (isWon)
        {
            timeWon -= Time.deltaTime;
            if (timeWon <= 0)
            {
                globals.sceneMessage = "Hack Success";
		        globals.DeactivateScene(false);
            }            
        }
	}
	
	private void LateUpdate()
	{
        // Without a start there is nothing to anchor the default selection to.
        if (starts == null || starts.Count == 0)
            return;

		if (!isInMenu)
		{
			// A missing or shield-locked selection is replaced by the first tile in list order
			// that lies directly above or directly right of the first start. For example, with
			// starts[0] at (2,3), a tile at (2,4) or (3,3) qualifies.
			if (tileSelected == null || tileSelected.isEnemyControlled)
			{
				// Set the default tileSelected
				foreach (HackingTile tile in tiles)
				{
					int differenceMinusX = Mathf.RoundToInt(tile.transform.position.x - starts[0].transform.position.x);
					int differenceMinusY = Mathf.RoundToInt(tile.transform.position.y - starts[0].transform.position.y);
					if ((differenceMinusX == 0 && differenceMinusY == 1) || (differenceMinusX == 1 && differenceMinusY == 0))
					{
						tileSelected = tile;
						break;
					}
				}
				if (tileSelected == null)
				{
					Debug.Log("No valid starting tile found!");
					return;
				}
			}
			
			// Repaints the current selection in its path colour before it may move, so the tile
			// left behind loses the highlight that SetSelected applies at the end.
			tileSelected.SetColor();
			
            // Move left/right/up/down
			if (InputKeys.Left())
			{
				// Left keeps the nearest unlocked tile on the same row with a negative x offset.
				// From x=5, tiles at x=2 and x=4 give -3 and -1, and -1 wins as the larger value.
				// The -99 seed ignores tiles more than 99 units away.
				HackingTile closest = null;
				int closestValue = -99;
				foreach (HackingTile tile in tiles)
				{
                    if (tile.isEnemyControlled)
                        continue;
                    int differenceMinusX = Mathf.RoundToInt(tile.transform.position.x - tileSelected.transform.position.x);
                    int differenceMinusY = Mathf.RoundToInt(tile.transform.position.y - tileSelected.transform.position.y);
                    if (differenceMinusX < 0 && differenceMinusY == 0 && differenceMinusX > closestValue)
                    {
                        closest = tile;
                        closestValue = differenceMinusX;
                    }
                }
				if (closest != null)
					tileSelected = closest;
			}
			if (InputKeys.Right())
			{
				// Right, Up and Down mirror this with the sign or axis flipped. When no tile
				// qualifies, the selection stays where it is.
				HackingTile closest = null;
				int closestValue = 99;
				foreach (HackingTile tile in tiles)
				{
                    if (tile.isEnemyControlled)
                        continue;
                    int differenceMinusX = Mathf.RoundToInt(tile.transform.position.x - tileSelected.transform.position.x);
                    int differenceMinusY = Mathf.RoundToInt(tile.transform.position.y - tileSelected.transform.position.y);
                    if (differenceMinusX > 0 && differenceMinusY == 0 && differenceMinusX < closestValue)
                    {
                        closest = tile;
                        closestValue = differenceMinusX;
                    }
				}
				if (closest != null)
					tileSelected = closest;
			}
			if (InputKeys.Up())
			{
				HackingTile closest = null;
				int closestValue = 99;
				foreach (HackingTile tile in tiles)
				{
                    if (tile.isEnemyControlled)
                        continue;
                    int differenceMinusX = Mathf.RoundToInt(tile.transform.position.x - tileSelected.transform.position.x);
                    int differenceMinusY = Mathf.RoundToInt(tile.transform.position.y - tileSelected.transform.position.y);
                    if (differenceMinusY > 0 && differenceMinusX == 0 && differenceMinusY < closestValue)
                    {
                        closest = tile;
                        closestValue = differenceMinusY;
                    }
				}
				if (closest != null)
					tileSelected = closest;
			}
			if (InputKeys.Down())
			{
				HackingTile closest = null;
				int closestValue = -99;
				foreach (HackingTile tile in tiles)
				{
				    if (tile.isEnemyControlled)
                        continue;
                    int differenceMinusX = Mathf.RoundToInt(tile.transform.position.x - tileSelected.transform.position.x);
                    int differenceMinusY = Mathf.RoundToInt(tile.transform.position.y - tileSelected.transform.position.y);                	
                    if (differenceMinusY < 0 && differenceMinusX == 0 && differenceMinusY > closestValue)
                    {
                        closest = tile;
                        closestValue = differenceMinusY;
                    }
				}
				if (closest != null)
					tileSelected = closest;
			}
		}
		
		// Controller Back
		if (InputKeys.Cancel() && isInMenu)
		{
			// HackingTile.Update runs before LateUpdate and has already seen isInMenu as true, so
			// the Cancel press that leaves the menu does not also rotate the selected tile.
			isInMenu = false;
			eventSystem.SetSelectedGameObject(null);
		}
		
		// Controller Start
		if (InputKeys.Menu())
		{
			if (!isInMenu)
			{
				// Selecting the "Back" object hands controller navigation to the menu; clearing
				// the selection on exit returns input to the grid.
				isInMenu = true;
				eventSystem.SetSelectedGameObject(GameObject.Find("Back"));
			}
			else
			{
				isInMenu = false;
				eventSystem.SetSelectedGameObject(null);
			}
		}
		
		// Runs after every Update, so the highlight overrides any repaint that TileMoved did
		// earlier in the frame.
		tileSelected.SetSelected();
	}
	
	public bool IsFinished
	{
		get { return isWon || isLost; }
	}
	
	public void DeactivateLevel()
	{
		InputKeys.MarkPressSeen();
		globals.DeactivateScene(false);
	}
	
	public void ReloadLevel()
	{
		globals.ReloadCurrentScene();
	}
	
	/// <summary>
	/// Differences are taken as tileToAddTo minus the other tile, so a positive y difference means
	/// the other tile is below. With tileToAddTo at (4,5) and the other at (4,4), dy is 1 and the
	/// other becomes tileDown. Rounding keeps this working whether or not each tile's own Start has
	/// snapped its position yet.
	/// </summary>
	private void AssignSurroundingTiles(HackingTileBase tileToAddTo, HackingTileBase possibleSurroundingTile)
	{
        int differenceMinusX = Mathf.RoundToInt(tileToAddTo.transform.position.x - possibleSurroundingTile.transform.position.x);
        int differenceMinusY = Mathf.RoundToInt(tileToAddTo.transform.position.y - possibleSurroundingTile.transform.position.y);
        if (differenceMinusX == 0 && differenceMinusY == 1)
            tileToAddTo.tileDown = possibleSurroundingTile;
        if (differenceMinusX == 0 && differenceMinusY == -1)
            tileToAddTo.tileUp = possibleSurroundingTile;
        if (differenceMinusX == 1 && differenceMinusY == 0)
            tileToAddTo.tileLeft = possibleSurroundingTile;
        if (differenceMinusX == -1 && differenceMinusY == 0)
            tileToAddTo.tileRight = possibleSurroundingTile;
	}
    	
    /// <summary>
    /// A null tile means a recheck with no player action: no sound plays, no move is spent and
    /// lastTileMoved is left untouched.
    /// </summary>
    public void TileMoved(HackingTile tile)
    {
        // Play sound if tile was moved
        if (tile != null)
            musicSfxManager.PlaySound("HackingTileMoved");

        // Reset variables
        foreach (HackingTileAttack attack in attacks)
        {
            // The traces below rebuild attack links, so clearing them first means an attack cut
            // off by this rotation no longer breaks its shield.
            attack.isConnectedToStart = false;
        }

        // Do full check
        CheckForFinishedPaths(false);
        // Order matters. The first pass marks the attacks reached under the locks of the last
        // check, so it may not win. The shield pass skips shields whose attack is connected. The
        // second pass then traces through the freed tiles.
        CheckShieldedConnections();
        CheckForFinishedPaths();

        // Returning here skips both move counting and the loss check. For example, turning tile A
        // twice and then tile B costs two moves, not three.
        if (tile != null)
        {
            if (tile == lastTileMoved)
                return;
            else
                lastTileMoved = tile;
        }

        // Check if lost per level
        foreach (HackingTileStart start in starts)
        {
            if (start.isTimed)
            {
                // Moves are spent only by timed starts whose counter is active, and only for real
                // rotations.
                if (tile != null && start.isDisplayActive)
                    start.numberOfMovesAllowed--;

                // A waiting timed start becomes active once every start id in its prerequisite
                // list is finished. Finished or already active starts skip this test.
                if (start.isFinished || start.isDisplayActive)
                    continue;
                bool canStart = true;
                foreach (int id in start.startAfterTheseIdsFinished)
                {
                    // Copies the loop variable for the lambda passed to Find.
                    int tempId = id;
                    if (!starts.Find(x => x.id == tempId ).isFinished)
                        canStart = false;
                }
                if (canStart)
                    start.isDisplayActive = true;
            }
        }

        if (!isWon)
        {
            foreach (HackingTileStart start in starts)
            {
                // A timed start that has run out of moves while unfinished shows the "Lost" text
                // and ends play. A win that was already reached takes priority.
                if (start.IsLost() && !IsFinished)
                {
                    GameObject lossObject = GameObject.Find("Lost");
                    lossObject.GetComponent<UnityEngine.UI.Text>().enabled = true;
                    isLost = true;
                }
            }
        }
    }

    /// <summary>
    /// Path data is rebuilt from scratch. Each start searches with its own visited list, so
    /// different colours can share tiles. Only a pass under current locks may give victory.
    /// </summary>
    private void CheckForFinishedPaths(bool mayWin = true)
    {
        // Empty list
        foreach (HackingTile tile in tiles)
        {
            // Path flags are cleared before tracing so tiles no longer on any path turn white in
            // the repaint below.
            tile.isAttachedToEnd = false;
            tile.idsFlowingThrough.Clear();
        }

        // Check if an end can be reached
        int numFinished = 0;
        foreach (HackingTileStart start in starts)
        {
            start.isFinished = false;
            // Each start gets a fresh visited list, so tiles one colour explored can be explored
            // again by the next.
            if (EndFoundWithId(start, start.id, new List<HackingTileBase>()))
            {
                numFinished++;
                start.isFinished = true;
            }
        }

        // Give victory if all are completed
        if (numFinished == starts.Count && !IsFinished && mayWin)
        {
            // Example: with three starts and only two connected, numFinished is 2 and there is no
            // win. IsFinished stops a second win, or a win after a loss.
            GameObject victoryObject = GameObject.Find("Win");
            victoryObject.GetComponent<UnityEngine.UI.Text>().enabled = true;
            isWon = true;
            musicSfxManager.PlaySound("Victory");
        }

        // Update all tile's color
        foreach (HackingTile tile in tiles)
        {
            tile.SetColor();
        }
    }

    public Color GetCompletedColorFromId(int id)
    {
        switch (id)
        {
            case 0:
                return colorForId0;
            case 1:
                return colorForId1;
            case 2:
                return colorForId2;
            default:
                return Color.white;
        }
    }

    /// <summary>
    /// Locks are rebuilt from scratch: every tile is unlocked, then each shield whose attack is not
    /// connected floods a lock over everything its connections reach. underAttackBy is only set by
    /// HackingTileAttack.Update, so a freshly reached attack breaks its shield only on a later full
    /// check, which the next-frame recheck supplies.
    /// </summary>
    private void CheckShieldedConnections()
    {
        // Default all tiles to not enemy
        tiles.ForEach(x => x.isEnemyControlled = false);

        // Loop through all shields
        foreach (HackingTileShield shield in shields)
        {
            // Check if this shield is attacked
            if (shield.underAttackBy != null && shield.underAttackBy.isConnectedToStart)
                continue; // Do not color any tile from a shield that has been broken

            // If not attacked, then color all the connections it can connect to
            List<HackingTileBase> tilesAlreadyChecked = new List<HackingTileBase>();
            // A fresh list per shield, so a tile reachable from two shields is visited by both;
            // the lock result is the same either way.
            SetConnectionsToShields(shield, tilesAlreadyChecked);
        }
    }

    /// <summary>
    /// Uses the same connection rule as path tracing, but only plain tiles are locked. Starts stop
    /// the fill, while ends, attacks and other shields are passed through.
    /// </summary>
    private void SetConnectionsToShields(HackingTileBase tile, List<HackingTileBase> tilesAlreadyChecked)
    {
        // Regular exit case -> Null tile (no tile was here)
        if (tile == null)
            return;

        // Exit case -> not running from a shield, but arrives at a start!
        if (tile.GetType() == typeof(HackingTileStart))
            return;

        // Set this tile to an enemy
        if (tile.GetType() == typeof(HackingTile))
            ((HackingTile)tile).isEnemyControlled = true;

        // Add to tiles checked
        tilesAlreadyChecked.Add(tile);

        // Find all surrounding tiles that can connect to it
        List<HackingTileBase> tilesToCheck = FindSurroundingConnections(tile);

        // Recursively set the connections
        foreach (HackingTileBase surroundingTile in tilesToCheck)
        {
            // Make sure the tile wasn't already checked to avoid infinite loops...
            if (tilesAlreadyChecked.Contains(surroundingTile))
                continue;

            SetConnectionsToShields(surroundingTile, tilesAlreadyChecked);
        }
    }
	
	/// <summary>
	/// Depth-first search from a start for an end with the same id. Ends of another id, starts and
	/// attacks are passed through, while shields and locked tiles stop the branch. The visited list
	/// is shared across branches, so each tile is entered at most once per start.
	/// </summary>
	private bool EndFoundWithId(HackingTileBase tile, int id, List<HackingTileBase> tilesAlreadyChecked)
	{
        // Regular exit case -> Null tile (no tile was here)
        if (tile == null)
            return false;

		// Exit case -> Found end!
		if (tile.GetType() == typeof(HackingTileEnd) && id == ((HackingTileEnd)tile).id)
		{
			return true;
        }

        // Arrives at an attack -> mark it as connected and recheck next frame
        if (tile.GetType() == typeof(HackingTileAttack))
        {
            ((HackingTileAttack)tile).isConnectedToStart = true;
            fullCheckNextFrame = true;
        }

        // Do not continue through enemy-controlled tiles
        if (tile.GetType() == typeof(HackingTile) && ((HackingTile)tile).isEnemyControlled)
            return false;

        // Exit case -> not running from a start, but arrives at a shield!
        if (tile.GetType() == typeof(HackingTileShield))
            return false;

		// Add to tiles checked
		tilesAlreadyChecked.Add(tile);
		
		// Find all surrounding tiles that can connect to it
		List<HackingTileBase> tilesToCheck = FindSurroundingConnections(tile);
		
		// Recursively find an end
		foreach (HackingTileBase surroundingTile in tilesToCheck)
		{
            // Make sure the tile wasn't already checked to avoid infinite loops...
            if (tilesAlreadyChecked.Contains(surroundingTile))
                continue;

			bool found = EndFoundWithId(surroundingTile, id, tilesAlreadyChecked);
			if (found)
			{
                // Setup tile before exit...
                if (tile.GetType() == typeof(HackingTile))
                {
                    // Only tiles on the first successful branch get isAttachedToEnd, and later
                    // branches are not tried. Reached tiles that lead nowhere still get the id
                    // below, so SetColor tints everything a start touches.
                    HackingTile tempTile = (HackingTile)tile;
                    tempTile.idsFlowingThrough.Add(id);
                    tempTile.isAttachedToEnd = true;
                }

				// Return early...
				return true;
			}
		}

        // Setup tile before exit...
        if (tile.GetType() == typeof(HackingTile))
            ((HackingTile)tile).idsFlowingThrough.Add(id);

        // Exit case -> Doesn't connect into an end!
        return false;
	}
	
	/// <summary>
	/// Neighbour links come from AssignSurroundingTiles, and a side counts only if DoTilesConnect
	/// agrees. The result holds at most four tiles, in the order up, down, left, right.
	/// </summary>
	private List<HackingTileBase> FindSurroundingConnections(HackingTileBase tile)
	{
		List<HackingTileBase> tilesFound = new List<HackingTileBase>();
		// Empty tile
		if (tile == null)
			return tilesFound;
		
		// Check Up
		if (DoTilesConnect(tile, tile.tileUp, HackingDirection.Up))
			tilesFound.Add(tile.tileUp);
		
		// Check Down
		if (DoTilesConnect(tile, tile.tileDown, HackingDirection.Down))
			tilesFound.Add(tile.tileDown);
		
		// Check Left
		if (DoTilesConnect(tile, tile.tileLeft, HackingDirection.Left))
			tilesFound.Add(tile.tileLeft);
		
		// Check Right
		if (DoTilesConnect(tile, tile.tileRight, HackingDirection.Right))
			tilesFound.Add(tile.tileRight);

		return tilesFound;
	}

    

    private bool DoTilesConnect(HackingTileBase tile1, HackingTileBase tile2, HackingDirection tile1ToTile2)
	{
		// Empty tile
		if (tile1 == null || tile2 == null)
			return false;
		
		// Get connects
		List<HackingDirection> tile1Connects = GetTileConnections(tile1);
		List<HackingDirection> tile2Connects = GetTileConnections(tile2);
		
		// Check
		if (tile1Connects.Contains(tile1ToTile2))
		{
			if (tile1ToTile2 == HackingDirection.Up)
				return tile2Connects.Contains(HackingDirection.Down);
			if (tile1ToTile2 == HackingDirection.Down)
				return tile2Connects.Contains(HackingDirection.Up);
			if (tile1ToTile2 == HackingDirection.Right)
				return tile2Connects.Contains(HackingDirection.Left);
			if (tile1ToTile2 == HackingDirection.Left)
				return tile2Connects.Contains(HackingDirection.Right);
		}
		
		return false;
	}
	
	private List<HackingDirection> GetTileConnections(HackingTileBase tile)
	{
		List<HackingDirection> output = new List<HackingDirection>();
		if (tile == null)
			return output;
		
		output.Add(tile.rotation);
		switch (tile.shape)
		{
		case HackingTileShape.I:
			if (tile.rotation == HackingDirection.Up)
				output.Add(HackingDirection.Down);
			if (tile.rotation == HackingDirection.Down)
				output.Add(HackingDirection.Up);
			if (tile.rotation == HackingDirection.Left)
				output.Add(HackingDirection.Right);
			if (tile.rotation == HackingDirection.Right)
				output.Add(HackingDirection.Left);
			break;
		case HackingTileShape.L:
			if (tile.rotation == HackingDirection.Up)
				output.Add(HackingDirection.Right);
			if (tile.rotation == HackingDirection.Right)
				output.Add(HackingDirection.Down);
			if (tile.rotation == HackingDirection.Down)
				output.Add(HackingDirection.Left);
			if (tile.rotation == HackingDirection.Left)
				output.Add(HackingDirection.Up);
			break;
		case HackingTileShape.T:
			if (tile.rotation == HackingDirection.Up || tile.rotation == HackingDirection.Down)
			{
				output.Add(HackingDirection.Right);
				output.Add(HackingDirection.Left);
			}
			if (tile.rotation == HackingDirection.Right || tile.rotation == HackingDirection.Left)
			{
				output.Add(HackingDirection.Down);
				output.Add(HackingDirection.Up);
			}
			break;
		case HackingTileShape.X:
			output.Clear();
			output.Add(HackingDirection.Up);
			output.Add(HackingDirection.Down);
			output.Add(HackingDirection.Left);
			output.Add(HackingDirection.Right);
			break;
		}
		return output;
	}
}
