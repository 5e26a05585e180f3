using UnityEngine;

public class PathPointProperty :  MonoBehaviour
{
	public enum Direction {
		Left,
		Right,
		Up,
		Down
	}

	/// <summary>
	/// Per-point data read by whatever walks the path; timeCost defaults to 2 seconds.
	/// </summary>
	public Direction direction;
	public float timeCost = 2f;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
