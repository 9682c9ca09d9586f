/*
 * Shows one character model at a time: SwitchCharacter hides every entry, spawns switchEffect at
 * the marker and activates index charNum, and it does nothing for an empty array.
 */
using UnityEngine;

public class CharacterViewer : MonoBehaviour {

	public Transform switchEffectPosition;
	public GameObject switchEffect;

	public GameObject[] characters = new GameObject[] { };

	public void SwitchCharacter(int charNum){
		if (characters.Length > 0) {
			for(int i = 0; i < characters.Length; ++i)
			{
				characters[i].SetActive(false);
			}
			Instantiate(switchEffect, switchEffectPosition.position, Quaternion.identity);
			characters[charNum].SetActive(true);
		}
	}
} //Character Viewer class
