/*
 * Picks one random grid tile and, if it is free, places a random collectible from the UI list
 * there along with a summon effect.
 */
using UnityEngine;

public class DropLootManager : MonoBehaviour {

	public void DropLoot()
	{
		// The integer Random.Range excludes its upper bound, so the index stays inside the tile
		// list.
		Tile dropTile = GridManager.GetAllTiles()[Random.Range( 0, GridManager.GetAllTiles().Count ) ] ;
		
		if (dropTile != null)
		{
			// A blocked or occupied tile drops nothing, and no retry is made.
			if ( dropTile.walkable == true && dropTile.obstacle == null && dropTile.collectible == null && dropTile.unit == null)
			{
				GridManager.InsertCollectible(UINGUI.instance.collectableList[Random.Range (0,UINGUI.instance.collectableList.Count)], dropTile );
			
				Instantiate (	Resources.Load ("InstantiatedEffects/SummonEffect") , dropTile.pos,  Quaternion.identity );
			}
		}
		else
		{
			Debug.Log("Drop Tile was Null");
		}
		
	}
}
