/*
 * Moves a car sprite sideways, turns its two or three wheels on request, plays a crash sound on
 * first contact with the object named "Bus", and destroys itself after passing left of the "Anchor
 * (UpperLeft)" object. Start caches the anchor, the sprite half-width and a random clip, and gives
 * every wheel the same tag. FixedUpdate moves the car while canMove is set, and LeftRun, RightRun
 * and Stop drive the wheels.
 */
using UnityEngine;

public class BD_C2_Car : MonoBehaviour {

    public bool canMove;
    public GameObject wheel1;
    public GameObject wheel2;
    public GameObject wheel3;
    public float spriteWidth;
    public Sprite policeSprite;

    private bool hasCollision;
    private GameObject refBottomPoint;
    private AudioSource myAudioSource;
    private AudioClip effectSound;

    public float direction = 1.0f; //移動方向
    public float m_speed = -1.0f;
    public float rotateTime = 1;
    public float offset = 1;
    // Use this for initialization
    void Start () {
        myAudioSource = GetComponent<AudioSource>();
        myAudioSource.spatialBlend = 0.0f;

        // Random.Range with ints excludes the max, so all wheels share one id from 100 to 99999.
        int tid = Random.Range(100, 100000);
        wheel1.GetComponent<WheelControl>().tagId = tid;
        wheel2.GetComponent<WheelControl>().tagId = tid;
        if (wheel3) {
            wheel3.GetComponent<WheelControl>().tagId = tid;
        }

        SpriteRenderer sp = GetComponent<SpriteRenderer>();
        spriteWidth = sp.sprite.bounds.extents.x;

        refBottomPoint = GameObject.Find("Anchor (UpperLeft)");


        // r runs from 1 to 99, so the first clip is picked for 49 of the 99 values.
        int r = Random.Range(1, 100);
        if (r > 50) {
            effectSound = Resources.Load("BD_Sounds/BD_C2_Car1") as AudioClip;
        } else {
            effectSound = Resources.Load("BD_Sounds/BD_C2_Car2") as AudioClip;
        }

        if(sp.sprite.name == "policecar01" && direction == -1 && policeSprite) {
            sp.sprite = policeSprite;
        }
    }
	
	// Update is called once per frame
	void Update () {
        MyObjectMiss();
    }

    void MyObjectMiss() {
        if (refBottomPoint) {
            // spriteWidth is the half-width, so doubling it gives the full unscaled width; with x
            // at -10, offset 1 and half-width 1.5 the sum is -6, and the car is destroyed once the
            // anchor lies right of -6.
            if (transform.position.x + offset + (spriteWidth * 2) < refBottomPoint.transform.position.x) {
                Destroy(this.gameObject);
            }
        }
    }


    public void LeftRun() {
        wheel1.GetComponent<WheelControl>().rotateRate = rotateTime;
        wheel2.GetComponent<WheelControl>().rotateRate = rotateTime;
        if (wheel3) {
            wheel3.GetComponent<WheelControl>().rotateRate = rotateTime;
        }

        wheel1.GetComponent<WheelControl>().WheelLeftRotate();
        wheel2.GetComponent<WheelControl>().WheelLeftRotate();
        if (wheel3) {
            wheel3.GetComponent<WheelControl>().WheelLeftRotate();
        }

    }

    public void RightRun() {
        wheel1.GetComponent<WheelControl>().rotateRate = rotateTime;
        wheel2.GetComponent<WheelControl>().rotateRate = rotateTime;
        if (wheel3) {
            wheel3.GetComponent<WheelControl>().rotateRate = rotateTime;
        }

        wheel1.GetComponent<WheelControl>().WheelRightRotate();
        wheel2.GetComponent<WheelControl>().WheelRightRotate();
        if (wheel3) {
            wheel3.GetComponent<WheelControl>().WheelRightRotate();
        }
    }

    public void Stop() {


        wheel1.GetComponent<WheelControl>().WheelStopRotate();
        wheel2.GetComponent<WheelControl>().WheelStopRotate();
        if (wheel3) {
            wheel3.GetComponent<WheelControl>().WheelStopRotate();
        }

    }

    void FixedUpdate() {
        if (canMove) {
            // Lerp clamps t to 0..1, so each step moves at most 0.05 units; with m_speed 10 and a
            // 0.02 s step, t is 0.2 and the car moves 0.01. A negative m_speed, as by default,
            // clamps t to 0 and leaves the car still.
            float pos = Mathf.Lerp(transform.position.x, transform.position.x + (direction * 0.05f), m_speed * Time.deltaTime);
            transform.position = new Vector3(pos, transform.position.y, transform.position.z);
        }
    }

    void OnCollisionEnter2D(Collision2D coll) {
        // hasCollision is never reset, so the sound plays only on the first bus contact.
        if (coll.gameObject.name == "Bus" && !hasCollision) {
            Debug.Log("car-bus Collision");
            hasCollision = true;
            SoundManager.PlaySFX(myAudioSource, effectSound, false, 0f, 0.2f, float.MaxValue, null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
        }
    }
}
