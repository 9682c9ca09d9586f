/*
 * Base class for the menu panels. Setting controlsEnabled stores the flag and, on every
 * assignment, switches all the listed buttons and colliders on or off together.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public GameObject[] interfaceButtons;
    public BoxCollider[] interfaceColliders;
    private bool _controlsEnabled;

    public bool controlsEnabled
    {
        get
        {
            return _controlsEnabled;
        }
        set
        {
            // The loops run on each assignment, even when the value is unchanged, so every call to
            // ResetUI or InitUI reapplies the state.
            _controlsEnabled = value;

            if (value)
            {
                EnableUI();
            }
            else
            {
                DisableUI();
            }
        }
    }

    void EnableUI()
    {
        for (int i = 0; i < interfaceButtons.Length; i++)
        {
            interfaceButtons[i].GetComponent<UIButton>().isEnabled = true;
        }

        for (int i = 0; i < interfaceColliders.Length; i++)
        {
            // Acts on the BoxCollider found on the game object of each listed collider.
            interfaceColliders[i].GetComponent<BoxCollider>().enabled = true;
        }
    }

    void DisableUI()
    {
        for (int i = 0; i < interfaceButtons.Length; i++)
        {
            interfaceButtons[i].GetComponent<UIButton>().isEnabled = false;
        }

        for (int i = 0; i < interfaceColliders.Length; i++)
        {
            interfaceColliders[i].GetComponent<BoxCollider>().enabled = false;
        }
    }
}
