/*
 * Serializable record holding display text, a weapon flag and a placement for one example particle
 * object.
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleExamples
{
   public string title;
   [TextArea] public string description;
   public bool isWeaponEffect;
   public GameObject particleSystemGO;
   public Vector3 particlePosition;
   public Vector3 particleRotation;
}
