// Stand-in for the Unity engine (UnityEngine): built-in components and assets as state holders that record what is asked. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine {
	public class ScriptableObject : Object {
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type) { ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type, true); o.name = ""; return o; }
	}
	public class Font : Object { }
	public class Texture : Object { }
	public class Material : Object {
		public Color color = Color.white;
	}

	public class AudioClip : Object { public float length; }
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, spatialBlend;
		public bool playOnAwake = true;
		public int priority = 128;
		public AudioMixerGroup outputAudioMixerGroup;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot;   // stand-in: the last clip given to PlayOneShot
		public float lastOneShotVolume;
		/// <summary>
		/// In this stub isPlaying stays true until the object goes inactive, since no time passes
		/// for the clip; in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; lastOneShotVolume = volumeScale; }
		internal override void OnLive(bool live) { if (!live) isPlaying = false; else if (playOnAwake && enabled) Play(); }
	}

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public class AnimationClip : Object { public float length; }
	[Serializable]
	public class AnimationState {
		public string name;
		public AnimationClip clip;
	}
	// Legacy animation: clips by name; PlayQueued records what plays (playing stays until Stop).
	public class Animation : Behaviour, IEnumerable {
		List<AnimationState> states = new List<AnimationState>();
		public List<string> played = new List<string>();   // stand-in: every clip name asked to play, in order
		public List<string> queued = new List<string>();    // stand-in: clips waiting behind the playing one
		public string playing;                               // stand-in: the clip playing now, or null
		public bool isPlaying { get { return playing != null; } }

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
		public void AddClip(AnimationClip clip, string newName) {
			RemoveClip(newName);
			states.Add(new AnimationState { name = newName, clip = clip });
		}
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }
		public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
		public void PlayQueued(string animation, QueueMode queue) {
			if (queue == QueueMode.PlayNow || playing == null) { playing = animation; played.Add(animation); }
			else queued.Add(animation);
		}
		public void Stop() { playing = null; queued.Clear(); }
	}

	// Mecanim: parameters and triggers are recorded and readable.
	public class Animator : Behaviour {
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public List<string> triggers = new List<string>();   // stand-in: set triggers, in order
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Nothing turns isPlaying back to false in this stub, while in Unity it turns false once
		/// the system stops.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour {
		public bool allowHDR;
		// The first enabled live camera tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.all)
					if (go.activeInHierarchy && go.tag == "MainCamera") { Camera c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		// Plain: the offset from the camera, in pixels from the screen's centre, z the distance.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x, Screen.height / 2f + d.y, d.z);
		}
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Renderer : Component {
		Material mat;
		/// <summary>
		/// This stub makes a blank Material named after the object; Unity clones the shared
		/// material and adds an "(Instance)" suffix to its name.
		/// </summary>
		public Material material { get { return mat ?? (mat = new Material { name = name }); } }
	}
	public class SkinnedMeshRenderer : Renderer { }
	public class CanvasGroup : Behaviour { public float alpha = 1f; }

	[AttributeUsage(AttributeTargets.All)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	/// <summary>
	/// The bounds are dropped in this stub; Unity keeps them in the attribute's min and max fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}

namespace UnityEngine.Audio {
	public class AudioMixerGroup : Object { }
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour { public Color color = Color.white; }
}

namespace UnityEngine.PostProcessing {
	public class PostProcessingProfile : ScriptableObject { }
	public class PostProcessingBehaviour : MonoBehaviour { public PostProcessingProfile profile; }
}
