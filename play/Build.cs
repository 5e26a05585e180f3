// What the scene builders share: objects with the names the scripts find, touchable items, placeholder art.
using System.Collections.Generic;
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	// A prefab that the scripts instantiate: outside the scene until copied.
	public static GameObject Prefab(string name)
	{
		return Engine.Prefab(name);
	}

	// A touchable item: a collider, and a tk2dUIItem that sends its click message to the target (with none, to its own scripts).
	public static GameObject Button(string name, GameObject target, string click, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<BoxCollider>();
		var item = go.AddComponent<tk2dUIItem>();
		item.sendMessageTarget = target ?? go;
		item.SendMessageOnClickMethodName = click;
		return go;
	}

	public static AudioClip Clip(string path)
	{
		return (AudioClip)Resources.Load(path, typeof(AudioClip));
	}

	public static Sprite Sprite(string name)
	{
		return new Sprite(name);
	}

	// The camera that the settings broadcast through; a scene's objects hang under it.
	public static GameObject Camera()
	{
		GameObject camera = Obj("tk2dCamera");
		camera.AddComponent<Camera>();
		return camera;
	}

	// The voice of a game scene: GuiderSoundControl on "GuiderSound".
	public static GuiderSoundControl Guider(GameObject parent)
	{
		return Obj("GuiderSound", parent).AddComponent<GuiderSoundControl>();
	}

	// The praise at the end of a game, which goes on to the next level's scene.
	public static SayEncourageForEndGame Praise(GameObject parent, params string[] finishSounds)
	{
		GameObject go = Obj("SayEncourage", parent);
		go.AddComponent<AudioSource>();
		var say = go.AddComponent<SayEncourageForEndGame>();
		say.middleCenter = go.transform;
		say.finishGameSounds = System.Array.ConvertAll(finishSounds, Clip);
		return say;
	}

	// The ads control that a game scene holds (it names itself BannerControl), with its backdrop.
	public static AdsBannerControl_Android Ads(GameObject parent)
	{
		Obj("AdsBannerBg", parent);
		var ads = Obj("AdsControl", parent).AddComponent<AdsBannerControl_Android>();
		ads.canShowInterstitialAds = true;
		return ads;
	}

	// A 2D Toolkit sprite object.
	public static GameObject Tk2d(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<tk2dSprite>();
		return go;
	}

	public static List<Sprite> Sprites(params string[] names)
	{
		return new List<Sprite>(System.Array.ConvertAll(names, Sprite));
	}

	// An animation clip as its asset would give it: events are pairs of function name and time.
	public static AnimationClip Anim(string name, float length, params object[] events)
	{
		var clip = new AnimationClip { name = name, length = length };
		for (int i = 0; i < events.Length; i += 2) clip.AddEvent(new AnimationEvent { functionName = (string)events[i], time = (float)events[i + 1] });
		return clip;
	}
}
