using UnityEngine;

public class ParticleControl : MonoBehaviour
{
	public GameObject particleObjPrefab;
	public Transform refPoint;

	private GameObject particleObj;

	// Use this for initialization
	void Start ()
	{
		CreateParticle ();
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void CreateParticle() {
		// The particle is instantiated unparented at this object's position, so it is not
		// destroyed with this object.
		particleObj = (GameObject)Instantiate(particleObjPrefab, this.transform.position, this.transform.rotation);

	}
}
