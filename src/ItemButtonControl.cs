/*
 * Handles one draggable item button that the player drops onto a target object named packName plus
 * "b". initData reads scales and a sound name from a config row, loads the level's sprites and
 * font, and computes the target rectangle and collider size. Until placement succeeds, Update
 * checks each frame whether the button root lies inside that rectangle. On success it plays the
 * sound, paints the item onto the target, hides and disables the button and asks GameSceneTP_A1
 * for the next group. Releasing the button short of the target tweens it back and counts a wrong
 * placement.
 */
using UnityEngine;

public class ItemButtonControl : MonoBehaviour {
	public enum ObjectType{Normal = 0, Water};
	
	public GameObject buttonGraphicDown;
	public GameObject buttonGraphicUp;
	public GameObject buttonRoot;
	
	public GameObject objText;
	public string packName = string.Empty;
	public bool showText = true;
	
	public bool hasPreMoveAction = false;
	public ObjectType objectType = ObjectType.Normal;
	
	private GuiderSoundControl guiderSoundContrl;
	
	/// <summary>
	/// Stays false until checkPlaceRight succeeds; once true, Update stops checking and OnRelease
	/// hides the up graphic instead of returning it.
	/// </summary>
	private bool hasPlaced;
	private GameObject targetObj;
    private GameObject gameContrlObj;
    private GameSceneTP_A1 gameContrl;
	private Vector3 originalPos = new Vector3(0, 0);
	private float changeTime = 0.2f;
	private float scaleWidth = 0.0f;
	private float scaleHeight = 0.0f;
	private float scaleWidthText = 0.0f;
	private float scaleHeightText = 0.0f;
	/// <summary>
	/// This 10 by 10 rectangle at the origin is what checkPlaceRight tests when initData finds no
	/// target object.
	/// </summary>
	private Rect targetRect = new Rect(0, 0, 10, 10);
	private tk2dSpriteCollectionData tk2dSpriteCD;
	private tk2dFontData tk2dFontCD;
	private string imgName = string.Empty;
	private string soundEffect = string.Empty;
	private AudioSource nameSoundSource;
	
	void Start () {
		GameObject gameContrlObj = GameObject.Find("GameControl");
        gameContrl = gameContrlObj.GetComponent<GameSceneTP_A1>();
		hasPlaced = false;
		GameObject guiderSoundObj = GameObject.Find("GuiderSound");
		if(guiderSoundObj) {
			guiderSoundContrl = guiderSoundObj.GetComponent<GuiderSoundControl>();
		}
	}
	
	void Update () {
		if(hasPlaced == false) {
			checkPlaceRight();
		}
	}
	
	public void initData(string[] ConfigData) {
		if(showText == false) {
			objText.SetActive(false);
		}
		
		// ConfigData needs at least five entries: 0 and 1 scale the up graphic, 2 and 3 scale the
		// text, and 4 names the placement sound; the four scales must parse as floats, or
		// float.Parse throws.
		soundEffect = ConfigData[4];
		
		//加载资源
		string prefabPath = GlobalVariable.LevelAssetPath();
		tk2dSpriteCD = Resources.Load(prefabPath, typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
		scaleWidth = float.Parse(ConfigData[0]);
		scaleHeight = float.Parse(ConfigData[1]);
		scaleWidthText = float.Parse(ConfigData[2]);
		scaleHeightText = float.Parse(ConfigData[3]);
		
		// A text scale of 0 would shrink the label to nothing, so 0 falls back to 1.
		if(scaleWidthText == 0) {
			scaleWidthText = 1.0f;
		}
		
		if(scaleHeightText == 0) {
			scaleHeightText = 1.0f;
		}
		
		buttonGraphicDown.transform.localScale = new Vector2(1, 1);
		buttonGraphicUp.transform.localScale = new Vector2(scaleWidth, scaleHeight);
		
		imgName = packName;
		if(objectType == ObjectType.Water) {
			imgName = "water";
		}
		GameUtility.changeTK2dSpriteImage(buttonGraphicDown, imgName, tk2dSpriteCD);
		GameUtility.changeTK2dSpriteImage(buttonGraphicUp, imgName, tk2dSpriteCD);
		
		if(showText) {
			string prefabFontPath = GlobalVariable.LevelFontAssetPath();
			tk2dFontCD = Resources.Load(prefabFontPath, typeof(tk2dFontData)) as tk2dFontData;
			string localizedTextString = GameUtility.LocalizedStringForNew(packName, "Transports");
			GameUtility.changeTK2dText(objText, localizedTextString, tk2dFontCD);
			objText.transform.localScale = new Vector2(1, 1);
			objText.transform.localScale = new Vector2(scaleWidthText, scaleHeightText);
		}
		
		originalPos = buttonRoot.transform.position;
		targetObj = GameObject.Find(packName + "b");
		if(targetObj) {
			tk2dSprite targetSpr = targetObj.GetComponent<tk2dSprite>();
			float bx = targetSpr.GetBounds().extents.x;
			float by = targetSpr.GetBounds().extents.y;
			float x = targetObj.transform.position.x;
			float y = targetObj.transform.position.y;
			// Extents are half sizes, so the rectangle starts half an extent left of and below the
			// target centre and is 1.1 extents wide and one extent high; centre (5, 3) with
			// extents (2, 1) gives Rect(4, 2.5, 2.2, 1). The collider spans the full bounds,
			// scaled like the up graphic.
			targetRect = new Rect(x - (bx * 0.5f), y - (by * 0.5f), bx * 1.1f, by);
			buttonRoot.GetComponent<BoxCollider>().size = new Vector2(bx * 2 * scaleWidth, by * 2 * scaleHeight); 
		}
		
		buttonGraphicUp.GetComponent<FadeChangeControl>().FadeIn();
	}
	
	private void checkPlaceRight() {
		if(targetRect.Contains(buttonRoot.transform.position)) {
			hasPlaced = true;
			if(targetObj) {
				// guiderSoundContrl is null if there is no "GuiderSound" object.
				if(soundEffect != string.Empty && guiderSoundContrl) {
					guiderSoundContrl.PlaySoundList(soundEffect);
				}
				
                if (GlobalVariable.level == 304 && packName == "C-d08") {
                    gameContrl.FlashLighting();
                }
                GameUtility.changeTK2dSpriteImage(targetObj, imgName, tk2dSpriteCD);
                buttonGraphicDown.SetActive(false);
                buttonGraphicUp.SetActive(false);
                buttonRoot.GetComponent<BoxCollider>().enabled = false;
				
				//播放下一组交通工具
                gameContrl.LoadNextPacksGroup();
			}
		}
	}
	
	private void onDown() {
		buttonGraphicDown.transform.localScale = new Vector2(1, 1);
		
		string soundName = packName;
		if(GlobalVariable.level == 103 || GlobalVariable.level == 203) {
			if(guiderSoundContrl) guiderSoundContrl.PlayCommonSound("touchMap");
		} else {
			Debug.Log (GlobalVariable.soundPath + soundName);
			AudioClip clip = (AudioClip)Resources.Load(GlobalVariable.soundPath + soundName);
			if(clip && GlobalVariable.CanSpeakerAction()) {
				// The name sound starts on the first press and again only after the previous clip
				// stops playing, so repeated presses do not stack copies.
				if(nameSoundSource == null) {
					nameSoundSource = SoundManager.PlaySFX(clip, false);
				}
				
				if(nameSoundSource && nameSoundSource.isPlaying == false) {
					nameSoundSource = SoundManager.PlaySFX(clip, false);
				}
			}
		}
	}
	
	private void OnRelease() {
		if(hasPlaced == false) {
			buttonGraphicUp.transform.localScale = new Vector2(1, 1);
			MoveInitPosition();
            // Every release short of the target adds one to the scene's wrong-placement count.
            gameContrl.hasPlacedWrongCount = gameContrl.hasPlacedWrongCount + 1;
		} else {
			buttonGraphicUp.SetActive(false);
		}
	}
	
	private void MoveInitPosition() {
		iTween.MoveTo(buttonRoot, iTween.Hash("position", originalPos, "time", changeTime, "loop", "none", "easeType", "linear", "OnComplete", "MoveInitPosComplete", "onCompleteTarget", this.gameObject));
		// The up graphic was reset to scale 1 on release, so it tweens back to the configured
		// scale over 0.2 s while the root returns to originalPos.
		iTween.ScaleTo(buttonGraphicUp, iTween.Hash("scale", new Vector3(scaleWidth, scaleHeight, 1), "time", changeTime, "loop", "none", "easeType", "linear"));
	}
	
	private void MoveInitPosComplete() {
	}
	
	public void SetTextNoVisable() {
		objText.SetActive(false);
	}
}
