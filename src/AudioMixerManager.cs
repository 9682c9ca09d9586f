using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Holds the scene's audio mixer groups; sound scripts route their sources through sfxGrp.
/// </summary>
public class AudioMixerManager : MonoBehaviour {
	
	public AudioMixerGroup sfxGrp;
}
