/*
 * Shows and hides the water stream along with its sound, asks the scene for stars, and on
 * completion resets the water button and hides the jet.
 */
using UnityEngine;

public class BD_B2_WaterJetControl : MonoBehaviour {

	public GameObject waterObject;
	private BD_B2_SceneControl gameControl;

	// Use this for initialization
	void Start () {
		gameControl = FindObjectOfType<BD_B2_SceneControl>();
	}
	
	// Update is called once per frame
	void Update () {
		// The stream's local rotation is reset every frame so it stays at zero relative to the
		// jet.
		waterObject.transform.localEulerAngles = new Vector3(0,0,0);
	}
	
	void ShowStars(){
		gameControl.ShowStar();
	}
	
	public void OnWaterCleanComplete(){
		FindObjectOfType<BD_B2_TeleControl>().SetWaterButtonNormal();
		this.gameObject.SetActive(false);
	}
	
	void ShowWater(){
		waterObject.SetActive(true);
		GetComponent<AudioSource>().Play();
	}
	
	void NotShowWater(){
		waterObject.SetActive(false);
		GetComponent<AudioSource>().Stop();
	}
}
