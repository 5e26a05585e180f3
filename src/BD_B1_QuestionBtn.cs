/*
 * An answer button for the B1 controller. InitData gives it a sprite, a fitted collider, a base
 * scale and a fade-in. Pressing shrinks it to 90% of that scale, releasing restores it, and a
 * click passes questionId and this object to CheckAnswerClick.
 */
using UnityEngine;
using System.Collections.Generic;

public class BD_B1_QuestionBtn : MonoBehaviour {

	public int questionId;

	BD_B1_SceneControl gameContrl;
	float needScale = 1f;
	void Start () {
		gameContrl = FindObjectOfType<BD_B1_SceneControl>();
	}

	void OnDown()
	{
		transform.localScale = new Vector3 (needScale*0.9f, needScale*0.9f, needScale*0.9f);
	}
	void OnUp()
	{
		transform.localScale = new Vector3 (needScale, needScale, needScale);
	}

	void Click()
	{
		gameContrl.CheckAnswerClick (questionId, gameObject);

	}

	public void InitData(float initScale, List<Sprite> spriteGroup, string sprite_name)
	{
		GameUtility.ChangeSpriteImage(gameObject,spriteGroup,sprite_name);
		BoxColliderFitSize();
		// Assigning a Vector2 sets the z scale to 0; OnDown and OnUp later set z to the stored
		// scale.
		transform.localScale = new Vector2 (initScale, initScale);
		ImageFadeIn ();
		needScale = initScale;
	}
	void BoxColliderFitSize()
	{
		SpriteRenderer sp = GetComponent<SpriteRenderer> ();
		float width = sp.sprite.bounds.size.x;
		Debug.Log ("widthHalf:" + width.ToString ());
		float height = sp.sprite.bounds.size.y;
		GetComponent<BoxCollider> ().size = new Vector3 (width, height, 0.2f);
	}
	void ImageFadeIn()
	{
		FadeChangeControlForSprite fade = GetComponent<FadeChangeControlForSprite> ();
		if (fade) {
			fade.FadeIn ();
		}
	}
}
