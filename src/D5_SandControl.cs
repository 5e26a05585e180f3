using UnityEngine;

public class D5_SandControl :MonoBehaviour {

	public TPSceneD5_Car truckControl;

	private Animator sand_animator;

	// Use this for initialization
	void Start () {
		//設定可取得元件
		sand_animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//蓋住挖土車
	private void ShowFront(){
		// Order 12 draws the sand over the digger.
		this.GetComponent<MeshRenderer>().sortingOrder = 12;
	}

	// Animator 控制
	private void a0(){
		Debug.Log("a0");
	}
	private void a1(){
		Debug.Log("a1");
		StopAnim();
	}
	private void a2(){
		Debug.Log("a2");
		StopAnim();
	}
	private void a3(){
		Debug.Log("a3");
		StopAnim();
	}
	private void a4(){
		Debug.Log("a4");
		StopAnim();
	}
	private void a5(){
		Debug.Log("a5");
		StopAnim();
	}
	private void StopAnim(){//停止動畫
		// Disabling the Animator holds the current frame instead of resetting it.
		sand_animator.enabled = false;
		//車子停止音效
		truckControl.StopEffectSound();
	}
}
