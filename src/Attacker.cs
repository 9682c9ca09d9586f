/*
 * Pairs a unit with the rounds since its last attack, starting at zero.
 */
using UnityEngine;

[System.Serializable]
public class Attacker
{
    public UnitTB unit;
    public int    roundSinceLastAttack;

    public Attacker(UnitTB attacker)
    {
        unit = attacker;
        roundSinceLastAttack = 0;
    }
}
