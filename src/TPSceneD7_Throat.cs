/*
 * Clicking reveals and animates the cement and starts dragging this object. LateUpdate keeps its
 * local y from going below -3.
 */
using UnityEngine;

public class TPSceneD7_Throat : MonoBehaviour
{
	public GameObject cement;
	public AudioClip CementDisplay;
	public void Awake()
	{
		cement.SetActive(false);
	}

	public void OnMouseDown()
	{
		cement.SetActive(true);
		cement.GetComponent<tk2dSpriteAnimator>().Play();
		cement.GetComponent<FadeChangeControl>().FadeIn();
		this.gameObject.GetComponent<Common_DragingEnable>().DragingStart();

		if(CementDisplay != null)
		{
			SoundManager.PlaySFX(CementDisplay);
		}
	}

	void LateUpdate()
	{
		Vector3 newPos = transform.localPosition;
		// LateUpdate runs after every Update, so this clamp applies to whatever moved the object
		// earlier in the frame.
		if(newPos.y < -3)
		{
			newPos.y = -3;
			transform.localPosition = newPos;
		}
	}
}
