// Stand-in for the TransitionalObjects library: the object whose children its transitions fade. Not the real library.
using UnityEngine;
using UnityEngine.UI;

namespace TransitionalObjects {
	/// <summary>
	/// Holds the affected images, canvas groups and renderers and their maximum alphas, and runs
	/// the transitions on the same object. childrenMaxAlpha holds the renderers' alphas, then from
	/// imageStartIndex the images', then the canvas groups'.
	/// </summary>
	public class TransitionalObject : MonoBehaviour {
		public Image[] affectedImages = new Image[0];
		public CanvasGroup[] affectedCanvasGroups = new CanvasGroup[0];
		public Renderer[] affectedRenderers = new Renderer[0];
		[HideInInspector] public float[] childrenMaxAlpha = new float[0];
		[HideInInspector] public int imageStartIndex;
		BaseTransition[] transitions = new BaseTransition[0];

		void Awake () {
			int r = affectedRenderers.Length, n = affectedImages.Length;
			childrenMaxAlpha = new float[r + n + affectedCanvasGroups.Length];
			imageStartIndex = r;
			for (int i = 0; i < r; i++) {
				childrenMaxAlpha[i] = affectedRenderers[i].material.color.a;
			}
			for (int i = 0; i < n; i++) {
				childrenMaxAlpha[r + i] = affectedImages[i] != null ? affectedImages[i].color.a : 1f;
			}
			for (int i = 0; i < affectedCanvasGroups.Length; i++) {
				childrenMaxAlpha[r + n + i] = affectedCanvasGroups[i].alpha;
			}
			transitions = GetComponents<BaseTransition>();
			foreach (BaseTransition t in transitions) {
				t.parent = this;
				t.Initialise();
			}
		}

		/// <summary>Runs every transition towards fully shown.</summary>
		public void TransitionIn () {
			foreach (BaseTransition t in transitions) t.Play(1);
		}

		/// <summary>Runs every transition towards hidden.</summary>
		public void TransitionOut () {
			foreach (BaseTransition t in transitions) t.Play(-1);
		}
	}
}
