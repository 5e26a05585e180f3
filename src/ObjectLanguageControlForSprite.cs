/*
 * At Start, builds a name from the object's name plus GlobalVariable's language suffix and passes
 * it, with spriteList, to GameUtility.ChangeSpriteImage.
 */
using UnityEngine;
using System.Xml.Serialization;

using System.Collections.Generic;

/// <summary>
/// sprite 版
/// </summary>
public class ObjectLanguageControlForSprite : MonoBehaviour {

	public List<Sprite> spriteList;

	// Use this for initialization
	void Start () {
		// The two language calls run first, so the suffix read below reflects whatever they set.
		GlobalVariable.CheckUserOSLanguage();
		GlobalVariable.GetUserSavedLanguage();
		SwitchLanguageForObjects();
	}

	void SwitchLanguageForObjects()
	{
		string sprName = this.gameObject.name + GlobalVariable.GetOSLanguageSuffix();
		print ("spriteName:" + sprName);
		GameUtility.ChangeSpriteImage(this.gameObject, spriteList, sprName);
	}
}
