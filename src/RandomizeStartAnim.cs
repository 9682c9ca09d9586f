/*
 * Sets the animator's Blend parameter at start, either anywhere from 0 to 1 or, with makeBinary,
 * to exactly 0 or 1.
 */
using UnityEngine;

public class RandomizeStartAnim : MonoBehaviour
{
	public Animator animBody;
	public bool makeBinary;

	// Use this for initialization
	void Start ()
	{		
		if (!makeBinary)
		{
			animBody.SetFloat("Blend", Random.Range(0f, 1f));
		}
		else
		{
			// The integer overload excludes its upper bound, so r is 0 or 1 with equal odds.
			int r = Random.Range(0, 2);
			if (r == 0)
			{
				animBody.SetFloat("Blend", 0f);
			}
			else
			{
				animBody.SetFloat("Blend", 1f);
			}
		}
	}

}  //end class
