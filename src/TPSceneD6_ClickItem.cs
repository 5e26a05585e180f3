/*
 * Handles click and hover for one material item. A click passes this item to the Board sibling's
 * CheckTarget and plays a click sound, and hover enlarges the sprite and raises its sorting order
 * by 5.
 */
using UnityEngine;

public class TPSceneD6_ClickItem : MonoBehaviour 
{
	public GameObject thumbnailName;
	public GameObject CheckerObject;
	public AudioClip SoundClick;

	public void OnItemClick ()
	{
		// Board must be a sibling under the same parent, or this lookup throws.
		GameObject BoardPanel = transform.parent.FindChild("Board").gameObject;
		BoardPanel.GetComponent<TPSceneD6_Board>().CheckTarget(gameObject);

		if (SoundClick != null) {
			SoundManager.PlaySFX(SoundClick, false, 0);
		}
	}

	public void ZoomOnOver ()
	{
		tk2dSprite TempSprite = gameObject.GetComponent<tk2dSprite>();
		if (TempSprite != null) {
			TempSprite.SortingOrder = TempSprite.SortingOrder + 5;
		}

		this.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
	}
}
