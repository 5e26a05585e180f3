using UnityEngine;

/// <summary>
/// Logs what enters its trigger, for testing.
/// </summary>
public class TestCollider : MonoBehaviour {
	public GameObject gameControl;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Unity calls only methods with its exact names, so this one only runs if something calls it
	/// directly.
	/// </summary>
	void OnTiggerEnter2D(Collider other) {
		Debug.Log("碰撞到的物体的名字是：" + other.gameObject.name);
	}
}
