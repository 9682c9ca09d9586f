// Stand-in for the turn-based toolkit the game modified, not the real toolkit; the game's own members in it have real behaviour. This file: its enums.

public enum _AttackType { Range_Normal, Range_Counter, Melee_Normal, Melee_Counter }

public enum _AttackMode { Melee, Range, Hybrid }

public enum _CoverType { None, BlockHalf, BlockFull }

public enum _TurnMode { FactionAllUnitPerTurn, SingleUnitPerTurn }

public enum _MoveOrder { Free, All }

public enum _MovementAPCostRule { None, PerTile }

public enum _AttackAPCostRule { None, PerAttack }

public enum _LoadMode { UsePersistentData, UseCurrentData }

public enum _GameMode { Normal }
