// Stand-in for the turn-based toolkit the game modified, not the real toolkit; the game's own members in it have real behaviour. This file: the grid, its tiles and collectibles.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GridManager : MonoBehaviour {

	public delegate void HoverTileEnterHandler(Tile tile);
	public delegate void HoverTileExitHandler();
	public static event HoverTileEnterHandler onHoverTileEnterE;
	public static event HoverTileExitHandler onHoverTileExitE;

	public static GridManager instance;
	public static List<Tile> hostileList = new List<Tile>();
	public float tileSize = 1;
	// Left empty, it is filled with the scene's tiles; either way sorted by position (z, then x), so
	// saves that index tiles by their place in this list find the same tile again.
	public List<Tile> allTiles = new List<Tile>();

	void Awake () {
		instance = this;
		if (allTiles.Count == 0) allTiles.AddRange(FindObjectsOfType(typeof(Tile)) as Tile[]);
		allTiles = allTiles.OrderBy(t => t.pos.z).ThenBy(t => t.pos.x).ToList();
	}

	public static List<Tile> GetAllTiles () { return instance != null ? instance.allTiles : new List<Tile>(); }

	// Steps between tiles on the square grid (across plus along).
	public static int Distance (Tile a, Tile b) {
		Vector3 d = a.pos - b.pos;
		float size = instance != null ? instance.tileSize : 1f;
		return Mathf.RoundToInt((Mathf.Abs(d.x) + Mathf.Abs(d.z)) / size);
	}

	// The other tiles within range of the tile, nearest first.
	public static List<Tile> GetAOETile (Tile tile, int range) {
		return GetAllTiles().Where(t => t != tile && Distance(tile, t) <= range).OrderBy(t => Distance(tile, t)).ToList();
	}

	public static bool IsInLOS (Vector3 from, Vector3 to) { return true; }

	public static void Select (Tile tile) {
		if (tile != null && tile.unit != null) tile.unit.SimulateClickOnCharacter();
	}

	// Places a copy of the collectible (prefab) on the tile.
	public static void InsertCollectible (CollectibleTB collectible, Tile tile) {
		GameObject obj = Instantiate(collectible.gameObject, tile.pos, Quaternion.identity);
		tile.collectible = obj.GetComponent<CollectibleTB>();
		tile.collectible.occupiedTile = tile;
	}

	public static void HoverEnter (Tile tile) { if (onHoverTileEnterE != null) onHoverTileEnterE(tile); }
	public static void HoverExit () { if (onHoverTileExitE != null) onHoverTileExitE(); }
}

public class Tile : MonoBehaviour {
	public UnitTB unit;
	public CollectibleTB collectible;
	public GameObject obstacle;
	public bool walkable = true;
	public bool walkableToSelected, attackableToSelected;
	public _CoverType coverType = _CoverType.None;

	public Vector3 pos { get { return transform.position; } }
	public Transform thisT { get { return transform; } }

	// Cover is the same from every side: half cover 0.25, full cover 0.5.
	public float GetCoverDefendBonus (Vector3 attackerPos) {
		if (coverType == _CoverType.BlockFull) return 0.5f;
		return coverType == _CoverType.BlockHalf ? 0.25f : 0f;
	}
	public _CoverType GetCoverType (Vector3 attackerPos) { return coverType; }

	public void SetToDefault () { walkable = true; }
	public void SetToUnwalkable (bool flag) { walkable = false; }
	public void ClearUnit () { unit = null; }

	public void ManualSelect () { GridManager.Select(this); }
	// Shows the unit on this tile in the battle's unit info panel.
	public void OnRightClick () { if (unit != null) UINGUI.instance.uiUnitInfo.Show(unit); }

	void OnMouseEnter () { GridManager.HoverEnter(this); }
	void OnMouseExit () { GridManager.HoverExit(); }
}

public static class AStar {
	// A straight path: one position per step from start toward end, end included.
	public static List<Vector3> SearchWalkablePos (Tile start, Tile end) {
		List<Vector3> path = new List<Vector3>();
		int steps = GridManager.Distance(start, end);
		for (int i = 1; i <= steps; i++) path.Add(Vector3.Lerp(start.pos, end.pos, (float)i / steps));
		return path;
	}
}

public class CollectibleTB : MonoBehaviour {
	public string collectibleName;
	public Tile occupiedTile;

	public void RemoveCollectableAtTile () {
		if (occupiedTile != null && occupiedTile.collectible == this) occupiedTile.collectible = null;
		Destroy(gameObject);
	}
}
