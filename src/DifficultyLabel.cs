/*
 * Sets text labels from snapped slider positions in one of three modes: difficulty, with all
 * sliders copied from one source slider; camera speed for zoom or pan; and autosave frequency. The
 * two single-slider modes read only element 0 of each array.
 */
using UnityEngine;

public class DifficultyLabel : MonoBehaviour 
{
	public int diffSliderNum;
	public bool isZoomLabel;
	public bool isPanLabel;
	public bool isSaveLabel = false;
	public UISlider[] diffSlider = new UISlider[0];
	public UILabel[] diffLabel= new UILabel[0];


	void Start () 
	{
		UpdateLabel();
	}
	
	/// <summary>
	/// The mode flags are checked in order, so isZoomLabel or isPanLabel wins over isSaveLabel when
	/// both are set.
	/// </summary>
	public void UpdateLabel()
	{
        if (!isZoomLabel && !isPanLabel && !isSaveLabel)
        {            
            // Copies the source slider to every other slider first, so all difficulty labels
            // agree. With diffSliderNum 2 at 0.75, every slider becomes 0.75 and every label reads
            // "Hard".
            for (int i = 0; i < diffSlider.Length; i++)
            {
	            if (i != diffSliderNum)
	            {
		            diffSlider[i].value = diffSlider[diffSliderNum].value;
	            }
            }

            // Labels are indexed alongside sliders, so diffLabel needs at least as many entries as
            // diffSlider. A value that is not exactly one of the five steps leaves that label's
            // text unchanged.
            for (int i = 0; i < diffSlider.Length; i++)
            {
	            if (diffSlider[i].value == 0f)
	            {
		            diffLabel[i].text = "Casual";
	            }
	            else if (diffSlider[i].value == 0.25f)
	            {
		            diffLabel[i].text = "Easy";
	            }
	            else if (diffSlider[i].value == 0.5f)
	            {
		            diffLabel[i].text = "Normal";
	            }
	            else if (diffSlider[i].value == 0.75f)
	            {
		            diffLabel[i].text = "Hard";
	            }
	            else if (diffSlider[i].value == 1f)
	            {
		            diffLabel[i].text = "Extreme";
	            }
            }
        }
		else if(isZoomLabel || isPanLabel)
		{
			if (diffSlider[0].value == 0f)
			{
				diffLabel[0].text = "Very Slow";
			}
			else if (diffSlider[0].value == 0.25f)
			{
				diffLabel[0].text = "Slow";
			}
			else if (diffSlider[0].value == 0.5f)
			{
				diffLabel[0].text = "Normal";
			}
			else if (diffSlider[0].value == 0.75f)
			{
				diffLabel[0].text = "Fast";
			}
			else if (diffSlider[0].value == 1f)
			{
				diffLabel[0].text = "Very Fast";
			}
		}
        else if (isSaveLabel)
        {
            if (diffSlider[0].value == 0f)
            {
                diffLabel[0].text = "Never";
            }
            else if (diffSlider[0].value == 0.25f)
            {
                diffLabel[0].text = "Every 4th Turn";
            }
            else if (diffSlider[0].value == 0.5f)
            {
                diffLabel[0].text = "Every 3rd Turn";
            }
            else if (diffSlider[0].value == 0.75f)
            {
                diffLabel[0].text = "Every 2nd Turn";
            }
            else if (diffSlider[0].value == 1f)
            {
                diffLabel[0].text = "Every Turn";
            }
        }
	}
}  //end class
