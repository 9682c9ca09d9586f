using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace GalvaNix.DynamicFootsteps
{

    /// <summary>
    /// Utility class for generating procedural footsteps.
    /// The component generates sounds independently.
    /// </summary>
    [HideInInspector]
    public class DynamicFootsteps : MonoBehaviour
    {

        // Public variables
        [HideInInspector]
        public float[] volumes;

        // Inspector header
        [Header("FOOTSTEP TYPES")]

        public FootstepType[] footstepTypes;

        // Spatial blend
        [Range(0f, 1f)]
        public float spatialBlend;

        // Audio mixer group
        public AudioMixerGroup audioMixerGroup;

        // Class that contains a list of sound containers containing audio resources to be randomly selected from
        private List<SoundContainer> containers;

        // State variable informing whether the system is playing or not
        private bool isLooping;

        // Last step time variable that saves the time when last footstep happened
        private float lastStepTime;

        // Inspector header
        [Header("SYSTEM PROPERTIES")]

        // Number of steps played per second (default = 2.15 steps/s)
        [Range(0f, 5f)] // Inspector range
        public float stepsPerSecond = 2.15f;

        // Master volume for the output sound
        [Range(0f, 1f)] // Inspector range
        public float masterVolume = 1f;

        // Inspector bool
        public bool playOnAwake = true;


        #region Methods

        /// <summary>
        /// Unity Awake function that initializes the footsteps.
        /// </summary>
        private void Awake()
        {
            // Initialize variable
            containers = new List<SoundContainer>();

            // Loop through footstep types
            foreach (FootstepType footstepAsset in footstepTypes)
            {
                // Create sound container for footstep type and add to containers
                SoundContainer container = new SoundContainer(gameObject, footstepAsset);
                // Containers are added in footstepTypes order, so containers[i], footstepTypes[i]
                // and volumes[i] all describe the same type. PlayOnce reads volumes by container
                // index, so volumes needs at least as many entries as footstepTypes. Each
                // container owns its own child AudioSource, so different types can sound at the
                // same time.
                containers.Add(container);
            }
        }

        /// <summary>
        /// Standar Unity Start function that gets called before the first iteration of Update.
        /// </summary>
        private void Start()
        {
            // Invoke Play method if playOnAwake is true
            if (playOnAwake) Play();
        }

        /// <summary>
        /// Starts playing footsteps continuously.
        /// </summary>
        public void Play()
        {

            // Check if main loop is already playing
            if (!isLooping)
            {
                // Set isLooping to true
                isLooping = true;

                // Start main loop
                StartCoroutine(Loop());
            }

        }

        /// <summary>
        /// Checks if the system is running.
        /// </summary>
        /// <returns>True if DynamicFootsteps is running</returns>
        public bool IsPlaying() => isLooping;

        /// <summary>
        /// Stops the DynamicFootsteps after current step.
        /// </summary>
        public void Stop()
        {
            // Set isLooping to false, which will prevent the main loop from doing further movements
            isLooping = false;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// The main loop that calls DoStep function and waits until IsIdle turns false. Asynchronous.
        /// </summary>
        /// <returns>Enumerator allowing the task to work independently.</returns>
        private IEnumerator Loop()
        {

            // Main loop
            while (isLooping)
            {
                // Execute a step
                DoStep();

                // Wait as long as system is not idle
                // which will effectively control the pace
                while (IsIdle()) yield return null;
            }

        }

        /// <summary>
        /// Executes steps by playing PlayOnce function.
        /// </summary>
        private void DoStep()
        {

            // Update last step time to current time
            lastStepTime = Time.time;

            // No need to play unless steps are enabled
            if (stepsPerSecond > 0) PlayOnce();

        }

        // Instantaneous steps

        /// <summary>
        /// Function to simulate movement that lands on ground instantly and plays a sound only once.
        /// </summary>
        public void PlayOnce()
        {
            // Loop through volumes
            for (int i = 0; i < containers.Count; i++)
            {
                // Get volume as current footstyle type
                float volume = volumes[i];

                // Footstyle must be active (volume > 0) to allow playing
                if (volume > 0)
                {
                    // Play matching container
                    SoundContainer container = containers[i];
                    // Every type with a positive volume plays in the same step, each on its own
                    // source, which is how mixed surfaces layer. Final volume is master times type
                    // volume, e.g. 0.8 * 0.5 = 0.4, before the container's random reduction. The
                    // loop calls this once per interval; at the default 2.15 steps/s that is 1 /
                    // 2.15 ≈ 0.465 s. Because it is public it can also fire outside that pace.
                    container.Play(masterVolume * volume, spatialBlend, audioMixerGroup);
                }
            }

        }


        // Volume control

        /// <summary>
        /// Gets ID of footstep type.
        /// </summary>
        /// <param name="footstepTypeName">String name of footstep type.</param>
        /// <returns>Integer ID corresponding to footstep type name.</returns>
        public int GetFootstepTypeId(string footstepTypeName)
        {
            // Loop through all types
            for (int i = 0; i < footstepTypes.Length; i++)
            {
                // Get type
                FootstepType type = footstepTypes[i];

                // Return ID if footstep type exists
                if (type.name == footstepTypeName) return i;
            }

            // If type with name was not found, return -1
            return -1;
        }

        /// <summary>
        /// Gets the volume of a footstep type, using its name.
        /// </summary>
        /// <param name="footstepTypeName">String name of footstep type.</param>
        /// <returns>Volume (float) of footstep type.</returns>
        public float GetVolume(string footstepTypeName)
        {
            // Get footstep type ID
            int footstepTypeId = GetFootstepTypeId(footstepTypeName);

            // Get volume with ID
            return GetVolume(footstepTypeId);
        }

        /// <summary>
        /// Gets the volume of a footstep type, using its ID.
        /// </summary>
        /// <param name="footstepTypeId">Integer ID of footstep type.</param>
        /// <returns>Volume (float) of footstep type.</returns>
        public float GetVolume(int footstepTypeId)
        {
            // Check if type exists
            if (footstepTypeId < 0 || footstepTypeId >= volumes.Length)
            {
                // IDs are checked against volumes, not footstepTypes, so the two arrays must stay
                // the same length for names and IDs to agree. An unknown name arrives here as -1
                // from GetFootstepTypeId.
                Debug.LogWarning("FootstepType ID does not exist: " + footstepTypeId);
                // Returning 0 makes an unknown type look the same as a muted one; only the warning
                // tells them apart.
                return 0;
            }

            // Volume corresponding ID
            return volumes[footstepTypeId];
        }

        /// <summary>
        /// Sets the volume of a footstep type, using its name.
        /// </summary>
        /// <param name="footstepTypeName">String name of footstep type.</param>
        /// <param name="volume">Float volume value.</param>
        public void SetVolume(string footstepTypeName, float volume)
        {
            // Get footstep type ID
            int footstepTypeId = GetFootstepTypeId(footstepTypeName);

            // Set volume with ID
            SetVolume(footstepTypeId, volume);
        }

        /// <summary>
        /// Sets the volume of a footstep type, using its ID.
        /// </summary>
        /// <param name="footstepTypeId">Integer ID of footstep type.</param>
        /// <param name="volume">Float volume value.</param>
        public void SetVolume(int footstepTypeId, float volume)
        {
            // Check if type exists
            if (footstepTypeId < 0 || footstepTypeId >= volumes.Length)
            {
                // An unknown name (-1) or out-of-range ID only logs and leaves every volume as it
                // was.
                Debug.LogWarning("FootstepType ID does not exist: " + footstepTypeId);
                // Valid IDs store the value as given, with no clamping; anything at or below 0
                // silences that type in PlayOnce.
                return;
            }

            // Volume corresponding ID
            volumes[footstepTypeId] = volume;
        }


        /// <summary>
        /// Function to control the running timer.
        /// </summary>
        /// <returns>State of idle timer.</returns>
        private bool IsIdle()
        {
            // An easier way to control the pace, instead of waiting for timer
            return Time.time < lastStepTime + StepInterval();
        }

        /// <summary>
        /// Gets the current time between steps.
        /// </summary>
        /// <returns>Interval between steps in seconds.</returns>
        private float StepInterval() => 1f / stepsPerSecond;

        #endregion

    }



    /*
        FOOTSTEP HANDLER
    */

    /// <summary>
    /// Utility class to contain footstep type volume.
    /// </summary>
    [System.Serializable]
    public class FootstepProperty
    {
        // Variables
        public FootstepType type;
        public float volume;


        /// <summary>
        /// Class constructor that creates a property with the default volume.
        /// </summary>
        /// <param name="type">Footstep type of the property.</param>
        public FootstepProperty(FootstepType type)
        {
            this.type = type;
            // New properties start at half volume rather than silent, so a freshly added type is
            // audible.
            volume = 0.5f;
        }
    }

}
