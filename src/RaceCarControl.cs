/*
 * Drives the player's car in a lane game, where trigger contacts with objects decide the outcome
 * by the object's name. An obstacle bumps the car sideways and costs fuel, and a heart or star
 * gives fuel plus a particle effect. The fuel gauge is a row of objects in which the first
 * oilLevelIdx+1 are active, and SetOilLevel redraws it from that index after every change. Each
 * hit or reward also asks the game control to change object speed by -1 or +1 and plays a sound
 * through the guide sound control. Sideways bumps are short relative HOTween moves, and their
 * completion clamps the car between the two border transforms.
 */
using UnityEngine;
using Holoville.HOTween;

public class RaceCarControl : MonoBehaviour {

    /// <summary>
    /// Start turns on the first three entries and sets the index to 2, so the array needs at least
    /// three. The index may rise as far as Length-1.
    /// </summary>
    public GameObject[] oilLevels;
    public GameObject[] particlePrefbs;
    public Transform leftBorder;
    public Transform rightBorder;
    public GameSceneTP_C3 gameControl;
    public GuiderSoundControl guiderSoundContrl;

    private bool hasCollider;
    private bool isClicked;
    private bool hasReward;
    private int oilLevelIdx;
    private float carWidth = 10f;
    private tk2dSpriteAnimator anim;

    /// <summary>
    /// Duration in seconds of each sideways bump tween.
    /// </summary>
    public float colliderSpeed = 0.05f;

	// Use this for initialization
	void Start () {

        anim = gameObject.GetComponent<tk2dSpriteAnimator>();
        tk2dBaseSprite _spr = GetComponent<tk2dSprite>();
        float _width = _spr.GetBounds().extents.x * 2f;

        for(int i = 0; i < 3; i++) {
            oilLevels[i].SetActive(true);
        }
        // The gauge starts full at three entries, indices 0 to 2.
        oilLevelIdx = 2;
        hasReward = false;
	}
	
	// Update is called once per frame
	void Update () {
	  
	}

    public void Play()
    {
        anim.Play("RedCar");
    }

    void OnTriggerEnter(Collider other) 
    {
        string _name = other.name;
        float _dir = 3.5f;

        Vector2 _moveScale = new Vector2(1f,1f);

        // Left and centre obstacles push the car toward positive x (+3.5). Right-side obstacles in
        // the next branch push it toward negative x.
        if(_name == "blockCarL" || _name == "blockCarC" || _name == "blockBlockL" || _name == "blockBlockC") {
            
            _dir = 3.5f;
            CarMoveLeftRight(_dir);
            CarFadeInOut();

            // Loses one fuel step, floored at 0, so an empty gauge still shows its first entry.
            oilLevelIdx--;
            if(oilLevelIdx < 0) {
                oilLevelIdx = 0;
            }

            SetOilLevel();   
            // Asks the game to slow the moving objects by one step.
            gameControl.ObjectsSpeedControl(-1f);


            string _audioStr = string.Empty;
            // Car obstacles play a different sound from block obstacles.
            if(_name == "blockCarL" || _name == "blockCarC") {
                _audioStr = "carBlock";

            }
            else {
                _audioStr = "block";
            }

            guiderSoundContrl.PlayCommonSound(_audioStr);

        }
        else if(_name == "blockCarR" || _name == "blockBlockR") {

            // Mirror of the left case: the car is pushed toward negative x.
            _dir = -3.5f;
            CarMoveLeftRight(_dir);
            CarFadeInOut();

            oilLevelIdx--;
            if(oilLevelIdx < 0) {
                oilLevelIdx = 0;
            }
            
            SetOilLevel();   
            gameControl.ObjectsSpeedControl(-1f);


            string _audioStr = string.Empty;
            if(_name == "blockCarR") {
                _audioStr = "carBlock";
                
            }
            else {
                _audioStr = "block";
            }

            guiderSoundContrl.PlayCommonSound(_audioStr);

        }
        else if(_name == "blockHeart" ||_name == "blockStar" ) {
        
            // hasReward blocks further rewards until ResetHasReward runs 2 s later, so overlapping
            // triggers in that window count only one pickup.
            if(!hasReward) {

                hasReward = true;

                oilLevelIdx++;
                Debug.Log("oilLevelIdx:" + oilLevelIdx);
                // Capped at the last gauge entry. For example, with 3 entries an index of 3
                // becomes 2.
                if(oilLevelIdx >= oilLevels.Length) {
                    oilLevelIdx = oilLevels.Length - 1;
                }
                
                SetOilLevel(); 

                string _audioStr = string.Empty;

                if(_name == "blockHeart") {
                    AwartGiftAction(0);

                    // Integer Random.Range excludes its maximum, so values are 1 to 99. Values 1
                    // to 50 (50 of 99 outcomes) play the heart sound, and 51 to 99 play the other.
                    int _shakeIdx = Random.Range(1, 100);
                    if( _shakeIdx < 51 ) {
                        guiderSoundContrl.PlayCommonSound("heart");
                    }
                    else {
                        guiderSoundContrl.PlayCommonSound("hand2");  
                    }


                }
                
                if(_name == "blockStar") {
                    AwartGiftAction(1);

                    guiderSoundContrl.PlayCommonSound("getVictory");
                }

                // The touched object hides itself through its own SetNoVisable method rather than
                // being destroyed here.
                other.SendMessage("SetNoVisable");

                gameControl.ObjectsSpeedControl(1f);

                // Re-enables rewards after 2 s by calling ResetHasReward by name.
                Invoke("ResetHasReward", 2f);


            }

        }
        else if(_name == "RightBorder") {
            _dir = -3.5f;
        }
        else if(_name == "LeftBorder") {
            _dir = 3.5f;
        }

    }

    void ResetHasReward()
    {
        hasReward = false;
    }

    /// <summary>
    /// Clears every entry, then enables indices 0 through oilLevelIdx inclusive. For example, an
    /// index of 1 shows two entries.
    /// </summary>
    void SetOilLevel()
    {

        for(int i = 0; i <  oilLevels.Length; i++) {
            
            oilLevels[i].SetActive(false);
        }
        
        Debug.Log("SetOilLevel:" + oilLevelIdx);
        
        for(int i = 0; i <=  oilLevelIdx; i++) {
            
            oilLevels[i].SetActive(true);
            
        }

    }

    void CarMoveLeftRight(float dircetion)
    {
        
        TweenParms parms = new TweenParms();        
        // The third argument makes the target relative, so the car shifts on x by carWidth *
        // dircetion * 0.1. For example, 10 * 3.5 * 0.1 = 3.5 units.
        parms.Prop("position", new Vector3( carWidth * dircetion * 0.1f , 0f, 0f),true);              
        parms.Ease(EaseType.Linear);
        parms.Loops(1, LoopType.Yoyo);
        parms.Delay(0f);
        parms.OnComplete(MoveComplete);
        
        HOTween.To (transform, colliderSpeed, parms);
    }

    void CarFadeInOut()
    {

        // Restarts a tween registered elsewhere under this id. Rewinding first makes every hit
        // replay it from the beginning.
        HOTween.Rewind("RedFadeAction");
        HOTween.Play("RedFadeAction");

    }

    void MoveComplete()
    {
        Debug.Log("MoveComplete");

        // Keeps the car between the borders once the bump ends. For example, a +3.5 bump from x 2
        // with the right border at 4 ends at 4.
        float _x = Mathf.Clamp(transform.position.x, leftBorder.position.x, rightBorder.position.x);

        this.transform.position = new Vector3(_x, transform.position.y, transform.position.z);


    }

    void OnCollisionEnter(Collision collision) 
    {
        Debug.Log("OnCollisionEnter");
    }

    void OnDown(){
        isClicked = true;
        Debug.Log("OnClick");
    }
    
    void OnRelease() {
        isClicked = false;
    }
        
    public void PlayAnim()
    {
        anim.Play("RedCar");
    }

    void AwartGiftAction(int idx){
        // Gets an effect for the chosen prefab (0 for heart, 1 for star) and parents it to the car
        // 0.3 above its position, so it follows the car.
        GameObject effect = CFX_SpawnSystem.GetNextObject(particlePrefbs[idx], true);
        effect.transform.parent = gameObject.transform;
        effect.transform.position = new Vector3(transform.position.x, transform.position.y + 0.3f, transform.position.z);
        
    }
    
}
