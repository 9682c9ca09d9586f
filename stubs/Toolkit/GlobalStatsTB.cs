// Stand-in for the turn-based toolkit the game modified, not the real toolkit: the party prefabs and player points carried between scenes.
using System.Collections.Generic;

public static class GlobalStatsTB {

	public static List<UnitTB> unitPrefabList=new List<UnitTB>();
	// Grows by GameControlTB.pointGain at each battle's end.
	public static int playerPoint;

	public static void SetPlayerUnitList (List<UnitTB> list) { unitPrefabList=list; }

	public static int GetPlayerPoint () { return playerPoint; }
}
