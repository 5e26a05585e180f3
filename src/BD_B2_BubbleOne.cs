/*
 * Removes the bubble as soon as it touches an object named water.
 */
using UnityEngine;

public class BD_B2_BubbleOne : MonoBehaviour {


	void OnCollisionEnter2D(Collision2D coll) {
		if(coll.gameObject.name == "water"){
			Destroy(this.gameObject);
		}
	}

}
