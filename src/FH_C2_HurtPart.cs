/*
 * On its first accepted click, plays a sound and tweens the middle part's local rotation to zero
 * over 0.2 seconds, then hides the first part, shows the third and asks the game control to check
 * for the end of the game.
 */
using Holoville.HOTween;
using UnityEngine;
using UnityEngine.UI;

public class FH_C2_HurtPart : MonoBehaviour
{
    public GameObject[] parts;
    public AudioClip clickSound;

    private FH_C2_Control gameControl;
    /// <summary>
    /// Cleared on the first accepted click and never set back to true here, so the effect runs only
    /// once.
    /// </summary>
    private bool canClick = true;

    void Start()
    {
        gameControl = FindObjectOfType<FH_C2_Control>();

        // parts must hold at least three entries; the third stays hidden until the rotation tween
        // completes.
        parts[0].SetActive(true);
        parts[1].SetActive(true);
        parts[2].SetActive(false);
    }
    void Click_B()
    {
        if (!canClick)
        {
            return;
        }
        Debug.Log("Click_B");
        canClick = false;
        SoundManager.PlaySFX(clickSound, false);
        Roration();
    }

    void Roration()
    {
        var tweenParms = new TweenParms();
        tweenParms.Prop("localRotation", new Vector3(0, 0, 0));
        tweenParms.AutoKill(true);
        tweenParms.Ease(EaseType.Linear);
        tweenParms.OnComplete(RorationEnd);
        tweenParms.Loops(1, LoopType.Yoyo);
        // Returns at once; RorationEnd runs only after the tween finishes, not during this click.
        HOTween.To(parts[1].transform, 0.2f, tweenParms);
    }

    void RorationEnd()
    {
        parts[0].SetActive(false);
        GameUtility.AddSpriteSortingOrder(parts[1], -100);
        parts[2].SetActive(true);
        gameControl.CheckEndGame();
    }
}
