/*
 * Tracks an object sweeping left and right across a horizontal band and raises OnEnd once it has
 * done three round trips. Action fills a queue of six alternating goals, each a direction sign
 * plus an x bound. Update removes the front goal once the object is within the y range and past
 * that bound.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Common_HorizontalTraceEnable : MonoBehaviour {

	public bool Start = false;
	public float middleX = 0;
	public float distanceX = 0;
	public float maxY = 0;
	public float minY = 0;

	private List<string> XSteps = new List<string>(); 

	public delegate void EventHandler (GameObject e);
	public event EventHandler OnEnd;

	public void Action() {
		Action(middleX, distanceX, maxY, minY);
	}

	public void Action(float MiddleX, float DistanceX, float MaxY, float MinY) {

		middleX = MiddleX;
		distanceX = DistanceX;
		maxY = MaxY;
		minY = MinY;

		XSteps.Clear ();
		// With middleX 0 and distanceX 2, the queue is "<-2", ">2" repeated three times; a "<"
		// goal is met at x ≤ -2.
		for (int i = 1; i <= 3; ++i) {
			XSteps.Add("<" + (MiddleX - DistanceX));
			XSteps.Add(">" + (MiddleX + DistanceX));
		}
		Start = true;
	}

	// Update is called once per frame
	void Update () {
		if (Start) {
			if (XSteps.Count > 0) {//還有步驟
				Vector3 position = this.transform.position;
				if(position.y <= maxY && position.y >= minY) {
					string Step = XSteps[0];
					string xPosString = Step.Substring(1);
					float xPos;
					float.TryParse(xPosString, out xPos);
					if(Step.StartsWith(">")) {
						if(position.x >= xPos) {
							XSteps.RemoveAt(0);
						}
					} else {
						if(position.x <= xPos) {
							XSteps.RemoveAt(0);
						}
					}
				}
				// OnEnd fires in the same frame the last goal is removed, and Start is cleared so
				// it fires only once per Action.
				if(XSteps.Count == 0) {
					Start = false;
					if (OnEnd != null){
						OnEnd(this.gameObject);
					}
				}
			} else {//沒了 結束
				Start = false;
			}
		}
	}
}
