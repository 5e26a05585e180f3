/*
 * A roadside house that, after its delays, moves linearly to endPosition over moveTime and shrinks
 * from 3.5 to 0.35 over scaleTime. It fades out when the move ends and destroys itself 1.5 seconds
 * later. The creator sets the public fields right after Instantiate, before Start runs, so Start
 * uses those values.
 */
using UnityEngine;
using Holoville.HOTween;

public class BD_A3_House : MonoBehaviour {

	public Vector3 beginPosition;
	public Vector3 endPosition;
	public float moveDelayTime;
	public float scaleDelayTime;
	public float moveTime = 5f;
	public float scaleTime = 3.5f;

	void Start () {
		transform.localScale = new Vector3 (3.5f, 3.5f, 3.5f);
		BeginMoveAndScale ();
	}
	void BeginMoveAndScale()
	{
		TweenParms tp = new TweenParms();
		tp.Prop("position", endPosition);
		tp.Ease(EaseType.Linear);
		tp.Loops(1, LoopType.Yoyo); 
		tp.Delay (moveDelayTime);
		tp.OnComplete (MoveAndScaleComplete);

		HOTween.To(transform, moveTime, tp);


		TweenParms tp1 = new TweenParms();
		tp1.AutoKill(true);
		tp1.Prop("localScale", new Vector3(0.35f,0.35f,0.35f));
		tp1.Ease(EaseType.Linear);
		tp1.Loops(1, LoopType.Yoyo); 
		tp1.Delay (scaleDelayTime);

		HOTween.To(transform, scaleTime, tp1);
	}

	void MoveAndScaleComplete()
	{
		GetComponent<FadeChangeControlForSprite> ().FadeOut ();
		Destroy (gameObject, 1.5f);

	}
}
