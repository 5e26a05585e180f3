/*
 * Destroys this roof object once its full width has passed left of the "Anchor (UpperLeft)"
 * object, first raising OnEnd with itself for any listeners.
 */
using UnityEngine;

public class BD_C2_HouseTop : MonoBehaviour {

    public int tagID;
    public delegate void EventHandler(GameObject e);
    public event EventHandler OnEnd;

    public float offset = 1;
    public float spriteWidth;


    private GameObject refBottomPoint;

	// Use this for initialization
	void Start () {
        refBottomPoint = GameObject.Find("Anchor (UpperLeft)");
        SpriteRenderer sp = GetComponent<SpriteRenderer>();
        spriteWidth = sp.sprite.bounds.extents.x;
    }
	
	// Update is called once per frame
	void Update () {
        MyObjectMiss();
    }

    void MyObjectMiss() {
        if ( transform.position.x + offset + (spriteWidth * 2) < refBottomPoint.transform.position.x ) {
            // OnEnd runs before Destroy, which Unity defers to the end of the frame, so handlers
            // still receive the live object.
            if (OnEnd != null) {
                OnEnd(this.gameObject);
            }
            Destroy(this.gameObject);
        }
    }


}
