/*
 * Drives a truck along an ordered array of reference points with iTween moves, spinning its wheels
 * to match, and steps through states on clicks. MoveToFirstPoint brings it to point 1 and enables
 * clicking. A click while standing by sends it from point 2 onward, one leg per MoveComplete, and
 * after the last point the first truck is started. ShowStones fades the stones in and, 1.5 s
 * later, accepts a second click that drives the truck back down to point 0. It then flips, fades
 * the stones out and reports the job, returning to point 1 unless the game control says all jobs
 * are finished.
 */
using UnityEngine;

public class Truck2Control : MonoBehaviour {

    public Transform[] refPoints;
    public GameObject stones;
    public GameObject[] wheels;
    public GameSceneTP_D3 gameControl;
    public GuiderSoundControl guiderSoundContrl;
    
    private int idx;
    private bool canClick;
    private Vector3 orgiPos = new Vector3(1f,1f,1f);
    private float moveTime = 3f;

    private enum truckState{
        StandBy,
        BeginJob,
        StopToTarget,
        BackToHome
    };

    /// <summary>
    /// Together with canClick, this decides what a click does: start the outward run or start the
    /// return.
    /// </summary>
    private truckState state;


    // Use this for initialization
	void Start () {

        orgiPos = gameObject.transform.position; 

        state = truckState.StandBy;
	}
	
	// Update is called once per frame
	void Update () {

    }

    public void MoveToPoint()
    {
        PlaySound("Sounds/Construction/truckStart",0.4f);
        // A zero Invoke delay runs the move on a later frame rather than inside this call.
        Invoke("MoveToPointAction", 0f);
    }


    void MoveToPointAction()
    {
        Vector3 _targetPos = refPoints[idx].position;
        
        
        // The leg to point 3 lasts 1 s, and every other outward leg lasts 4 s.
        if(idx == 3) {
            moveTime = 1f;
        }
        else {
            moveTime = 4f;
        }
        
        iTween.MoveTo(gameObject, 
                      iTween.Hash(
            "position", _targetPos,
            "time", moveTime,
            "loop", "none",
            "easeType", "linear",        
            "OnComplete", "MoveComplete",
            "onCompleteTarget", gameObject));
        

        // Only the leg toward point 4 turns the wheels the reverse way.
        if(idx == 4) {
            TruckBackward();
        }
        else {
            TruckForward();
        }


    }

    void MoveComplete()
    {


        idx++;
        // Keeps advancing until past the last point. For example, with 6 points the legs go to 2,
        // 3, 4 and 5, and then the first truck starts.
        if(idx < refPoints.Length) {
            MoveToPoint();
        }
        else {

            gameControl.Truck1BeginDing();


            TruckStop();
        }

    }

    public void MoveToFirstPoint()
    {
        state = truckState.StandBy;

        // Uses index 1, so at least two reference points are needed.
        Vector3 _targetPos = refPoints[1].position;       
        
        iTween.MoveTo(gameObject, 
                      iTween.Hash(
            "position", _targetPos,
            "time", 3.5f,
            "loop", "none",
            "easeType", "linear",        
            "OnComplete", "MoveFirstComplete",
            "onCompleteTarget", gameObject));
        
       
        TruckForward();
        
    }

    void MoveFirstComplete()
    {
        canClick = true;
        // Records point 1 as the current position; a start click then sets idx to 2 for the next
        // leg.
        idx = 1;
        
        TruckStop();

    }


    void Click(){
        

        // The first branch clears canClick, so one click never triggers both branches.
        if(canClick && state == truckState.StandBy) {
            idx = 2;
            canClick = false;
            MoveToPoint();
            state = truckState.BeginJob;
        }

        if(canClick && state == truckState.StopToTarget) {
            
            // The sound id is the job index plus one; for example, job 0 plays fullJob1.
            int _jopIdx = gameControl.jobIdx + 1;
            guiderSoundContrl.PlaySound("fullJob" + _jopIdx.ToString());

            // The return starts at the second-to-last point because the truck stands at the last
            // one.
            idx = refPoints.Length - 2 ;
            canClick = false;
            MoveBackToPoint();
            state = truckState.BackToHome;

        }
    }

    public void ShowStones()
    {
        stones.GetComponent<FadeChangeControl>().FadeIn();

        Invoke("ReadyMoveBack", 1.5f);

    }

    public void ReadyMoveBack() {
        state = truckState.StopToTarget;
        canClick = true;
    }

    public void MoveBackToPoint()
    {
        PlaySound("Sounds/Construction/truckStart",0.4f);
        Vector3 _targetPos = refPoints[idx].position;
        
        // The leg back to point 2 lasts 1 s and the rest 4 s. Only the leg to point 3 turns the
        // wheels forward.
        if(idx == 2) {
            moveTime = 1f;
        }
        else {
            moveTime = 4f;
        }

        iTween.MoveTo(gameObject, 
                      iTween.Hash(
            "position", _targetPos,
            "time", moveTime,
            "loop", "none",
            "easeType", "linear",        
            "OnComplete", "MoveBackToPointComplete",
            "onCompleteTarget", gameObject));


        if(idx == 3) {
            TruckForward();
        }
        else {
            TruckBackward();
        }
        

    }

    public void MoveBackToPointComplete()
    {
        
        idx--;
        // Mirrors the truck horizontally after reaching point 3, before the leg to point 2. The
        // second flip after point 0 restores its orientation.
        if(idx == 2) {
            
            gameObject.transform.localScale = new Vector3(transform.localScale.x * -1f, transform.localScale.y,transform.localScale.z);
            
        }
        
        if(idx >=0 ) {
            MoveBackToPoint();
        }
        else {
            
            gameObject.transform.localScale = new Vector3(transform.localScale.x * -1f, transform.localScale.y,transform.localScale.z);

            
            stones.GetComponent<FadeChangeControl>().FadeOut();
            
            gameControl.FinishJob();

            // Repeats the cycle only while the game control reports unfinished jobs.
            if(!gameControl.hasFinishJob) {
                Invoke("MoveToFirstPoint", 1.5f);
            }

        }


    }
    
    void TruckForward()
    {
        // Each wheel object needs a WheelControl component.
        for(int i = 0; i < wheels.Length; i++) {
            
            wheels[i].GetComponent<WheelControl>().WheelLeftRotate();   
            
        }
    }
    
    void TruckBackward()
    {
        for(int i = 0; i < wheels.Length; i++) {
            
            wheels[i].GetComponent<WheelControl>().WheelRightRotate();   
            
        }
    }

    void TruckStop()
    {
        for(int i = 0; i < wheels.Length; i++) {
            
            wheels[i].GetComponent<WheelControl>().WheelStopRotate();
            
        }
    }

    void PlaySound(string soundPath, float volume)
    {
        AudioClip audioObj  = (AudioClip)Resources.Load(soundPath);
        GetComponent<AudioSource>().volume = volume;
        GetComponent<AudioSource> ().PlayOneShot (audioObj);
    }
}
