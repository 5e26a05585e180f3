/*
 * Fills a hole in five stages, all hidden at first; each AddSoil call shows the first hidden
 * stage.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TPSceneD7_Hole : MonoBehaviour 
{
	public GameObject Sa01;
	public GameObject Sa02;
	public GameObject Sa03;
	public GameObject Sa04;
	public GameObject Sa05;
	
	private List<GameObject> allSA = new List<GameObject>();
	
	public void Awake ()
	{
		this.allSA.Add(this.Sa01);
		this.allSA.Add(this.Sa02);
		this.allSA.Add(this.Sa03);
		this.allSA.Add(this.Sa04);
		this.allSA.Add(this.Sa05);
		
		foreach (GameObject soil in this.allSA) {
			soil.SetActive(false);
		}
	}
	
	public bool AddSoil ()
	{
		int NowSoilLocation = allSA.Count;
		
		for (int i = 0; i < this.allSA.Count; i++) {

			if(allSA[i].activeSelf == false){
				//設定吸收下一個
				allSA[i].SetActive(true);
				NowSoilLocation = i;
				break;
			}
		}

		// Returns false when the stage just shown is the last one, or when nothing was left to
		// show. For example, the fourth call shows index 3 and returns true, while the fifth shows
		// index 4 and returns false.
		if(NowSoilLocation >= allSA.Count-1){
			return false;
		}else{
			return true;
		}
	}
}
