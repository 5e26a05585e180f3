/*
 * A tappable bus passenger in scene A3. InitData sets its sprite and sizes its box collider to
 * that sprite's bounds, and a click reports customerId to the A3 controller.
 */
using UnityEngine;

public class BD_A3_Customer : MonoBehaviour {

	public int customerId;
	BD_A3_SceneControl gameControl;

	void Start()
	{
		gameControl = FindObjectOfType<BD_A3_SceneControl>();
	}

	void Click () {	
		gameControl.ClickCustomer(customerId);
	
	}

	public void InitData(Sprite sprite)
	{
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		sr.sprite = sprite;

		BoxColliderFitSize();
	}

	void BoxColliderFitSize()
	{
		SpriteRenderer sp = GetComponent<SpriteRenderer> ();
		float width = sp.sprite.bounds.size.x;
		Debug.Log ("widthHalf:" + width.ToString ());
		float height = sp.sprite.bounds.size.y;
		GetComponent<BoxCollider> ().size = new Vector3 (width, height, 0.2f);
	}
}
