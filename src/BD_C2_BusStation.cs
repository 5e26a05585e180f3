/*
 * Holds three scene object references set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class BD_C2_BusStation : MonoBehaviour {

	public GameObject c1;
	public GameObject c2;
	public GameObject c3;

}
