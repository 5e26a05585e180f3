// Stand-in for 2D Toolkit's UI items: a pressed item sends its down/up/click/release messages to its target; a drag item follows the pointer while held.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour, IPointerTarget {
	public GameObject sendMessageTarget;
	public string SendMessageOnDownMethodName = "";
	public string SendMessageOnUpMethodName = "";
	public string SendMessageOnClickMethodName = "";
	public string SendMessageOnReleaseMethodName = "";

	bool pressed;

	void Send(string method) {
		if (sendMessageTarget != null && !string.IsNullOrEmpty(method))
			sendMessageTarget.SendMessage(method, this, SendMessageOptions.DontRequireReceiver);
	}

	public void OnPointerDown() {
		pressed = true;
		Send(SendMessageOnDownMethodName);
	}

	public void OnPointerDrag(Vector3 world) {}

	public void OnPointerUp(bool over) {
		if (!pressed)
			return;
		pressed = false;
		Send(SendMessageOnUpMethodName);
		if (over)
			Send(SendMessageOnClickMethodName);
		Send(SendMessageOnReleaseMethodName);
	}
}

public class tk2dUIDragItem : MonoBehaviour, IPointerTarget {
	public void OnPointerDown() {}

	public void OnPointerDrag(Vector3 world) {
		transform.position = new Vector3(world.x, world.y, transform.position.z);
	}

	public void OnPointerUp(bool over) {}
}
