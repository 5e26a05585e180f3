using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Path;

/// <summary>
/// Roadside tree that follows its HOPath while growing, then destroys itself when the path tween
/// completes.
/// </summary>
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

        TweenParms tweenParm = new TweenParms();
        tweenParm.AutoKill(true); 
        // Requires a HOPath component on the same object; without one, GetComponent returns null
        // and the call throws.
        tweenParm.Prop("position", GetComponent<HOPath>().MakePlugVector3Path());
        tweenParm.Ease(EaseType.Linear);
        tweenParm.Loops(1, LoopType.Yoyo);
        tweenParm.Delay(moveDelayTime);
        tweenParm.OnComplete(MoveAndScaleComplete);
        HOTween.To (transform, moveTime, tweenParm);
        
        TweenParms tweenParm2 = new TweenParms();
        tweenParm2.AutoKill(true); 
        tweenParm2.Prop("localScale", new Vector3(1.1f, 1.1f, 1.1f));
        tweenParm2.Ease(EaseType.Linear);
        tweenParm2.Loops(1, LoopType.Yoyo);
        tweenParm2.Delay(scaleDelayTime);
        HOTween.To (transform, scaleTime, tweenParm2);
    }

    void MoveAndScaleComplete()
    {
        Destroy(gameObject);
    }
}
