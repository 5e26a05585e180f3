/*
 * Fades a tk2d sprite and the tk2d sprites of all its descendants. iTween tweens a float, and its
 * per-frame callback writes that value into each sprite's alpha. Start first sets the object's own
 * alpha to 0. It then starts a one-shot fade in, or, if that flag is off and CanFadeInOut is on,
 * an endless pulse.
 */
using UnityEngine;

public class FadeChangeControl : MonoBehaviour
{
	public float fadeInTime = 0.6f;
	public float delayInTime;
	public float fadeOutTime = 0.6f;
	public float delayOutTime;
	public bool BeginChangeFaceIn;
	public bool CanFadeInOut;

	// Use this for initialization
	void Start ()
	{
		tk2dBaseSprite tk2dsprite = gameObject.GetComponent<tk2dBaseSprite> ();
		if (tk2dsprite) {
			tk2dsprite.color = new Color (tk2dsprite.color.r, tk2dsprite.color.g, tk2dsprite.color.b, 0);
		}
		if (BeginChangeFaceIn) {
			FadeIn ();
		} else if (CanFadeInOut) {
			FadeInOut ();
		}
	}
	
	public void FadeIn ()
	{
	
		iTween.ValueTo (gameObject, iTween.Hash ("from", 
		                                         0, "to", 1, "time", fadeInTime, 
		                                         "delay", delayInTime, 
		                                         "includeChildren", false, "easetype", "linear", "onupdate", "OnUpdateTween", "looptype", "none"));
	}
	public void FadeOut ()
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 
		                                         1, "to", 0, "time", fadeOutTime, 
		                                         "delay", delayOutTime, 
		                                         "includeChildren", false, "easetype", "linear", "onupdate", "OnUpdateTween", "looptype", "none"));
	}

	/// <summary>
	/// iTween finds this method through the "onupdate" name string and passes each interpolated
	/// alpha to it, so renaming it silently stops every fade.
	/// </summary>
	private void OnUpdateTween (float value)
	{						
		ChangeAlphaColor (gameObject, value);
	}

	/// <summary>
	/// Recurses through the whole child hierarchy, keeping each sprite's RGB and replacing only
	/// alpha. Objects without a tk2d sprite are skipped, but their children are still visited.
	/// </summary>
	private void ChangeAlphaColor (GameObject g, float value)
	{
		tk2dBaseSprite tk2dsprite = g.GetComponent<tk2dBaseSprite> ();

		if (tk2dsprite) {
			tk2dsprite.color = new Color (tk2dsprite.color.r, tk2dsprite.color.g, tk2dsprite.color.b, value);

		}
		foreach (Transform child in g.transform) {

			ChangeAlphaColor (child.gameObject, value);
		}
	}
	
	/// <summary>
	/// Ping-pong looping swings alpha from 0 to 1 and back again repeatedly, and each direction
	/// lasts fadeInTime.
	/// </summary>
	public void FadeInOut ()
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 
		                                         0, "to", 1, "time", fadeInTime, 
		                                         "delay", delayInTime, 
		                                         "includeChildren", false, "easetype", "linear", "onupdate", "OnUpdateTween", "looptype", "pingpong"));
	}
}
