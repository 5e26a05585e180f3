/*
 * Spins the bus wheels and plays a sound on Run and Stop, and reacts to the two named lines the
 * bus collides with. The stop line halts the bus and the camera, removes the banner ad and loads
 * BD_C3. The terminal line halts them too, resets the shared C2 route values, sets busId to 3 and
 * marks C2 complete. Half a second later it shows the award and the praise that leads to BD_Map.
 */
using UnityEngine;

public class BD_C2_Bus : MonoBehaviour {
	
	public GameObject wheel1;
	public GameObject wheel2;
	public GameObject awardObject;
	public GameObject awardShowMan;
	public AudioClip stopSound;
	public AudioClip babaSound;
	private AudioSource myAudioSource;
	
	// Use this for initialization
	void Start () {
		myAudioSource = GetComponent<AudioSource>();
		myAudioSource.spatialBlend = 0f;
	}

	public void Run(){
		SoundManager.PlaySFX(myAudioSource,babaSound);
		wheel1.GetComponent<WheelControl>().WheelRightRotate();
		wheel2.GetComponent<WheelControl>().WheelRightRotate();
	}

	public void Stop(){
		SoundManager.PlaySFX(myAudioSource,stopSound);
		wheel1.GetComponent<WheelControl>().WheelStopRotate();
		wheel2.GetComponent<WheelControl>().WheelStopRotate();
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.name == "BusStopLine") {
			Debug.Log("BusStopLine");
			Stop();
			BD_C2_CameraMove cameraMove = FindObjectOfType<BD_C2_CameraMove>();
			// Camera scrolling is turned off so the view stops with the bus.
			cameraMove.canMove = false;
			AdsBannerControl_Android adControl = FindObjectOfType<AdsBannerControl_Android>();
			adControl.DestroyNormalAd();
			GameUtility.GoToSceneName("BD_C3", true);
		} else if (coll.gameObject.name == "BusTiminalLine") {
			Debug.Log("BusTiminalLine");
			Stop();
			BD_C2_CameraMove cameraMove = FindObjectOfType<BD_C2_CameraMove>();
			cameraMove.canMove = false;
			// The customer and round values are reset so the next C2 visit starts from the
			// beginning.
			BD_GlobalVariable.customerArrayIdForC2 = 1;
			BD_GlobalVariable.round_C2 = 0;
			BD_GlobalVariable.isHasGoneToC3 = false;
			BD_GlobalVariable.showBusTiminalForC3 = false;
			BD_GlobalVariable.busId = 3;
			BD_GlobalVariable.c2Complete = true;
			Invoke("GoToNextScene",0.5f);
		}
	}

	void GoToNextScene ()
	{
		awardObject.SetActive(true);
		awardShowMan.SetActive(true);
		FindObjectOfType<SayEncourageForEndGame>().ReadyToScene("BD_Map");
		Debug.Log("==== BD_GlobalVariable.busId:" + BD_GlobalVariable.busId.ToString() + " ======");
	}
}
