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
	
	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log("碰撞到的物体的名字是：" + other.gameObject.name);
	}
}
