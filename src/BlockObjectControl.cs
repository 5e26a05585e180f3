/*
 * Animates a spawned object through one lifetime. It starts at a tenth of its scale with its
 * sprite transparent, and an iTween value tween fades it in. The fade's completion callback then
 * starts two HOTween tweens that move and grow it, and the object destroys itself when the move
 * tween ends. During the fade, iTween calls OnUpdateTween by name, and that method pushes the
 * alpha down the whole child hierarchy. SetNoVisable is reached by message from the race car when
 * a reward is collected.
 */
using UnityEngine;
using Holoville.HOTween;

public class BlockObjectControl : MonoBehaviour {

    public float delayInTime = 0f;
    public float fadeInTime = 1f;
    public float moveTime = 5f;
    public float scaleTime = 2.5f;
    public float moveDelayTime = 2f;
    public float scaleDelayTime = 1f;
    public Vector3 endPosition;

    public ObjectType objType;

    /// <summary>
    /// Car is pinned to 0 and the rest follow as 1, 2 and 3. This class only stores the value in
    /// objType and never reads it.
    /// </summary>
    public enum ObjectType
    {
        Car = 0,
        Star,
        Heart,
        Block
    }

    void Start () {
    
        // Starting at 0.1 means the later scale tween to 1.5 grows the object fifteenfold.
        gameObject.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
        ShowMoveAction();
    }
    
    // Update is called once per frame
    void Update () {
    }

    void ShowMoveAction()
    {
        tk2dBaseSprite sprite = gameObject.GetComponent<tk2dBaseSprite>();
        if(sprite) {
            // Alpha is zeroed here so the object is not drawn at full opacity while the fade waits
            // out delayInTime.
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
        } 


        FadeIn();     
    }

    public void FadeIn()
    {
        // Tweens a plain number from 0 to 1 over fadeInTime after delayInTime, and iTween calls
        // OnUpdateTween with the current value each frame. For example, the value is 0.5 halfway
        // through a 1 s fade. FadeInComplete is the named callback on this object.
        iTween.ValueTo(
            gameObject, 
            iTween.Hash(
                "from", 0,
                "to", 1,
                "time", fadeInTime,
                "delay", delayInTime,
                "includeChildren", false,
                "easetype", "linear",
                "onupdate", "OnUpdateTween",
                "looptype", "none",
                "OnComplete", "FadeInComplete",
                "onCompleteTarget", gameObject
           )
       );
    }

    void FadeInComplete()
    {
        BeginMoveAndScale();
    }

    void BeginMoveAndScale()
    {
        TweenParms moveParm = new TweenParms();
        // The target is an absolute world position, and this tween's completion is what destroys
        // the object.
        moveParm.Prop("position", endPosition);
        moveParm.AutoKill(true); 
        moveParm.Ease(EaseType.Linear);
        // With a single loop, the yoyo type has no backward pass to play, so the object ends at
        // endPosition.
        moveParm.Loops(1, LoopType.Yoyo);
        moveParm.Delay(moveDelayTime);
        moveParm.OnComplete(MoveAndScaleComplete);
        HOTween.To (transform, moveTime, moveParm);

        TweenParms scaleParm = new TweenParms();
        scaleParm.Prop("localScale", new Vector3(1.5f, 1.5f, 1.5f));
        scaleParm.AutoKill(true);  
        scaleParm.Ease(EaseType.Linear);
        scaleParm.Loops(1, LoopType.Yoyo);
        scaleParm.Delay(scaleDelayTime);
        // If moveTime plus its delay ends first, the object is destroyed before the scale finishes.
        HOTween.To (transform, scaleTime, scaleParm);
    }

    void MoveAndScaleComplete()
    {
        Destroy(gameObject);
    }

    void OnUpdateTween(float value)
    {
        ChangeAlphaColor(gameObject, value);
    }


    /// <summary>
    /// Walks the hierarchy depth-first so sprites on children fade together with the parent. An
    /// object without a tk2dBaseSprite is skipped, but its children are still processed.
    /// </summary>
    void ChangeAlphaColor(GameObject g, float value){
        tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
        if(sprite) {
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b,value);
        }        


        foreach(Transform tmpChild in g.transform) {
            ChangeAlphaColor(tmpChild.gameObject,value);

        }

    }

    void SetNoVisable()
    {
        // Hides the object by zeroing alpha through a shared helper. Nothing here stops the move
        // tween, so the object is still destroyed on schedule.
        GameUtility.changeTK2dSpriteAlphaColor(gameObject,0f);
    }
}
