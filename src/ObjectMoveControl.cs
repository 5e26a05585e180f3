/*
 * On Start, moves the object once with HOTween, by an offset or to refPoint's position, after
 * delayTime, then raises OnEnd with the object.
 */
using UnityEngine;
using Holoville.HOTween;

public class ObjectMoveControl : MonoBehaviour {

	/// <summary>
	/// 延遲動畫
	/// </summary>
	public float delayTime = 0f;
	
	/// <summary>
	/// 動畫長度
	/// </summary>
	public float duration = 0f;
	
	/// <summary>
	///  目標位置X
	/// </summary>
	public float loactionX = 0f;
	
	/// <summary>
	///  目標位置Y
	/// </summary>
	public float loactionY = 0f;
	
	public delegate void EventHandler(GameObject e);
	public event EventHandler OnEnd;
	
	public Transform refPoint = null;
	// Use this for initialization
	void Start () {
		
		TweenParms hotParam = new TweenParms();
		if (refPoint == null) {
			// The true flag makes the target relative, so the offset is added to the current
			// position; e.g. start (1,2) with offsets (3,0) ends at (4,2).
			hotParam.Prop("position", new Vector3 (loactionX, loactionY, 0), true);
		} else {
			// Absolute target, read once here, so later moves of refPoint are not followed.
			hotParam.Prop("position", refPoint.position );
		}
		hotParam.AutoKill(true);
		hotParam.Ease(EaseType.Linear);
		// A single loop plays only the outward leg, never the Yoyo return.
		hotParam.Loops(1, LoopType.Yoyo);
		hotParam.OnComplete (MoveFinish);
		hotParam.Delay(delayTime);
		
		HOTween.To(this.transform, duration, hotParam);
	}
	
	void MoveFinish()
	{
		if (OnEnd != null ) {
			OnEnd(this.gameObject);
		}
	}
}
