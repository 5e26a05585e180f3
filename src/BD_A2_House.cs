/*
 * Moves a roadside house sprite linearly to endPosition while it grows from 0.1 to 3.5 uniform
 * scale, then destroys it when the move completes. The scene that spawns it picks the sprite and
 * the side, and sets endPosition, delays and durations before Start reads them.
 */
using UnityEngine;
using Holoville.HOTween;

public class BD_A2_House : MonoBehaviour {

	public Vector3 beginPosition = new Vector3(0,0,0);
	public Vector3 endPosition = new Vector3(0,0,0);

	public float moveDelayTime = 0;
	public float scaleDelayTime = 0;
	public float moveTime = 5;
	public float scaleTime = 3.5f;
	// Use this for initialization
	void Start () {
		this.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		BeginMoveAndScale();
	}
	
	void BeginMoveAndScale () {
		//Move process.
		TweenParms tweenParametersForMove = new TweenParms();
		tweenParametersForMove.Prop("position",endPosition);
		tweenParametersForMove.Ease(EaseType.Linear);
		// A single loop means the Yoyo type never plays the return leg.
		tweenParametersForMove.Loops(1,LoopType.Yoyo);
		tweenParametersForMove.Delay(moveDelayTime);
		// The object is destroyed when the move ends, even if the scale tween is still running.
		tweenParametersForMove.OnComplete(MoveAndScaleComplete);
		HOTween.To(this.transform,moveTime,tweenParametersForMove);
		
		//Scale process.
		TweenParms tweenParametersForScale = new TweenParms();
		tweenParametersForScale.AutoKill(true);
		tweenParametersForScale.Prop("localScale",new Vector3(3.5f,3.5f,3.5f));
		tweenParametersForScale.Ease(EaseType.Linear);
		tweenParametersForScale.Loops(1,LoopType.Yoyo);
		tweenParametersForScale.Delay(scaleDelayTime);
		HOTween.To(this.transform,scaleTime,tweenParametersForScale);
		
	}
	
	void MoveAndScaleComplete(){
		Destroy(this.gameObject);
		
	}
}
