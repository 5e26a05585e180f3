/*
 * Shrinks this object to 85% in x and y at start when the screen aspect ratio is 16:9, 5:3 or
 * 16:10. Other ratios keep their existing scale, and z is set to 1.
 */
using UnityEngine;

public class SizeScaleScreenControl : MonoBehaviour {

	void Start () {
        if (AspectRatios.GetAspectRatio() == AspectRatio.Aspect16by9)
        {
            transform.localScale = new Vector3(0.85f,0.85f,1f);
        }
        if (AspectRatios.GetAspectRatio() == AspectRatio.Aspect5by3)
        {
            transform.localScale = new Vector3(0.85f, 0.85f, 1f);
        }
        if (AspectRatios.GetAspectRatio() == AspectRatio.Aspect16by10)
        {
            transform.localScale = new Vector3(0.85f, 0.85f, 1f);
        }
	}
		
}
