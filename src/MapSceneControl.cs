/*
 * Pulses one truck at a time on the map: starting one second in, each TruckShake call scales the
 * next truck and schedules itself again five seconds later.
 */
using UnityEngine;
using Holoville.HOTween;

public class MapSceneControl : MonoBehaviour
{
	public GameObject[] trucks;
	private int truckId = -1;

	// Use this for initialization
	void Start ()
	{
		Invoke ("TruckShake", 1f);

		GameManager.Instance ().SaveHasGoneToMapFlag ();
	}

	void GoToHome() {
		GameUtility.GoToSceneName("Home");
	}

	void TruckShake() {
		truckId++;
		// Wraps from the last index back to 0.
		if (truckId >= trucks.Length) {
			truckId = 0;
		}

		MapButtonControl truck = trucks [truckId].GetComponent <MapButtonControl>();
		if (truck) {
			truck.ScaleInOut();
		}

		Invoke ("TruckShake", 5f);
	}

	void ShowMoreApps() {
		// load itunes url
		Application.OpenURL("itms-apps://itunes.com/apps/galrolix");
	}

}
