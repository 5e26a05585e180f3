/*
 * Has no behaviour of its own, since Start and Update are empty.
 */
using UnityEngine;

public class BD_B1_RepairBase : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

}
