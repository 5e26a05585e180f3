using UnityEngine;

public class D5_truck2Control : MonoBehaviour {

	public GameObject Hill;//土堆
	public GameObject truck1;//挖土車
	public TPSceneD5_Car truckContrl;


	private Animator truck_animator;
	// Use this for initialization
	void Start () {
		//設定可取得元件
		truck_animator = GetComponent<Animator>();
	}

	//要倒沙了
	private void ShowSandAction(){
		// Animation event: fills the hill at the moment sand is dropped.
		Debug.Log("ShowSandAction");
		//填土堆
		Hill.GetComponent<TPSceneD5_Hill> ().Fill ();
	}
	//結束倒沙
	private void EndAction(){
		//重置並關閉
		this.gameObject.SetActive(false);

		//車子停止音效
		truckContrl.StopEffectSound ();

		truck1.SetActive (true);

		//重做一次
		Hill.GetComponent<TPSceneD5_Hill> ().fillTimes ++;
	}
}
