/*
 * Scrolls the camera to the right in physics steps while canMove is set.
 */
using UnityEngine;

public class BD_C2_CameraMove : MonoBehaviour {

	public bool canMove;
	public float m_speed=-1f;    // 角色移动速度
	void FixedUpdate () {
		if(canMove){
			// Mathf.Lerp clamps t to 0..1, so a negative speed such as the default -1 leaves x
			// unchanged. With a speed of 10 and a 0.02 step, t is 0.2, and x grows by 0.01 per
			// step.
			float newX = Mathf.Lerp(transform.position.x, transform.position.x + 0.05f, m_speed * Time.deltaTime);
			transform.position = new Vector3(newX,transform.position.y,transform.position.z);
		}
	}

}
