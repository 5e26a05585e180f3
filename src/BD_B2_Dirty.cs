/*
 * Fades a dirt sprite out over 0.4 seconds the first time water hits it; hasCollision keeps later
 * hits from restarting the fade.
 */
using UnityEngine;
using Holoville.HOTween;

public class BD_B2_Dirty : MonoBehaviour {
	
	private bool hasCollision;

	// Use this for initialization
	void Start () {
		hasCollision = false;
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if(coll.gameObject.name == "water" && !hasCollision){
			hasCollision = true;
			GetComponent<FadeChangeControlForSprite>().fadeOutTime = 0.4f;
			GetComponent<FadeChangeControlForSprite>().FadeOut();
		}
	}
}
