/*
 * Drives a digging truck's display. StartDig raises its mesh to sorting order 15 and stops its
 * Animator, ShowHole asks the pit to show its hole, and EndDig reports the finished dig and adds
 * one to the pit's fillTime count.
 */
using UnityEngine;

public class D5_TruckControl : MonoBehaviour {

	public TPSceneD5_Car truck1Control;

	public GameObject Pit;

	private Animator truck_animator;

	// Use this for initialization
	void Start () {
		//設定可取得元件
		truck_animator = GetComponent<Animator>();
	}

	//要開始挖土了
	private void StartDig(){
		Debug.Log("StartDig");

		truck_animator.gameObject.GetComponent<MeshRenderer>().sortingOrder = 15;
		GetComponent<MeshRenderer>().sortingOrder = 15;//洞穴口 要蓋住讓他看起來有深度感
		truck_animator.enabled = false;
	}
	//結束挖土
	private void EndDig(){
		Debug.Log("EndDig");

		//OK音效
		truck1Control.DigEnd();

		//填孔
		Pit.GetComponent<TPSceneD5_Pit> ().fillTime ++;
	}

	//顯示土坑
	private void ShowHole(){
		Debug.Log("ShowHole");
		//顯示土坑
		Pit.GetComponent<TPSceneD5_Pit> ().Dig ();
	}
}
