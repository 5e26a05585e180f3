/*
 * Rocks the object about Z in an endless HOTween loop between its starting rotation and angle
 * degrees, each leg lasting speedTime seconds.
 */
using UnityEngine;
using Holoville.HOTween;

public class ObjectRorationControl : MonoBehaviour {
	public float angle = 10f;
	public float speedTime = 0.1f;
	
	public float delayTime = 0f;
	
	// Use this for initialization
	void Start () {
		
		TweenParms hotParam = new TweenParms();
		hotParam.Prop("localRotation", new Vector3(0, 0, angle));
		hotParam.AutoKill(true);
		hotParam.Ease(EaseType.Linear);
		// A count of -1 repeats forever.
		hotParam.Loops(-1, LoopType.YoyoInverse);
		hotParam.Delay(delayTime);
		HOTween.To(this.transform, speedTime, hotParam);
	}
}
