/*
 * Same language swap as the sprite version, but the built name goes to
 * GameUtility.changeTK2dSpriteImage, which takes no sprite list.
 */
using UnityEngine;
using System.Xml.Serialization;


/// <summary>
/// tk2d 版
/// </summary>
public class ObjectLanguageControlForTk2d : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GlobalVariable.CheckUserOSLanguage();
		GlobalVariable.GetUserSavedLanguage();
		SwitchLanguageForObjects();
	}

	void SwitchLanguageForObjects()
	{
		// The object's name is the base; the language suffix is appended to it.
		string sprName = this.gameObject.name + GlobalVariable.GetOSLanguageSuffix();
		GameUtility.changeTK2dSpriteImage(this.gameObject, sprName);
	}
}
