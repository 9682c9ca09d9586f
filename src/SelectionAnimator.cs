using UnityEngine;

public class SelectionAnimator : MonoBehaviour {

    public Animation aniBody;
    public AnimationClip idleClip;
    public AnimationClip selectClip;
    public bool isMechanim;
    public Animator aniMatorMech;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        // Runs every frame; once nothing plays, idle is queued again, so legacy models keep idling
        // and the queue does not grow.
        if (isMechanim == false && aniBody.GetClip(idleClip.name) != null && !aniBody.isPlaying) {
            aniBody.PlayQueued(idleClip.name, QueueMode.CompleteOthers);
        }
    }

    public void PlaySelectionAnimation() {
        if (isMechanim == false) {
            if (aniBody.GetClip(selectClip.name) != null) {
                // PlayNow interrupts the current clip, and idle is queued behind it so the model
                // returns to idle.
                aniBody.PlayQueued(selectClip.name, QueueMode.PlayNow);
                if (aniBody.GetClip(idleClip.name) != null) {
                    aniBody.PlayQueued(idleClip.name, QueueMode.CompleteOthers);
                }
            }
        }

        else {
            aniMatorMech.SetTrigger("Selected");
        }
    }


}
