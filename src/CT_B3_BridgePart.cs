/*
 * Handles one bridge part of the BodyPartsInit flow. On Start it moves the part's label to
 * fontObjectPos and raises its sorting order. When the part's SelectPartControl reports an end,
 * the part adds one to the shared bodyPartsInit.cnt. Only the end that makes cnt equal PlayCnt
 * moves the game on: after 0.8 seconds for most parts, or after a 20 second vehicle move for parts
 * named k07 and k08.
 */
using UnityEngine;
using Holoville.HOTween;

public class CT_B3_BridgePart : MonoBehaviour {
		public GameObject fontObjectPos;
		public GameObject carStopPoint1;
		public GameObject carStopPoint2;
		public GameObject lineObject;
		public GameObject rollerAnim;
		public CT_B3_GameControl gameControl;	
		public BodyPartsInit bodyPartsInit;	
		
		private GameObject fontObject;
		private GameObject targetObject;
		
	
	void Start () {
			bodyPartsInit = GameObject.FindObjectOfType<BodyPartsInit>();
			GetComponent<SelectPartControl>().OnEnd += OnEnd;
			targetObject = GetComponent<SelectPartControl>().targetObject;
			fontObject = GetComponent<SelectPartControl>().fontObject;
			fontObject.transform.position = fontObjectPos.transform.position;
			// Reparenting under the root of fontObjectPos keeps the label with that hierarchy
			// rather than with this part.
			fontObject.transform.parent = fontObjectPos.transform.root;
			Invoke("ShowText",0.5f);
	}
	
	void ShowText(){
		GameUtility.AddTK2dSpriteSortingOrder(fontObject,100);
	}
	
	
	public void OnEnd(GameObject e)
	{
			// Undoes the +100 from ShowText. If the part ends before 0.5 seconds have passed, this
			// subtraction comes first and ShowText then brings the order back to where it started.
			GameUtility.AddTK2dSpriteSortingOrder(fontObject,-100);
			fontObject.SetActive(true);
			bodyPartsInit.cnt = bodyPartsInit.cnt + 1;
			if(bodyPartsInit.cnt == bodyPartsInit.PlayCnt){
					print ("gameObject.name:" + gameObject.name);
					if(gameObject.name == "k07"){
							gameControl.PlayRollerSound();
							targetObject.SetActive(false);
							rollerAnim.SetActive(true);
							CarMove(rollerAnim,carStopPoint1);
					}
					else if(gameObject.name == "k08"){
							gameControl.PlayDrawLinerSound();
							CarMove(targetObject,carStopPoint2);
							DrawLine();
					}else{
							Invoke("AddObject",0.8f);
					}
			}
	}
	
	private void AddObject(){
			if(gameObject.name == "k07" || gameObject.name == "k08"){
					gameControl.StopSound();
			}
			bodyPartsInit.AddObject();
			// Resets the shared counter so the next group of parts starts counting from 0.
			bodyPartsInit.cnt = 0;
	}
	
	private void CarMove(GameObject car,GameObject stopPoint){
		TweenParms parms = new TweenParms ().Prop ("position", new Vector3 (stopPoint.transform.position.x,car.transform.position.y,car.transform.position.z)).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).OnComplete(AddObject).Delay (0.5f);
		HOTween.To (car.transform, 20, parms);
	}
	
	private void DrawLine(){
		TweenParms parms = new TweenParms ().Prop ("localScale", new Vector3 (33.6f,0.77f,0)).AutoKill (true).Ease (EaseType.Linear).Loops (1, LoopType.Yoyo).Delay (0.5f);
		HOTween.To (lineObject.transform, 20.35f, parms);
	}
	
}
