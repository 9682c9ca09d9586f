// Stand-in for the TransitionalObjects library: the base of the transitions run by a TransitionalObject. Not the real library.
using UnityEngine;

namespace TransitionalObjects {
	/// <summary>
	/// currentTime runs from 0 (hidden) to transitionTime (shown); each frame of a run applies
	/// Transition(currentTime / transitionTime) to the parent.
	/// </summary>
	public class BaseTransition : MonoBehaviour {
		public float transitionTime = 0.5f;
		[HideInInspector] public float currentTime;
		[HideInInspector] public TransitionalObject parent;
		int direction;

		/// <summary>Called by the parent once it has set itself as parent; stops any run.</summary>
		public virtual void Initialise () {
			direction = 0;
		}

		public virtual void Clone (BaseTransition other) {
			transitionTime = other.transitionTime;
		}

		/// <summary>1 runs towards shown, -1 towards hidden; a new run starts from the far end.</summary>
		public void Play (int dir) {
			if (direction == 0) {
				currentTime = dir > 0 ? 0f : transitionTime;
			}
			direction = dir;
			Transition();
		}

		protected void Transition () {
			Transition(transitionTime > 0f ? Mathf.Clamp01(currentTime / transitionTime) : (currentTime > 0f ? 1f : 0f));
		}

		protected virtual void Transition (float transitionPercentage) {
		}

		void Update () {
			if (direction == 0 || parent == null) return;
			currentTime = Mathf.Clamp(currentTime + direction * Time.deltaTime, 0f, transitionTime);
			if (direction > 0 ? currentTime >= transitionTime : currentTime <= 0f) {
				Transition(direction > 0 ? 1f : 0f);
				direction = 0;
			} else {
				Transition();
			}
		}
	}
}
