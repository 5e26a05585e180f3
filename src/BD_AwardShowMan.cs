/*
 * Shows man1 when busId is 1 or man2 when busId is 3, and waves that man's hands. Any other busId
 * leaves both untouched.
 */
using UnityEngine;
using System.Collections;

public class BD_AwardShowMan : MonoBehaviour {

	public GameObject man1;
	public GameObject man2;
	public GameObject[] man1_hands;
	public GameObject[] man2_hands;

	void Start()
	{
		if (BD_GlobalVariable.busId == 1) {
			man1.SetActive (true);
			man2.SetActive (false);
			StartCoroutine (Man1_HandsAnim(man1_hands));
		} else if (BD_GlobalVariable.busId == 3) {
			man1.SetActive (false);
			man2.SetActive (true);
			StartCoroutine (Man1_HandsAnim(man2_hands));
		}
	}

	/// <summary>
	/// Swaps hands[0] and hands[1] every half second for 50 rounds, about 50 seconds, then leaves
	/// hands[0] shown. The array needs at least two entries.
	/// </summary>
	IEnumerator Man1_HandsAnim(GameObject[] hands)
	{
		for(int i = 0 ; i < 50;i++)
		{
			hands[0].SetActive(true);
			hands[1].SetActive(false);
			yield return new WaitForSeconds(0.5f);
			hands[1].SetActive(true);
			hands[0].SetActive(false);
			yield return new WaitForSeconds(0.5f);
		}
		hands[0].SetActive(true);
		hands[1].SetActive(false);
	}
}
