/*
 * Handles one drag-to-target step. Action shows the panel and places the dragger at the panel's
 * refPoint1 child. HappenCollide moves a piece that is over a target onto it and disables further
 * dragging. The tween's completion destroys the target, spawns StartEffect where the target was,
 * and raises OnEnd.
 */
using UnityEngine;
using Holoville.HOTween.Core;

public class TPSceneD8_CoverRoofControl : MonoBehaviour
{
	public delegate void EventHandler (GameObject e);
	public event EventHandler OnEnd;
	public GameObject Dragger;
	public GameObject SelectPanel;
	public GameObject StartEffect;

	public void Awake()
	{
		Dragger.SetActive(false);
	}
	
	public void Action()
	{
		this.gameObject.SetActive(true);
		SelectPanel.SetActive(true);
		Dragger.transform.position = SelectPanel.transform.FindChild("refPoint1").position;
		Dragger.SetActive(true);
	}
	
	public void HappenCollide(GameObject collider)
	{
		// GetOverTarget returns the target under the piece, or null when the piece was dropped
		// elsewhere.
		GameObject beDetectedGmObj = collider.GetComponent<Common_DragingEnable>().GetOverTarget();
		if(beDetectedGmObj != null)
		{
			Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
			parms.Prop("position", beDetectedGmObj.transform.position);
			parms.Ease(Holoville.HOTween.EaseType.EaseOutCirc);	
			parms.Loops(1, Holoville.HOTween.LoopType.Yoyo);
			parms.Delay(0);
			parms.OnComplete(new TweenDelegate.TweenCallbackWParms(CoverTargetOver), beDetectedGmObj);
			Holoville.HOTween.HOTween.To(collider.transform, 0.5f, parms);
			
			collider.GetComponent<Common_DragingEnable>().RecoverSortingOrder();
			Destroy(collider.GetComponent<tk2dUIDragItem>());
			Destroy(collider.GetComponent<tk2dUIItem>());
		}
	}

	public void CoverTargetOver(Holoville.HOTween.TweenEvent e)
	{		
		GameObject CoveredObj = ((object[])e.parms)[0] as GameObject;		
		GameObject effectObj = (GameObject)GameObject.Instantiate(StartEffect, CoveredObj.transform.position, CoveredObj.transform.rotation);
		// The target is destroyed only after the tween finishes, so the piece visibly reaches it
		// first; OnEnd fires after this call.
		Destroy(CoveredObj);

		if(OnEnd != null)
		{
			OnEnd(this.gameObject);
		}
	}
}
