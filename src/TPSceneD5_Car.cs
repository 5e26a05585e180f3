/*
 * Switches the digger vehicle's visible parts, animators and sounds through the dig-and-dump cycle
 * that the scene's game control directs. Ready shows the idle parts and marks the vehicle empty.
 * DigStart hides the idle parts, enables the first animator and starts the digging sound. TurnOver
 * shows the turning body, starts the filling sound and plays the second animator's clip. DigEnd
 * stops the current sound and raises OnEnd, which the game control uses to mark the vehicle
 * loaded.
 */
using UnityEngine;
using Spine;

public class TPSceneD5_Car : MonoBehaviour {

    public GameObject ArmUp;
    public GameObject ArmDown;
    public GameObject Body;
    public GameObject Wheels;
    public GameObject Shovel;
    public GameObject Soil;
    
    public GameObject TurnBody;
    public GameObject DigBody;

    
    public AudioClip soundDigging;
    public AudioClip soundFilling;

    public Animator truck_animator1;
    public Animator truck_animator2;
   
    private SkeletonAnimation truck_skeletonAnimation;
    
    /// <summary>
    /// The game control sets and clears this flag. True means nothing is loaded, so digging is
    /// allowed and dumping is refused.
    /// </summary>
    public bool IsEmpty = true;
    public delegate void EventHandler(GameObject e);
    public event EventHandler OnEnd;

    /// <summary>
    /// Holds whichever sound was started last, so one Stop call ends either digging or filling.
    /// </summary>
    private AudioSource ac;

    // Use this for initialization
    void Start () {
        // The second animator's object stays hidden until TurnOver activates it.
        truck_animator2.gameObject.SetActive(false);
    }
    
    
    public void Ready(){
        
        ArmUp.SetActive(true);
        ArmDown.SetActive(true);
        Body.SetActive(true);
        Wheels.SetActive(true);
        Shovel.SetActive(true);
        Soil.SetActive(false);
        
        TurnBody.SetActive(false);
        
        IsEmpty = true;
        
    }
    
    
    public void DigStart(){
        
        
        ArmUp.SetActive(false);
        ArmDown.SetActive(false);
        Body.SetActive(false);
        Wheels.SetActive(false);
        Shovel.SetActive(false);
        Soil.SetActive(false);
        
        TurnBody.SetActive(false);
        
        truck_animator1.enabled=true;

        if(soundDigging != null) {    
            // ac is assigned only when a clip is set; DigEnd and StopEffectSound stop it if so.
            ac = SoundManager.PlaySFX(soundDigging, false, 0f, float.MaxValue, float.MaxValue); 
        }
        
        truck_animator1.enabled = true;
        
    }
    
    public void DigEnd()
    {

        if (ac != null) ac.Stop();

        if (OnEnd != null)
        {
            // Subscribers receive this vehicle's GameObject; with no subscribers nothing is
            // raised.
            OnEnd(this.gameObject);
        }
    }
    
    
    
    public void TurnOver(){
        DigBody.SetActive(false);
        ArmUp.SetActive(false);
        ArmDown.SetActive(false);
        Body.SetActive(false);
        Wheels.SetActive(false);
        Shovel.SetActive(false);
        Soil.SetActive(false);
        
        TurnBody.SetActive(true);

        if(soundFilling != null) {
            ac = SoundManager.PlaySFX(soundFilling, false, 0f, float.MaxValue, float.MaxValue);
        }
                
        truck_animator2.gameObject.SetActive(true);
        truck_animator2.Play("D5_truck2_anim");
    }

    public void StopEffectSound() 
    {
        if (ac != null) ac.Stop();
    }


}
