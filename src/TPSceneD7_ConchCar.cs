/*
 * Spins the three wheels with HOTween: WheelsRoll starts one rotation tween per wheel, and
 * WheelsStop ends them.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TPSceneD7_ConchCar : MonoBehaviour 
{
	public GameObject wheels01;
	public GameObject wheels02;
	public GameObject wheels03;

	public void WheelsRoll (bool ToLeft)
	{
		// 依據方向設定旋轉即將旋轉的方向
		int ToLocation;
		if(ToLeft){
			// A positive angle turns the wheels one way for leftward travel; -180 turns them the
			// other way. Incremental loops add the same change on each of 5 one-second loops, so
			// the wheels keep spinning for about 5 seconds.
			ToLocation = 180;
		}else{
			ToLocation = -180;
		}

		TweenParms parms1 = new TweenParms();
		parms1.Id("WheelsRotation1");
		parms1.Prop("rotation", new Vector3(0, 0, ToLocation));
		parms1.Ease(EaseType.Linear);
		parms1.Loops(5, LoopType.Incremental);
		
		TweenParms parms2 = new TweenParms();
		parms2.Id("WheelsRotation2");
		parms2.Prop("rotation", new Vector3(0, 0, ToLocation));
		parms2.Ease(EaseType.Linear);
		parms2.Loops(5, LoopType.Incremental);
		
		TweenParms parms3 = new TweenParms();
		parms3.Id("WheelsRotation3");
		parms3.Prop("rotation", new Vector3(0, 0, ToLocation));
		parms3.Ease(EaseType.Linear);
		parms3.Loops(5, LoopType.Incremental);
		
		HOTween.To(this.wheels01.transform, 1.0f, parms1);
		HOTween.To(this.wheels02.transform, 1.0f, parms2);
		HOTween.To(this.wheels03.transform, 1.0f, parms3);
	}

	public void WheelsStop ()
	{
		// Kill with no arguments stops every running HOTween tween, not only the three wheel
		// tweens.
		HOTween.Kill();
	}
}
