/*
 * Fades a tk2dTextMesh and any text meshes under it by tweening alpha with iTween, whose onupdate
 * callback writes each value down the hierarchy. The mesh is cached in Awake so that Start can
 * hide it at alpha 0. Start then chooses a fade in or, failing that, a repeating ping-pong fade.
 * The Set methods jump only the cached mesh to fixed alphas.
 */
using UnityEngine;

public class FadeChangeTextControl : MonoBehaviour
{
	public float fadeInTime = 0.6f;
	public float delayInTime;
	public float fadeOutTime = 0.6f;
	public float delayOutTime;
	public bool BeginChangeFaceIn;
	public bool CanFadeInOut;
	private tk2dTextMesh main;

	// Use this for initialization
	void Awake ()
	{
		// Cached in Awake so it is ready before Start runs. It stays null when the object has no
		// text mesh, and every use checks for that.
		main = gameObject.GetComponent<tk2dTextMesh> ();
	}
	void Start ()
	{
		if (main) {
			main.color = new Color (main.color.r, main.color.g, main.color.b, 0);

		}
		if (BeginChangeFaceIn) {
			FadeIn ();
		} else if (CanFadeInOut) {

			FadeInOut ();
		}
	}

	/// <summary>
	/// Sets alpha to 0.8 on this object's own mesh only. Child text meshes are left unchanged,
	/// unlike the tweened fades.
	/// </summary>
	private void setAlphaHalf ()
	{			
		if (main) {
			main.color = new Color (main.color.r, main.color.g, main.color.b, 0.8f);

		}
	}

	public void SetAlphaZero ()
	{			
		
		if (main) {
			main.color = new Color (main.color.r, main.color.g, main.color.b, 0f);
			
		}
	}

	public void SetNotAlphaZero ()
	{			
		
		if (main) {
			main.color = new Color (main.color.r, main.color.g, main.color.b, 1f);
			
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

	private void OnUpdateTween (float value)
	{						
		ChangeAlphaColor (gameObject, value);
	}

	/// <summary>
	/// Looks up the mesh again for each object instead of using the cached one, which lets child
	/// text meshes fade too.
	/// </summary>
	private void ChangeAlphaColor (GameObject g, float value)
	{
		tk2dTextMesh tm = g.GetComponent<tk2dTextMesh> ();
		if (tm) {
			tm.color = new Color (tm.color.r, tm.color.g, tm.color.b, value);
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
