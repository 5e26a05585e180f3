/*
 * Pulses the object's scale between its starting value and scale in an endless HOTween yoyo,
 * started at Start when beginScaleInOut is set or by calling ScaleInOut.
 */
using UnityEngine;
using Holoville.HOTween;

public class ObjectScaleInOutControl : MonoBehaviour {

	public float delayTime = 0f;
	public bool beginScaleInOut = false;
	
	public float duration = 1f;
	public Vector3 scale = new Vector3(1.1f, 1.1f, 1.1f);
	
	public string hotweenIdName = string.Empty;

	private Vector3 originalScale = Vector3.zero;

	void Start () {
		// Replaces any inspector value; Pause and PlayForward find the tween by this id.
		hotweenIdName = this.gameObject.name + "-ObjectScaleInOut";
		// Captured before any tween runs, so SetToOriginalScale can restore it.
		originalScale = this.transform.localScale;
		if (beginScaleInOut) {
			ScaleInOut();		
		}
	}
	
	public void ScaleInOut()
	{
		TweenParms hotParam = new TweenParms();
		hotParam.Id (hotweenIdName);
		hotParam.Prop("localScale", scale);
		hotParam.AutoKill(true);
		hotParam.Ease(EaseType.Linear);
		// Yoyo with -1 loops swings between both scales forever; each leg takes duration seconds.
		hotParam.Loops(-1, LoopType.Yoyo);
		hotParam.Delay(delayTime);
		HOTween.To(this.transform, duration, hotParam);
	}

	/// <summary>
	/// Pause this instance.
	/// </summary>
	public void Pause()
	{
		HOTween.Pause (hotweenIdName);
	}
	/// <summary>
	/// Plays forward.
	/// </summary>
	public void PlayForward()
	{
		HOTween.PlayForward (hotweenIdName);
	}

	/// <summary>
	/// Sets to original scale.
	/// </summary>
	public void SetToOriginalScale()
	{
		this.transform.localScale = originalScale;
	}
}
