/*
 * Plays a tk2d clip on a separate object several times in a row, with a sound at the start. It
 * then tells the game control to show the stones, counting repeats in the animator's completion
 * callback.
 */
using UnityEngine;

public class Truck1Control : MonoBehaviour {

    public GameObject dingObj;
    public int animPlayCount = 1;

    public GameSceneTP_D3 gameControl;
    
    private bool isDinging;
    private int animPlayIdx;
    private tk2dSpriteAnimator tk2dAnim;


    // Use this for initialization
	void Start () {


        tk2dAnim = dingObj.GetComponent<tk2dSpriteAnimator>();
        
        // Assigning rather than adding replaces any completion handler already on this animator.
        tk2dAnim.AnimationCompleted = HitCompleteDelegate;

    }

    // Update is called once per frame
    void Update () {
	
	}

    public void DingAction()
    {

        animPlayIdx = 0;

        tk2dAnim.Play("TruckForD3");

        PlaySound("Sounds/Construction/ding",0.4f);
    }

    void HitCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        
        animPlayIdx++;
        // With animPlayCount 1, the first completion makes the index 1 and replays, and the second
        // makes it 2 and finishes. The clip therefore plays animPlayCount+1 times.
        if(animPlayIdx <= animPlayCount){
            tk2dAnim.Play("TruckForD3");

        }
        else {
            gameControl.ShowStones();
            isDinging = false;
        }



    }

    void PlaySound(string soundPath, float volume)
    {
        // Loads the clip from a Resources path on every call; an AudioSource must be on this
        // object.
        AudioClip audioObj  = (AudioClip)Resources.Load(soundPath);
        GetComponent<AudioSource> ().PlayOneShot (audioObj);
        GetComponent<AudioSource>().volume = volume;

    }

}
