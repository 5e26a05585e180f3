/*
 * Moves a bus-station sprite linearly to endPosition while it grows from 0.1 to 5.6 uniform scale,
 * then destroys the object once the move finishes. The scene that spawns it sets endPosition, both
 * delays and both durations right after instantiating it. Start reads those values one frame
 * later, so they take effect.
 */
using UnityEngine;
using Holoville.HOTween;

public class BD_A2_BusStation : MonoBehaviour {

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
		// Loops(1, Yoyo) plays the tween once, so there is no return trip.
		tweenParametersForMove.Loops(1,LoopType.Yoyo);
		tweenParametersForMove.Delay(moveDelayTime);
		// Only the move tween destroys the object, so a scale that runs longer than the move is
		// cut off when the move ends.
		tweenParametersForMove.OnComplete(MoveAndScaleComplete);
		HOTween.To(this.transform,moveTime,tweenParametersForMove);

		//Scale process.
		TweenParms tweenParametersForScale = new TweenParms();
		tweenParametersForScale.AutoKill(true);
		tweenParametersForScale.Prop("localScale",new Vector3(5.6f,5.6f,5.6f));
		tweenParametersForScale.Ease(EaseType.Linear);
		tweenParametersForScale.Loops(1,LoopType.Yoyo);
		tweenParametersForScale.Delay(scaleDelayTime);
		HOTween.To(this.transform,scaleTime,tweenParametersForScale);

	}

	void MoveAndScaleComplete(){
		Destroy(this.gameObject);
	}
}
