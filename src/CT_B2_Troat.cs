/*
 * Runs one pour sequence when the attached SelectObjectControl reports an end. A particle is
 * placed over the cement and this object moves down. The cement then appears while a bridge base
 * grows, and finally this object rises away and is destroyed while a second bridge base fades in
 * and gameControl is told. Each stage starts from the previous tween's OnComplete or from an
 * Invoke, so the order is fixed. gameControl.step picks the bases: step 3 uses the 1b/1c pair, any
 * other step uses the 2b/2c pair.
 */
using UnityEngine;
using Holoville.HOTween;

public class CT_B2_Troat : MonoBehaviour {
		public CT_B2_GameControl gameControl;
		public GameObject cement;
		public GameObject particle;
		public GameObject bridgeBase1b;
		public GameObject bridgeBase2b;
		public GameObject bridgeBase1c;
		public GameObject bridgeBase2c;
		public AudioClip waterSound;
		public AudioClip finishSound;
		private AudioSource myAudioSource;
	
	void Start () {
			gameControl = GameObject.FindObjectOfType<CT_B2_GameControl>();
			GetComponent<SelectObjectControl>().OnEnd += OnEnd;
			myAudioSource = gameObject.GetComponent<AudioSource>();
			// A spatialBlend of 0 plays this source fully in 2D, so its volume does not depend on
			// distance from the listener.
			myAudioSource.spatialBlend = 0;
	}
	
	
	public void OnEnd(GameObject e)
	{
			particle.transform.position = new Vector3(cement.transform.position.x,cement.transform.position.y + 1.05f,cement.transform.position.z);
			particle.SetActive(true);
			GetComponent<SelectObjectControl>().targetObject.SetActive(false);
			Invoke("MoveTroatDown",0.3f);
	}
	
	private void MoveTroatDown()
	{
	
			// The move is relative: the object ends 0.62 units below where it stood when the tween
			// began, one second later.
			TweenParms parms = new TweenParms ().Prop ("localPosition", new Vector3 (0, -0.62f, 0), true).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).Delay (0.0f).OnComplete(ActiveCement);
			HOTween.To (transform, 1, parms);
	}
	
	private void ActiveCement()
	{
			cement.SetActive(true);
			GameObject bridgeBase = null;
			if(gameControl.step == 3){
					bridgeBase = bridgeBase1b;
			}
			else {
					bridgeBase = bridgeBase2b;
			}
			// The scale is relative: 1.16 is added to the base's current y scale over 5 seconds
			// after a 0.2 second delay, and x and z are unchanged.
			TweenParms parms = new TweenParms ().Prop ("localScale", new Vector3(0,1.16f,0), true).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).Delay (0.2f).OnComplete(CementFinish);
			HOTween.To (bridgeBase.transform, 5, parms);
			SoundManager.PlaySFX(myAudioSource, waterSound, true);
	}
	
	private void CementFinish()
	{
			Destroy(cement,0.5f);
			TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (0,3.8f,0), true).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).Delay (1).OnComplete(TroatMoveOutEnd);
			HOTween.To (transform, 3, parms);
			myAudioSource.Stop();
			
	}
	
	private void TroatMoveOutEnd()
	{
			Destroy(gameObject,0.5f);
			GameObject bridgeBase = null;
			if(gameControl.step == 3){
					bridgeBase = bridgeBase1c;
			}
			else {
					bridgeBase = bridgeBase2c;
			}
			bridgeBase.GetComponent<FadeChangeControlForSprite>().FadeIn();
			SoundManager.PlaySFX(finishSound,false,0.1f);
			gameControl.CheckTroatOneFinish();
	}
}
