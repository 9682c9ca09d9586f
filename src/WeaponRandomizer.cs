/*
 * Enables one randomly chosen object from items and disables the rest at start; an empty array
 * leaves everything untouched.
 */
using System;
using UnityEngine;

public class WeaponRandomizer: MonoBehaviour
{
    public GameObject[] items;
    
    void Start()
    {
        if (items.Length > 0)
        {
            foreach (GameObject go in items)
            {
                go.SetActive(false);
            }
            items[UnityEngine.Random.Range(0, items.Length)].SetActive(true);
        }
    }
}
