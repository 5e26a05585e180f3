/*
 * Plays a particle burst and sound when the object starts. When SetAwardStar is called, it then
 * reveals up to three stars one by one, each with a sound, after short pauses.
 */
using UnityEngine;
using System.Collections;

public class AwardObjectControl : MonoBehaviour
{
	public GameObject particleObjPrefab;
	private GameObject particleObj;
	public GameObject[] starObjects;
	public GuiderSoundControl guiderSoundControl;
	public int awardStarCount;
	// Use this for initialization
	void Start ()
	{
		CreateParticle ();
	}

	public void CreateParticle()
	{
		particleObj = Instantiate (particleObjPrefab, transform.position, transform.rotation) as GameObject;

		guiderSoundControl.PlayCommonSound ("awardStar");


	}

	public void SetAwardStar ()
	{
		StartCoroutine ("ShowAwardStarAction");
	}

	/// <summary>
	/// For example, awardStarCount 2 shows star 0 at 0.2 s and star 1 at 0.5 s. The third star
	/// needs exactly 3, and the first star appears for any count, even 0.
	/// </summary>
	IEnumerator ShowAwardStarAction ()
	{
		yield return new WaitForSeconds (0.2f);
		starObjects [0].SetActive (true);
		guiderSoundControl.PlayCommonSound ("finishStar1");
		yield return new WaitForSeconds (0.3f);
		if (awardStarCount >= 2) {
			starObjects [1].SetActive (true);
			guiderSoundControl.PlayCommonSound ("finishStar1");
			yield return new WaitForSeconds (0.3f);
		}
		if (awardStarCount == 3) {
			starObjects [2].SetActive (true);
			guiderSoundControl.PlayCommonSound ("finishStar1");
		}
	}
}
