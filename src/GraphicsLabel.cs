/*
 * Shows a three-way graphics label for slider positions 0, 0.5 and 1.
 */
using UnityEngine;

public class GraphicsLabel : MonoBehaviour 
{
	public UISlider graphicSlider;
	public UILabel graphicLabel;
	// Use this for initialization
	void Start ()
	{
		UpdateLabel();
	}
	
	public void UpdateLabel() 
	{
		
		// Only those exact values match, and any other value leaves the previous text in place.
		if(graphicSlider.value== 0f)
		{
			graphicLabel.text="Max Battery";
		}
		else if(graphicSlider.value== 0.5f)
		{
			graphicLabel.text="Balanced";
		}
		else if(graphicSlider.value== 1f)
		{
			graphicLabel.text="Max Graphics";
		}
	}
	
} //end class
