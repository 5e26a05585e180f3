/*
 * Turns on one of two bubble looks at random: values 61 to 99 (39 in 100) pick bubbles[0], and the
 * rest pick bubbles[1].
 */
using UnityEngine;

public class BD_B2_Bubble : MonoBehaviour {

	public GameObject[] bubbles;

	void Start () {
		int randomValue = Random.Range(0,100);

		if(randomValue > 60){
			bubbles[0].SetActive(true);
		}else{
			bubbles[1].SetActive(true);
		}
	}

}
