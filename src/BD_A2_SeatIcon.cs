/*
 * Lets a seat icon ask the A2 scene controller to drop off the customer on its seat, passing
 * seatIconId and customerNameInSeat, but only while the car is stopped and the mode is TakeOff or
 * Both.
 */
using UnityEngine;

public class BD_A2_SeatIcon : MonoBehaviour {

	private BD_A2_SceneControl gameControl;
	public int seatIconId = 1;
	public string customerNameInSeat = string.Empty;

	public bool canClick = true;



	void Start()
	{
		gameControl = GameObject.FindObjectOfType<BD_A2_SceneControl>();
	}

	#region Click

	void ClickIcon()
	{
		if (gameControl.carState == BD_A2_SceneControl.CarState.Stop)
			if(gameControl.busCustomerMode == BD_A2_SceneControl.BusCustomerMode.TakeOff || gameControl.busCustomerMode == BD_A2_SceneControl.BusCustomerMode.Both)
			{
				canClick = false;		
				gameControl.CustomerTakeOffBus(seatIconId, customerNameInSeat);
			}
	}
	#endregion

}
