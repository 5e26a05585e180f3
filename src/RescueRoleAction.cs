/*
 * Plays a rescue effect: ShootToWater fades objects[0] out over finishTime while objects[2] fades
 * in and out, then ShootToWaterFinish hides both, plays the role's animation and tells GameControl
 * one rescue is done.
 */
using UnityEngine;
using Holoville.HOTween;

public class RescueRoleAction : MonoBehaviour
{
	public GameObject[] objects;
	
	private tk2dSpriteAnimator roleAnim;
	public float finishTime = 2f;
	public string animName = "GirlSmile";

	// Use this for initialization
	void Start () {
		roleAnim = this.gameObject.GetComponent <tk2dSpriteAnimator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ShootToWater() {
		objects [2].SetActive (true);
		objects [1].SetActive (false);
		Invoke ("ShootToWaterFinish", finishTime);

		// Set before FadeOut so the fade lasts as long as the wait before ShootToWaterFinish.
		objects[0].GetComponent<FadeChangeControl>().fadeOutTime = finishTime;
		objects [0].GetComponent <FadeChangeControl>().FadeOut ();

		objects[2].GetComponent<FadeChangeControl>().FadeIn ();
		objects[2].GetComponent<FadeChangeControl>().FadeOut ();
	}

	public void ShootToWaterFinish() {
		objects [0].SetActive (false);
		objects [2].SetActive (false);
		roleAnim.Play(animName);
		GameObject gameControl = GameObject.Find("GameControl");
		if (gameControl) {
			gameControl.GetComponent<GameSceneTP_A1>().FiremanHasRecusedOne();
		}
	}
}
