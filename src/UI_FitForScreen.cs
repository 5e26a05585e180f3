/*
 * Applies an inspector-set scale and position offset once in Awake, only when the screen's aspect
 * ratio matches the chosen one.
 */
using UnityEngine;

public class UI_FitForScreen : MonoBehaviour {

    public AspectRatio aspectRatio = AspectRatio.Aspect16by9;
    public Vector3 scaleSize = new Vector3(1.0f, 1.0f, 1.0f);
    public Vector3 offset = new Vector3(0,0,0);

	// Use this for initialization
	void Awake ()
	{
        Setting();	
	}

    void Setting()
    {
        if (AspectRatios.GetAspectRatio() == aspectRatio)
        {
            transform.localScale = scaleSize;
            // The offset is added to the current world position, so each run of Setting shifts the
            // object again.
            transform.position = new Vector3(transform.position.x + offset.x, transform.position.y + offset.y, transform.position.z + offset.z);
        }
    }

    public Vector3 GetCurrentScaleSize()
    {
        return transform.localScale;
    }
}
