/*
 * Steps through seven groups of tutorial objects. ShowTutorialPoints1 only shows group 1. Each
 * later ShowTutorialPointsN call hides group N-1 and shows group N, and CloseTutorialPoints hides
 * group 7. Each step hides only its direct predecessor, so the calls work in sequence. Skipping
 * one leaves the earlier group active.
 */
using UnityEngine;

public class TutorialMgr : MonoBehaviour {

    public GameObject[] tutorialPoints1;
    public GameObject[] tutorialPoints2;
    public GameObject[] tutorialPoints3;
    public GameObject[] tutorialPoints4;
    public GameObject[] tutorialPoints5;
    public GameObject[] tutorialPoints6;
    public GameObject[] tutorialPoints7;

    // Use this for initialization
    void Start() {
    }

    /// <summary>
    /// Hides nothing. If called again after later steps, groups 2 to 7 stay as they were.
    /// </summary>
    public void ShowTutorialPoints1() {
        for (var i = 0; i < tutorialPoints1.Length; i++) {
            tutorialPoints1[i].SetActive(true);
        }
    }

    public void ShowTutorialPoints2() {
        for (var i = 0; i < tutorialPoints1.Length; i++) {
            tutorialPoints1[i].SetActive(false);
        }
        for (var i = 0; i < tutorialPoints2.Length; i++) {
            tutorialPoints2[i].SetActive(true);
        }
    }

    public void ShowTutorialPoints3() {
        for (var i = 0; i < tutorialPoints2.Length; i++) {
            tutorialPoints2[i].SetActive(false);
        }
        for (var i = 0; i < tutorialPoints3.Length; i++) {
            tutorialPoints3[i].SetActive(true);
        }
    }

    public void ShowTutorialPoints4() {
        for (var i = 0; i < tutorialPoints3.Length; i++) {
            tutorialPoints3[i].SetActive(false);
        }
        for (var i = 0; i < tutorialPoints4.Length; i++) {
            tutorialPoints4[i].SetActive(true);
        }
    }

    public void ShowTutorialPoints5() {
        for (var i = 0; i < tutorialPoints4.Length; i++) {
            tutorialPoints4[i].SetActive(false);
        }
        for (var i = 0; i < tutorialPoints5.Length; i++) {
            tutorialPoints5[i].SetActive(true);
        }
    }

    public void ShowTutorialPoints6() {
        for (var i = 0; i < tutorialPoints5.Length; i++) {
            tutorialPoints5[i].SetActive(false);
        }
        for (var i = 0; i < tutorialPoints6.Length; i++) {
            tutorialPoints6[i].SetActive(true);
        }
    }

    public void ShowTutorialPoints7() {
        for (var i = 0; i < tutorialPoints6.Length; i++) {
            tutorialPoints6[i].SetActive(false);
        }
        for (var i = 0; i < tutorialPoints7.Length; i++) {
            tutorialPoints7[i].SetActive(true);
        }
    }

    /// <summary>
    /// Only group 7 is hidden. Closing from an earlier step leaves that step's group active.
    /// </summary>
    public void CloseTutorialPoints() {
        for (var i = 0; i < tutorialPoints7.Length; i++) {
            tutorialPoints7[i].SetActive(false);
        }
    }
}
