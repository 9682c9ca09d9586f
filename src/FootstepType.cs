using UnityEngine;

/// <summary>
/// Helper class used by DynamicFootsteps system to store settings on how to play a matching group of audio resources.
/// </summary>
[System.Serializable]
public class FootstepType : ScriptableObject
{

	// Variables and properties
	public float volumeRandomization;
	public float pitchRandomization;
	public string[] audioFilePaths;


    // Class constructor
    public FootstepType()
	{
		// Default values
		volumeRandomization = 0.2f;
		pitchRandomization = 0.1f;
		// Empty rather than null, so SoundContainer can loop over it; such a type simply stays
		// silent.
		audioFilePaths = new string[0];
	}
}
