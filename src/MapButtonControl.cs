using UnityEngine;
using Holoville.HOTween;

public class MapButtonControl : MonoBehaviour
{
	private const string prex_url="https://itunes.apple.com/app/apple-store/id";
	private const string suffix_url="?pt=451888&ct=TSAppMap&mt=8";//添加统计

	public string appIdIpad = string.Empty;
	public string appIdIphone = string.Empty;
	public float delayScale;

	// Use this for initialization
	void Start ()
	{
		
	}

	void GoToApp() {
		// Tablets with a 4:3 screen open the iPad listing; every other aspect ratio opens the
		// iPhone listing.
		if (AspectRatios.GetAspectRatio() == AspectRatio.Aspect4by3)
		{
			Application.OpenURL(prex_url + appIdIpad + suffix_url);
		}
		else
		{
			Application.OpenURL(prex_url + appIdIphone + suffix_url);
		}
	}

	// Create a NumberTween that will hold the tween for the scale
	public void ScaleInOut() {

		TweenParms tween = new TweenParms ();
		tween.Prop ("localScale", new Vector3 (1.1f, 1.1f, 1.1f));
		tween.AutoKill (true); // By default it's true. If set to false, tweens won't be killed automatically when they reach 100% (or 0%).
		tween.Ease (EaseType.Linear);
		// Four yoyo loops of one second each grow to 1.1 and shrink back twice, so the pulse ends
		// at the original scale after 4 seconds.
		tween.Loops (4, LoopType.Yoyo);
		tween.Delay (delayScale);
		HOTween.To (this.transform, 1f, tween); 
		
	}

}
