using UnityEngine;
using Holoville.HOTween;

// Lets the child drag this object onto targetObject. Dropped over it, the object settles on it and
// OnEnd is raised; dropped anywhere else, it slides back to where it was picked up.
public class SelectObjectControl : MonoBehaviour
{
	public GameObject targetObject;

	public delegate void EventHandler(GameObject e);
	public event EventHandler OnEnd;

	private bool hasPlaced = false;
	private bool isDragging = false;
	private bool isMovingBack = false;
	private Vector3 startPosition;
	private Vector3 dragOffset;

	void OnMouseDown()
	{
		if (hasPlaced || isMovingBack) {
			return;
		}
		isDragging = true;
		startPosition = transform.position;
		dragOffset = transform.position - PointerPosition();
		PickUp();
	}

	void OnMouseDrag()
	{
		if (!isDragging) {
			return;
		}
		Vector3 p = PointerPosition() + dragOffset;
		transform.position = new Vector3(p.x, p.y, transform.position.z);
	}

	void OnMouseUp()
	{
		if (!isDragging) {
			return;
		}
		isDragging = false;
		if (IsOverTarget()) {
			hasPlaced = true;
			transform.position = new Vector3(targetObject.transform.position.x, targetObject.transform.position.y, transform.position.z);
			Placed();
			if (OnEnd != null) {
				OnEnd(gameObject);
			}
		} else {
			isMovingBack = true;
			HOTween.To(transform, 0.3f, new TweenParms().Prop("position", startPosition).Ease(EaseType.Linear).OnComplete(MoveBackEnd));
		}
	}

	protected virtual void PickUp()
	{
	}

	protected virtual void Placed()
	{
	}

	void MoveBackEnd()
	{
		isMovingBack = false;
	}

	Vector3 PointerPosition()
	{
		return Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	// The object's centre inside the target's collider, or within a unit of a target that has none.
	bool IsOverTarget()
	{
		if (!targetObject || !targetObject.activeInHierarchy) {
			return false;
		}
		Collider c3 = targetObject.GetComponent<Collider>();
		if (c3) {
			return c3.bounds.Contains(transform.position);
		}
		Collider2D c2 = targetObject.GetComponent<Collider2D>();
		if (c2) {
			return c2.bounds.Contains(transform.position);
		}
		Vector3 d = targetObject.transform.position - transform.position;
		return d.x * d.x + d.y * d.y <= 1f;
	}
}
