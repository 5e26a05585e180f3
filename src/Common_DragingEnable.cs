/*
 * Runs a drag-and-drop item. DragingStart enlarges the item to DraggingZoomScale, plays the
 * pick-up and spoken sounds, and raises its sprite sorting order. DragingFinish then decides
 * whether the drop landed on one of up to five configured targets. A drop counts only if the item
 * moved in x or y from StartPosition and a ray cast along +z from some target hits this object. A
 * hit scales the item to its reached size and sends HappenCollide to receivers up the hierarchy; a
 * miss tweens it back to its start position and scale. Separately, collision and trigger callbacks
 * raise enter and leave events for two named objects, and these are ignored while a cancel tween
 * runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Holoville.HOTween;

public class Common_DragingEnable : MonoBehaviour {

	/// <summary>
	/// Up to five drop targets. Awake copies them into Targets, so later changes to these fields
	/// don't reach the list; null slots stay in it and are skipped.
	/// </summary>
	public GameObject DragingToTarget01;
	public GameObject DragingToTarget02;
	public GameObject DragingToTarget03;
	public GameObject DragingToTarget04;
	public GameObject DragingToTarget05;

	public AudioClip SoundWhenPickingUp;
	public AudioClip SoundWhenDraggingOnTargetSuccessfully;
	public AudioClip SoundWhenDraggingOnTargetFailed;

	public GameObject CheckCollideTarget01;
	public GameObject CheckCollideTarget02;

	public AudioClip speakSound;

	private bool IsDraging = false;
	private AudioSource ac_speak = null;

	/// <summary>
	/// The target the last successful drop landed on. It is reset to null at every DragingStart and
	/// read through GetOverTarget.
	/// </summary>
	private GameObject overTarget = null;

	/// <summary>
	/// An all-zero value means unset. DragingStart then records the current position, so an item at
	/// the exact origin is recaptured on every pickup.
	/// </summary>
	public Vector3 StartPosition = new Vector3(0, 0, 0);
	private Vector3 StartLocalScale = new Vector3(0, 0, 0);
	/// <summary>
	/// When both x and y are zero, SuccessDragging returns to StartLocalScale instead of using
	/// this.
	/// </summary>
	public Vector3 ReachedZoomScale = new Vector3(0, 0, 0);
	public Vector3 DraggingZoomScale = new Vector3(1, 1, 1);
	private Vector3 ClosePosition = new Vector3(0, 0, 0);
	private List<GameObject> Targets = new List<GameObject>();

	/// <summary>
	/// ea is always this object and eb the matched CheckCollideTarget.
	/// </summary>
	public delegate void EventHandler (GameObject ea, GameObject eb);
	public event EventHandler OnCollideTarget01;
	public event EventHandler OnCollideTarget02;
	public event EventHandler OnCollideLeaveHandler01;
	public event EventHandler OnCollideLeaveHandler02;

	public GameObject GetOverTarget() {
		return overTarget;
	}

	public void Awake() {
		Targets.Add (DragingToTarget01);
		Targets.Add (DragingToTarget02);
		Targets.Add (DragingToTarget03);
		Targets.Add (DragingToTarget04);
		Targets.Add (DragingToTarget05);
	}

	public void DragingStart() {

		StartLocalScale = this.transform.localScale;
		overTarget = null;

		// If every target slot is null, the item only takes the drag scale; there is no sound,
		// sorting change or drag state, and DragingFinish later restores StartLocalScale.
		bool IsNoneInTargets = true;
		foreach (GameObject TargetObj in Targets) {
			if (TargetObj != null) {
				IsNoneInTargets= false;
				break;
			}
		}

		this.transform.localScale = DraggingZoomScale;
		if (IsNoneInTargets) {
			return;
		}

		SpeakSound ();

		// The IsDraging guard keeps a repeated start without a finish from replaying the pick-up
		// sound or re-capturing StartPosition.
		if (!IsDraging) {
			IsDraging = true;
			if (SoundWhenPickingUp != null){
				SoundManager.PlaySFX (SoundWhenPickingUp);
			}
			if(StartPosition.x == 0 && StartPosition.y == 0 && StartPosition.z == 0) {
				StartPosition = this.transform.position;
			}
			RiseUpSortingOrder();
		}
	}

	/// <summary>
	/// Starts speakSound only when speaker actions are allowed and the clip from the previous call
	/// is no longer playing, so rapid pickups do not overlap the voice.
	/// </summary>
	private void SpeakSound() {
		if (speakSound && GlobalVariable.CanSpeakerAction ()) {
			if (ac_speak == null || ac_speak && !ac_speak.isPlaying) {
				ac_speak = SoundManager.PlaySFX (speakSound);
			}
		}
	}

	/// <summary>
	/// True from CancelDragging until the return tween completes. While set, the drag item stays
	/// disabled and collision and trigger events are ignored.
	/// </summary>
	private bool IsCancelingDragging = false;
	
	public void CancelDragging() {
		if (SoundWhenDraggingOnTargetFailed != null) {
			SoundManager.PlaySFX (SoundWhenDraggingOnTargetFailed);
		}
		IsCancelingDragging = true;
		// Disabling the drag item stops the user grabbing the object while it tweens home;
		// RecoverSortingOrder re-enables it.
		this.gameObject.GetComponent<tk2dUIDragItem> ().enabled = false;
		TweenParms NormalTween = new TweenParms();
		NormalTween.Prop("position", StartPosition);
		NormalTween.Prop("localScale", StartLocalScale);
		NormalTween.Ease(EaseType.Linear);
		NormalTween.Loops(1, LoopType.Yoyo);
		NormalTween.Delay(0);
		// When the tween completes, RecoverSortingOrder clears the cancel state and undoes the +5
		// sorting raise.
		NormalTween.OnComplete(RecoverSortingOrder);
		HOTween.To (this.transform, 0.5f, NormalTween);
	}
	
	public void SuccessDragging() {
		if (SoundWhenDraggingOnTargetSuccessfully != null) {
			SoundManager.PlaySFX (SoundWhenDraggingOnTargetSuccessfully, false, 0f, 1f, 1f);
		}

		// With ReachedZoomScale (0,0,0) the item tweens back to StartLocalScale; with (1.2,1.2,1)
		// it tweens to that size. Only x and y are compared.
		Vector3 ShowZoomScale = new Vector3(0, 0, 0);
		if(ShowZoomScale.x == ReachedZoomScale.x && ShowZoomScale.y == ReachedZoomScale.y) {
			ShowZoomScale = StartLocalScale;
		} else {
			ShowZoomScale = ReachedZoomScale;
		}

		TweenParms NormalTween = new TweenParms ();
		NormalTween.Prop ("localScale", ShowZoomScale);
		NormalTween.Ease (EaseType.Linear);
		NormalTween.Loops (1, LoopType.Yoyo);
		NormalTween.Delay (0);
		// Only scale is tweened here. The item stays where it was dropped and keeps its raised
		// sorting order.
		HOTween.To (this.transform, 0.5f, NormalTween);
	}

	public void DragingFinish() {

		bool IsNoneInTargets = true;
		foreach (GameObject TargetObj in Targets) {
			if (TargetObj != null) {
				IsNoneInTargets= false;
				break;
			}
		}
		
		if (IsNoneInTargets) {
			this.transform.localScale = StartLocalScale;
			return;
		}

		if (IsDraging) {
			IsDraging = false;
			
			ClosePosition = this.transform.position;
			// Only x and y are compared, so a release at the exact start spot, such as a tap,
			// cancels without any raycast.
			if( ((StartPosition.x != ClosePosition.x) ||
			    (StartPosition.y != ClosePosition.y))) {

				GameObject TargetObj = CheckCollider(Targets);
				if(TargetObj != null) {
					overTarget = TargetObj;
					SuccessDragging();

					// RequireReceiver makes Unity log an error if no component on this object or
					// its parents has a HappenCollide method.
					SendMessageUpwards("HappenCollide", this.gameObject, SendMessageOptions.RequireReceiver);
				} else {
					CancelDragging();
				}
			} else {
				CancelDragging();
			}
		}
	}

	/// <summary>
	/// Returns the first target, in list order, whose ray hits this object, or null. Each ray
	/// starts 100 units toward -z from the target's position and runs along +z, and hits are
	/// matched by name. The object temporarily takes a fresh GUID name so another object sharing
	/// its usual name cannot match; the name is restored before returning.
	/// </summary>
	private GameObject CheckCollider(List<GameObject> checkTargets) {
		string thisGameObjectName = this.gameObject.name;
		this.gameObject.name = System.Guid.NewGuid().ToString();
		GameObject result = null;

		foreach (GameObject TargetObj in checkTargets) {
			if(TargetObj == null){
				continue;
			}
			Vector3 source = TargetObj.transform.position;
			source.z -= 100;
			// RaycastAll only sees 3D colliders, so this object needs one for a drop to register.
			RaycastHit[] hits = Physics.RaycastAll(source, Vector3.forward);
			foreach(RaycastHit hit in hits) {
				Transform objectHit = hit.transform;
				if (objectHit != null &&
				    objectHit.name == this.gameObject.name) {
					result = TargetObj;
					break;
				}
			}
			if(result != null) {
				break;
			}
		}
		this.gameObject.name = thisGameObjectName;
		return result;
	}

	private bool IsRisingUp = false;
	/// <summary>
	/// Adds 5 to the sorting order of every child tk2dSprite, or of this object's own sprite when
	/// it has no children. IsRisingUp makes this happen once until RecoverSortingOrder subtracts
	/// the same 5. If there are children but none has a sprite, nothing changes and the flag stays
	/// false.
	/// </summary>
	public void RiseUpSortingOrder() {
		if (IsRisingUp == false) {
			if (this.transform.childCount > 0) {
				for (int i = 0; i < this.transform.childCount; ++i) {
					tk2dSprite childSprite = this.transform.GetChild (i).gameObject.GetComponent<tk2dSprite> ();
					if (childSprite != null) {
						childSprite.SortingOrder += 5;
						IsRisingUp = true;
					}
				}
			} else {
				tk2dSprite thisSprite = this.gameObject.GetComponent<tk2dSprite> ();
				if (thisSprite != null) {
						thisSprite.SortingOrder += 5;
						IsRisingUp = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Re-enables dragging after a cancel, then subtracts 5 from the same set of sprites that
	/// RiseUpSortingOrder raised.
	/// </summary>
	public void RecoverSortingOrder() {
		if (IsCancelingDragging) {
			IsCancelingDragging = false;
			this.gameObject.GetComponent<tk2dUIDragItem> ().enabled = true;
		}

		if (IsRisingUp == true) {
			if (this.transform.childCount > 0) {
				for (int i = 0; i < this.transform.childCount; ++i) {
					tk2dSprite childSprite = this.transform.GetChild (i).gameObject.GetComponent<tk2dSprite> ();
					if (childSprite != null) {
						childSprite.SortingOrder -= 5;
						IsRisingUp = false;
					}
				}
			} else {
				tk2dSprite thisSprite = this.gameObject.GetComponent<tk2dSprite> ();
				if (thisSprite != null) {
						thisSprite.SortingOrder -= 5;
						IsRisingUp = false;
				}
			}
		}
	}

	//3D b_collider 判斷
	public void OnCollisionEnter(Collision collision) {
		//for 3d b_collider
		if (IsCancelingDragging) {
			return;
		}
		// Matching is by name, so any object with that name counts. Both checks run, so an object
		// matching both names fires both events.
		if (CheckCollideTarget01 != null && collision.gameObject.name == CheckCollideTarget01.name) {
			if(OnCollideTarget01 != null) {
				OnCollideTarget01(this.gameObject, CheckCollideTarget01);
			}
		}
		if (CheckCollideTarget02 != null && collision.gameObject.name == CheckCollideTarget02.name) {
			if(OnCollideTarget02 != null) {
				OnCollideTarget02(this.gameObject, CheckCollideTarget02);
			}
		}
	}
	
	/// <summary>
	/// Mirrors OnCollisionEnter for leaving contact and raises the leave events instead.
	/// </summary>
	public void OnCollisionExit(Collision collision) {
		//for 3d b_collider
		if (IsCancelingDragging) {
			return;
		}
		if (CheckCollideTarget01 != null && collision.gameObject.name == CheckCollideTarget01.name) {
			if(OnCollideLeaveHandler01 != null) {
				OnCollideLeaveHandler01(this.gameObject, CheckCollideTarget01);
			}
		}
		if (CheckCollideTarget02 != null && collision.gameObject.name == CheckCollideTarget02.name) {
			if(OnCollideLeaveHandler02 != null) {
				OnCollideLeaveHandler02(this.gameObject, CheckCollideTarget02);
			}
		}
	}

	//3D tigger 判斷
	public void OnTriggerEnter(Collider collider) {
		if (IsCancelingDragging) {
			return;
		}
		if (CheckCollideTarget01 != null && collider.gameObject.name == CheckCollideTarget01.name) {
			if(OnCollideTarget01 != null) {
				OnCollideTarget01(this.gameObject, CheckCollideTarget01);
			}
		}
		if (CheckCollideTarget02 != null && collider.gameObject.name == CheckCollideTarget02.name) {
			if(OnCollideTarget02 != null) {
				OnCollideTarget02(this.gameObject, CheckCollideTarget02);
			}
		}
	}
	
	/// <summary>
	/// Trigger counterpart of OnCollisionExit, with the same name matching and the same cancel
	/// guard.
	/// </summary>
	public void OnTriggerExit(Collider collider) {
		if (IsCancelingDragging) {
			return;
		}
		if (CheckCollideTarget01 != null && collider.gameObject.name == CheckCollideTarget01.name) {
			if(OnCollideLeaveHandler01 != null) {
				OnCollideLeaveHandler01(this.gameObject, CheckCollideTarget01);
			}
		}
		if (CheckCollideTarget02 != null && collider.gameObject.name == CheckCollideTarget02.name) {
			if(OnCollideLeaveHandler02 != null) {
				OnCollideLeaveHandler02(this.gameObject, CheckCollideTarget02);
			}
		}
	}
}
