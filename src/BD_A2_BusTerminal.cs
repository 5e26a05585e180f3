/*
 * Moves the bus-terminal sprite linearly to endPosition while it grows from 0.4 to 5.6 uniform
 * scale, then destroys it when the move ends. The spawning scene fills in the target position,
 * delays and durations right after instantiation, before Start runs.
 */
using UnityEngine;
using Holoville.HOTween;

public class BD_A2_BusTerminal : MonoBehaviour {

	public Vector3 beginPosition = new Vector3(0,0,0);
	public Vector3 endPosition = new Vector3(0,0,0);

	public float moveDelayTime = 0;
	public float scaleDelayTime = 0;
	public float moveTime = 5;
	public float scaleTime = 3.5f;
	// Use this for initialization
	void Start () {
		// This overrides the 0.1 scale that the spawning scene sets right after Instantiate,
		// because Start runs after that code.
		this.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
		BeginMoveAndScale();
	}
	
	void BeginMoveAndScale () {
		//Move process.
		TweenParms tweenParametersForMove = new TweenParms();
		tweenParametersForMove.Prop("position",endPosition);
		tweenParametersForMove.Ease(EaseType.Linear);
		tweenParametersForMove.Loops(1,LoopType.Yoyo);
		tweenParametersForMove.Delay(moveDelayTime);
		// Only the move tween destroys the object; a scale tween that takes longer is cut off.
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
