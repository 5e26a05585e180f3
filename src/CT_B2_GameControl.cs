using UnityEngine;

// CT_B2 (level 806): the child drags each cement chute onto its mark so it pours one bridge
// foundation. step 3 is the first chute (first foundation), 4 the second; after the last chute the
// game ends and goes on to the next level.
public class CT_B2_GameControl : MonoBehaviour
{
	public int step = 3;
	public GameObject[] troats;
	public AudioClip gameStartSound;

	private AudioSource myAudioSource;

	void Start()
	{
		GlobalVariable.LevelInitSettingData();
		myAudioSource = GetComponent<AudioSource>();
		myAudioSource.spatialBlend = 0;
		// Only the current chute and its mark are out.
		for (int i = 1; i < troats.Length; i++) {
			troats[i].GetComponent<SelectObjectControl>().targetObject.SetActive(false);
			troats[i].SetActive(false);
		}
		Invoke("SoundFirst", 1);
	}

	void SoundFirst()
	{
		SoundManager.PlaySFX(myAudioSource, gameStartSound);
	}

	// Called by a chute once it has poured and gone.
	public void CheckTroatOneFinish()
	{
		step++;
		if (step - 3 < troats.Length) {
			Invoke("ShowNextTroat", 1);
		} else {
			FindObjectOfType<SayEncourageForEndGame>().Ready();
		}
	}

	void ShowNextTroat()
	{
		GameObject troat = troats[step - 3];
		troat.SetActive(true);
		troat.GetComponent<SelectObjectControl>().targetObject.SetActive(true);
	}
}
