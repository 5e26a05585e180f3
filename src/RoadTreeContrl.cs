/*
 * Moves a roadside object along a path built from an attached HOPath while growing it from 0.1 to
 * 1.1 scale. The two HOTween tweens run independently, each with its own delay and duration. Only
 * the path move carries the completion callback, which destroys the object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Path;

public class RoadTreeContrl : MonoBehaviour {

    public Vector3 beginPosition;   
    public float moveDelayTime = 0f;
    public float scaleDelayTime = 0f;
    public float moveTime = 5f;
    public float scaleTime = 3.5f;

	// Use this for initialization
	void Start () {

        transform.localScale = new Vector3(0.1f,0.1f,0.1f);

        BeginMoveAndScale();
	}
	
	// Update is called once per frame
	void Update () {

	}


    void BeginMoveAndScale()
    {

        TweenParms moveParm = new TweenParms();
        moveParm.AutoKill(true); 
        // An HOPath component is required on the same object; the path is built from it when the
        // tween is set up.
        moveParm.Prop("position", GetComponent<HOPath>().MakePlugVector3Path());
        moveParm.Ease(EaseType.Linear);
        moveParm.Loops(1, LoopType.Yoyo);
        moveParm.Delay(moveDelayTime);
        moveParm.OnComplete(MoveAndScaleComplete);
        HOTween.To (transform, moveTime, moveParm);
        
        TweenParms scaleParm = new TweenParms();
        scaleParm.AutoKill(true); 
        // Going from 0.1 to 1.1 is an elevenfold growth over scaleTime.
        scaleParm.Prop("localScale", new Vector3(1.1f, 1.1f, 1.1f));
        scaleParm.Ease(EaseType.Linear);
        scaleParm.Loops(1, LoopType.Yoyo);
        scaleParm.Delay(scaleDelayTime);
        HOTween.To (transform, scaleTime, scaleParm);
    }

    void MoveAndScaleComplete()
    {
        Destroy(gameObject);
    }
}
