using UnityEngine;

// A wheel that spins on its z axis, one turn every rotateRate seconds, while its vehicle moves.
public class WheelControl : MonoBehaviour
{
	public int tagId;
	public float rotateRate = 1f;

	private int direction = 0;

	// Rolling leftwards turns a wheel anticlockwise (positive z); rightwards, clockwise.
	public void WheelLeftRotate()
	{
		direction = 1;
	}

	public void WheelRightRotate()
	{
		direction = -1;
	}

	public void WheelStopRotate()
	{
		direction = 0;
	}

	void Update()
	{
		if (direction != 0 && rotateRate > 0) {
			transform.Rotate(0, 0, direction * 360f * Time.deltaTime / rotateRate);
		}
	}
}
