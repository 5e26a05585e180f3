/*
 * Runs the door-setting step. Action shows the select panel and puts the dragger at its refPoint1
 * child. HappenCollide ignores drops that are not over a target. Otherwise it snaps the dragged
 * object onto the target over 0.5 s and removes its drag components so it stays in place.
 * CoverTargetOver then spawns StartEffect at the target, destroys the target and raises OnEnd with
 * this object.
 */
using UnityEngine;
using Holoville.HOTween;

// 设置门
public class TPSceneD8_SetDoorControl : MonoBehaviour {
	public GameObject Dragger;
	public GameObject SelectPanel;
	public GameObject StartEffect;
	
	public delegate void EventHandler(GameObject e);
	public event EventHandler OnEnd;
	
	/// <summary>
	/// The dragger stays hidden until Action runs.
	/// </summary>
	public void Awake() {
		Dragger.SetActive(false);
	}
	
	public void Action() {
		this.gameObject.SetActive(true);
		SelectPanel.SetActive(true);
		Dragger.transform.position = SelectPanel.transform.FindChild("refPoint1").position;
		Dragger.SetActive(true);
	}
	
	public void HappenCollide(GameObject collider) {
		GameObject overTarget = collider.GetComponent<Common_DragingEnable>().GetOverTarget();
		if(overTarget != null) {
			TweenParms tp = new TweenParms();
			tp.Prop("position", overTarget.transform.position);
			tp.Ease(EaseType.EaseOutCirc);
			tp.Loops(1, LoopType.Yoyo);
			tp.Delay(0);
			tp.OnComplete(CoverTargetOver, overTarget);
			HOTween.To(collider.transform, 0.5f, tp);
			
			collider.GetComponent<Common_DragingEnable>().RecoverSortingOrder();
			Destroy(collider.GetComponent<tk2dUIDragItem>());
			Destroy(collider.GetComponent<tk2dUIItem>());
		}
	}
	
	public void CoverTargetOver(TweenEvent e) {
		GameObject overTarget = (e.parms as object[])[0] as GameObject;
		
		GameObject startEffect = (GameObject)Instantiate(StartEffect, overTarget.transform.position, overTarget.transform.rotation);
		Destroy(overTarget);
		
		if(OnEnd != null) {
			OnEnd(this.gameObject);
		}
	}
}
