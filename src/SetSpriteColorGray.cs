/*
 * Shows a sprite grayed out until SetOrignalColor restores the default shader, or swaps in
 * changeSprite when one is set.
 */
using UnityEngine;
public class SetSpriteColorGray : MonoBehaviour {

    public bool isBgObject; 
    private SpriteRenderer render;
	
	// Use this for initialization
	void Awake () {
		render = GetComponent<SpriteRenderer>();	
        // Background objects keep their normal look.
        if(isBgObject) return;

        if(changeSprite == null)
            render.material.shader = Shader.Find("Sprites/Gray");		
	}
	
	
    public Sprite changeSprite;
	public void SetOrignalColor()
	{
        if (changeSprite == null)
            render.material.shader = Shader.Find("Sprites/Default");
        else
            render.sprite = changeSprite;            
	}
}
