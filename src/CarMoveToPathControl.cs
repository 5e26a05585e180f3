/*
 * Drives a sprite car along a chain of path points. Each GoToPathPoint call tweens the car to the
 * current point and sets its facing and animation from that point's direction. When a leg
 * finishes, iTween's completion callback moves the index on and starts the next leg. After the
 * last point, the game controller is told the game has ended.
 */
using UnityEngine;

public class CarMoveToPathControl : MonoBehaviour
{
	public GameObject[] refPathPoints;
	private int currentPathId;
	public GameObject gameContrl;
	public string carName = string.Empty;
	private tk2dSpriteAnimator carAnim;
	// Use this for initialization
	void Start ()
	{
		carAnim = gameObject.GetComponent<tk2dSpriteAnimator> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void GoToPathPoint ()
	{
		PathPointProperty pathPointProperty = refPathPoints [currentPathId].GetComponent<PathPointProperty> ();
		string direction = pathPointProperty.direction.ToString ();
		float timeCost = pathPointProperty.timeCost;

		ChangeCarBody (direction);

		iTween.MoveTo (gameObject, iTween.Hash (
			"position", refPathPoints [currentPathId].transform.position, 
			"time", timeCost, 
			"loop", "none", 
			"easeType", "linear", 
			"OnComplete", "MovePathComplete", "onCompleteTarget", gameObject));
	}
	
	/// <summary>
	/// iTween calls this by name when a leg ends. With three points, legs 0, 1 and 2 run in turn,
	/// then the index reaches 3 and SayEndGame is called.
	/// </summary>
	void MovePathComplete ()
	{
		currentPathId++;
		if (currentPathId < refPathPoints.Length) {
			GoToPathPoint ();
		} else {
			gameContrl.GetComponent<GameSceneTP_A1> ().SayEndGame ();
		}
	}

	/// <summary>
	/// Right reuses the Left clip mirrored on x, except in level 203, which has its own Right clip.
	/// Down reuses the Up clip flipped on y.
	/// </summary>
	private void ChangeCarBody (string direction)
	{
		if (direction == "Left") {
			Debug.Log (carName + "-Left");
			gameObject.transform.localScale = new Vector3 (1, 1, 1);
			carAnim.Play (carName + "-Left");
		} else if (direction == "Right") {
			
			if (GlobalVariable.level == 203) {
				gameObject.transform.localScale = new Vector3 (1, 1, 1);
				carAnim.Play (carName + "-Right");
			} else {
				gameObject.transform.localScale = new Vector3 (-1, 1, 1);
				carAnim.Play (carName + "-Left");
			}

		} else if (direction == "Up") {
			Debug.Log (carName + "-Up");
			gameObject.transform.localScale = new Vector3 (1, 1, 1);
			carAnim.Play (carName + "-Up");
		} else if (direction == "Down") {
			gameObject.transform.localScale = new Vector3 (1, -1, 1);
			carAnim.Play (carName + "-Up");
		}
	}
}
