/*
 * Runs the painting-wall step. Action shows the select panel and places the painter at its
 * refPoint1 child. When a drag collision arrives through HappenCollide and the dragged object is
 * over a target, the object tweens onto that target over 0.5 s and loses its BoxCollider.
 * CoverTargetOver then spawns StartEffect at the target, destroys the target, hides the dragged
 * object, shows the wall and raises OnEnd.
 */
using UnityEngine;
using Holoville.HOTween;

// 开始墙
public class TPSceneD8_PaintingWallControl : MonoBehaviour {
	public GameObject Painter;
	public GameObject SelectPanel;
	public GameObject Wall;
	public GameObject StartEffect;

	public delegate void EventHandler(GameObject e);
	public event EventHandler OnEnd;

	public void Awake() {
		Painter.SetActive(false);
		Wall.SetActive(false);
	}

	public void Action() {
		this.gameObject.SetActive(true);
		SelectPanel.SetActive(true);
		Painter.transform.position = SelectPanel.transform.FindChild("refPoint1").position;
		Painter.SetActive(true);
	}

	public void HappenCollide(GameObject collider) {
		GameObject overTarget = collider.GetComponent<Common_DragingEnable>().GetOverTarget();
		if(overTarget != null) {
			TweenParms tp = new TweenParms();
			tp.Prop("position", overTarget.transform.position);
			tp.Ease(EaseType.EaseOutCirc);
			tp.Loops(1, LoopType.Yoyo);
			tp.Delay(0);
			// The collider and the target are passed in this order and read back by index in
			// CoverTargetOver.
			tp.OnComplete(CoverTargetOver, collider, overTarget);
			HOTween.To(collider.transform, 0.5f, tp);

			collider.GetComponent<Common_DragingEnable>().RecoverSortingOrder();
			Destroy(collider.GetComponent<BoxCollider>());
		}
	}

	public void CoverTargetOver(TweenEvent e) {
		GameObject collider = (e.parms as object[])[0] as GameObject;
		GameObject overTarget = (e.parms as object[])[1] as GameObject;

		GameObject startEffect = (GameObject)Instantiate(StartEffect, overTarget.transform.position, overTarget.transform.rotation);
		Destroy(overTarget);

		collider.SetActive(false);
		Wall.SetActive(true);

		if(OnEnd != null) {
			OnEnd(this.gameObject);
		}
	}
}
