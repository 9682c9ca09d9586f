using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace GalvaNix.DynamicFootsteps
{
    /// <summary>
    /// Helper class used by DynamicFootsteps system for handling sounds.
    /// </summary>
    public class SoundContainer
    {
        // Variables
        public FootstepType footstepAsset;
        /// <summary>
        /// One source per footstep type, reused every step; starting a new clip on it cuts off the
        /// previous clip of the same type.
        /// </summary>
        public AudioSource source;
        public List<AudioClip> clips = new List<AudioClip>();
        /// <summary>
        /// -1 means nothing has played yet. NextClipIndex bumps a repeated pick to the next index
        /// and wraps with modulo, e.g. 3 clips, last 2, pick 2 gives 3 % 3 = 0, so with two or more
        /// clips none plays twice in a row. With one clip it always returns 0.
        /// </summary>
        public int lastClipIndex = -1;


        /// <summary>
        /// Constructor function that takes the defined audio assets and stores them for later use.
        /// </summary>
        /// <param name="parent">Game object to which audio source is childed.</param>
        /// <param name="footstepAsset">Footstep type to use for settings and audio files.</param>
        public SoundContainer(GameObject parent, FootstepType footstepAsset)
        {
            // Set settings
            this.footstepAsset = footstepAsset;

            // Create audio source container game object
            GameObject container = new GameObject();

            // Define container settings
            container.name = footstepAsset.name;
            // Parented to the footsteps object so the source moves with it and 3D playback comes
            // from its position.
            container.transform.parent = parent.transform;
            container.transform.position = parent.transform.position;

            // Add audio source component
            source = container.AddComponent<AudioSource>();

            // Define source variables
            source.playOnAwake = false;

            // Define clips
            for (int i = 0; i < footstepAsset.audioFilePaths.Length; i++)
            {
                // Trim file path to use the Resources.Load Unity function
                string path = TrimPath(footstepAsset.audioFilePaths[i]);

                // Load the clip
                AudioClip clip = Resources.Load<AudioClip>(path);

                // Check if clip is missing
                if (clip == null)
                {
                    // Missing clips are skipped, so indices in clips can differ from indices in
                    // audioFilePaths. A type whose clips all fail to load plays nothing.
                    Debug.LogWarning("Ignoring missing AudioClip: " + footstepAsset.audioFilePaths[i]);
                    continue;
                }

                // Add to clips
                clips.Add(clip);
            }
        }


        /// <summary>
        /// Function to trim file path strings to their part below the Resources folder, without extension.
        /// </summary>
        /// <param name="path">Path string to change.</param>
        /// <returns>Trimmed path that can be used with Resources.Load.</returns>
        private string TrimPath(string path)
        {
            // The search is case-insensitive, but the cut uses the original string, so the folder
            // name may be any case. The path must contain a Resources/ folder with a forward
            // slash.
            int start = path.ToLower().IndexOf("resources/");
            // 10 is the length of "resources/", so everything up to and including that folder is
            // dropped.
            path = path.Substring(start + 10);
            int end = path.LastIndexOf(".");
            // The path needs a file extension, since Resources.Load takes paths without one.
            // Example: "Assets/Resources/Audio/Step1.wav" becomes "Audio/Step1".
            path = path.Remove(end);
            return path;
        }


        /// <summary>
        /// Play an audio clip with specified settings.
        /// </summary>
        /// <param name="volume">Volume to play the sound at.</param>
        /// <param name="spatialBlend">Spatial blend to play the sound at.</param>
        /// <param name="output">Audio mixer group to be used as output for the played sound.</param>
        public void Play(float volume, float spatialBlend, AudioMixerGroup output)
        {
            // First check if there are any clips
            if (clips == null || clips.Count == 0)
                return;

            // Then select a clip randomly
            int index = NextClipIndex();

            // Check if index exceeds clips
            if (index >= clips.Count)
                return;

            // Assign clip to source
            source.clip = clips[index];

            // Define playback settings
            source.volume = volume;

            // Volume randomization
            source.volume *= 1f - Random.Range(0f, footstepAsset.volumeRandomization);

            // Pitch randomization
            source.pitch = 1f + Random.Range(-footstepAsset.pitchRandomization, footstepAsset.pitchRandomization);

            // The rest of the settings
            source.spatialBlend = spatialBlend;
            // With the defaults 0.2 and 0.1, the volume above is scaled by 0.8 to 1.0 and pitch
            // lands between 0.9 and 1.1. Spatial blend 0 is fully 2D, 1 fully 3D.
            source.outputAudioMixerGroup = output;

            // Play the clip
            source.Play();

        }


        // Other functions

        /// <summary>
        /// Function to generate new random ID for selecting next clip, but can not use the same ID again.
        /// </summary>
        /// <returns>Integer indicating array index pointing to the new clip to play.</returns>
        public int NextClipIndex()
        {
            // Generate new random
            int index = Random.Range(0, clips.Count);

            // Adjust if selection was the same
            if (index == lastClipIndex)
            {
                // Move to next item
                index++;

                // Prevent overflow
                index %= clips.Count;
            }

            // Set last ID
            lastClipIndex = index;

            // Return ID
            return index;
        }

    }
}
