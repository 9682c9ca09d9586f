using UnityEngine;

public class EffectOverlay
{ 
    //For lack of a better name, this is some text that should be used in popups that say things like Exposed with a certain color 

    public Vector3  pos;
    public string   msg;
    public Color    color;
    public bool     useColor;

    //Listen for this event whenever it's triggered to get a "ticket" of this overlay in order to display the effect
    public static event EffectOverlayHandler onEffectOverlayE;
    public delegate void EffectOverlayHandler(EffectOverlay eff);

    /// <summary>
    /// Raises the event during construction, so listeners get the overlay as soon as it is made.
    /// With no listener it is simply dropped. useColor stays false, so color is ignored.
    /// </summary>
    public EffectOverlay(Vector3 p, string m)
    {
        pos = p;
        msg = m;

        if (onEffectOverlayE != null)
            onEffectOverlayE(this);
    }

    /// <summary>
    /// Same as the other constructor, but flags the given color for use.
    /// </summary>
    public EffectOverlay(Vector3 p, string m, Color col)
    {
        pos      = p;
        msg      = m;
        color    = col;
        useColor = true;

        if (onEffectOverlayE != null)
            onEffectOverlayE(this);
    }
}
