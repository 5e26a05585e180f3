/*
 * Hides both overlays at wake, then on TurnDry fades the wet overlay in and, two seconds later,
 * fades it out while the dry overlay fades in.
 */
using UnityEngine;

public class TPSceneD7_Pillar : MonoBehaviour
{
	public GameObject Wetting;
	public GameObject Drying;

	public void Awake()
	{
		Wetting.SetActive(false);
		Drying.SetActive(false);
	}

	public void TurnDry()
	{
		Wetting.SetActive(true);
		Wetting.GetComponent<FadeChangeControl>().FadeIn();
		// Invoke finds the method by its name string, so renaming OnDrying would stop the swap.
		Invoke("OnDrying", 2f);
	}

	private void OnDrying()
	{
		Drying.SetActive(true);
		Wetting.GetComponent<FadeChangeControl>().FadeOut();
		Drying.GetComponent<FadeChangeControl>().FadeIn();
	}
	
}
