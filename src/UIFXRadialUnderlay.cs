/*
 * Drives a looping radial fill: while timerActive, the timer counts up each frame and the texture
 * fills as it fades, wrapping back to empty at timerLimit.
 */
using UnityEngine;

public class UIFXRadialUnderlay : MonoBehaviour
{
    private UITexture textureFill;
    public float timerLimit = 20.0f;
    public float timer = 0.0f;
    public bool timerActive = true;

    void Awake()
    {
        textureFill = GetComponent<UITexture>();
    }
    
	void Update ()
    {
	    if (timerActive)
	    {
	        timer += Time.deltaTime;

	        // A timerLimit of zero or less resets the timer every frame, so UpdateFill never
	        // divides by it.
	        if (timer >= timerLimit)
	        {
	            timer = 0.0f;
	        }
	        else
	        {
	            UpdateFill();
	        }
	    }
	}

    void UpdateFill()
    { 
        // With a limit of 20 and a timer of 5, the fill is 0.25 and the alpha 0.75.
        textureFill.fillAmount = timer/timerLimit;
        textureFill.alpha = (1.0f - timer / timerLimit);
    }
}
