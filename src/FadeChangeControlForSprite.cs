/*
 * Fades a SpriteRenderer and every SpriteRenderer beneath it. iTween interpolates a float and
 * hands each frame's value to OnUpdateTween, which sets it as alpha down the hierarchy. On Start
 * the object's own renderer is made transparent. Then a single fade in begins, or, failing that
 * flag, a repeating ping-pong fade. FadeOut runs from 1 to 0 when called.
 */
using UnityEngine;

public class FadeChangeControlForSprite : MonoBehaviour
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
		SpriteRenderer spiReder = gameObject.GetComponent<SpriteRenderer> ();
		if (spiReder) {
			spiReder.color = new Color (spiReder.color.r, spiReder.color.g, spiReder.color.b, 0);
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
	/// <summary>
	/// Always starts from 1 whatever the current alpha is, so a partly faded sprite jumps to fully
	/// opaque before fading out.
	/// </summary>
	public void FadeOut ()
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 
		                                         1, "to", 0, "time", fadeOutTime, 
		                                         "delay", delayOutTime, 
		                                         "includeChildren", false, "easetype", "linear", "onupdate", "OnUpdateTween", "looptype", "none"));
	}

	private void OnUpdateTween (float value)
	{						
		ChangeAlphaColor (gameObject, value);
	}

	/// <summary>
	/// Depth-first walk that keeps each renderer's RGB and changes only alpha. Children are updated
	/// even when their parent has no SpriteRenderer.
	/// </summary>
	private void ChangeAlphaColor (GameObject g, float value)
	{

		SpriteRenderer spiReder = g.GetComponent<SpriteRenderer> ();
		if (spiReder) {
			spiReder.color = new Color (spiReder.color.r, spiReder.color.g, spiReder.color.b, value);
		}

		foreach (Transform child in g.transform) {

			ChangeAlphaColor (child.gameObject, value);
		}
	}
	
	public void FadeInOut ()
	{
		iTween.ValueTo (gameObject, iTween.Hash ("from", 
		                                         0, "to", 1, "time", fadeInTime, 
		                                         "delay", delayInTime, 
		                                         "includeChildren", false, "easetype", "linear", "onupdate", "OnUpdateTween", "looptype", "pingpong"));
	}
}
