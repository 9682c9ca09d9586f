/*
 * Fades a parent's images, canvas groups and renderers by setting each alpha to the transition
 * percentage times that element's stored maximum alpha, keeping the red, green and blue channels.
 * Images read their maxima from parent.childrenMaxAlpha starting at parent.imageStartIndex, and
 * canvas groups read theirs from the slots that follow the images. When startFaded is set,
 * Initialise zeroes currentTime and runs Transition() before the base initialisation.
 */
using System;
using UnityEngine;

namespace TransitionalObjects {
	/// <summary>
	/// Transition animations from alpha 0 to alpha 1.
	/// </summary>
    [AddComponentMenu("")]
	[Serializable]
	public class AlphaTransition : BaseTransition {

        #region Variables

		public bool startFaded;

		#endregion
       
        #region Overrides
		
		public override void Initialise () {
			if (startFaded) {
				currentTime = 0f;
				Transition();
			}
			base.Initialise ();
		}

		protected override void Transition (float transitionPercentage) {
			for (int i = 0; i < parent.affectedImages.Length; i++) {
				// Null image entries are skipped, but their slot in childrenMaxAlpha is still
				// reserved, so the canvas-group offset counts them.
				if (parent.affectedImages[i] != null) {
					parent.affectedImages[i].color = new Color (parent.affectedImages[i].color.r, parent.affectedImages[i].color.g, parent.affectedImages[i].color.b,
					                                     transitionPercentage * parent.childrenMaxAlpha[parent.imageStartIndex + i]);
				}
			}
			for (int i = 0; i < parent.affectedCanvasGroups.Length; i++) {
				// For example, with 3 images and imageStartIndex 2, canvas group 0 reads
				// childrenMaxAlpha[5]; at 0.5 percent of a 0.8 maximum, its alpha is 0.4.
				parent.affectedCanvasGroups[i].alpha = transitionPercentage * parent.childrenMaxAlpha[parent.imageStartIndex + parent.affectedImages.Length + i];
			}
			for (int i = 0; i < parent.affectedRenderers.Length; i++) {
				parent.affectedRenderers[i].material.color = new Color (parent.affectedRenderers[i].material.color.r, parent.affectedRenderers[i].material.color.g, parent.affectedRenderers[i].material.color.b,
				                                                 transitionPercentage * parent.childrenMaxAlpha[i]);
			}
		}
		
		public override void Clone(BaseTransition other) {
			base.Clone(other);
			// The cast requires other to be an AlphaTransition, or it throws InvalidCastException.
			startFaded = ((AlphaTransition)other).startFaded;
		 }

		#endregion
	}
}
