using UnityEngine;

// The help arrow that points at what to tap.
public class FH_ArrowTip : MonoBehaviour
{
	// The arrow goes away once it has been followed.
	public void Miss()
	{
		gameObject.SetActive(false);
	}
}
