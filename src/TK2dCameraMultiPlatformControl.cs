using UnityEngine;

public class TK2dCameraMultiPlatformControl : MonoBehaviour
{

	// Use this for initialization
    void Awake()
    {
    }
	/// <summary>
	/// Every method is empty, so the component has no effect.
	/// </summary>
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
