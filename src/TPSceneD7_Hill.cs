/*
 * Shows a sand pile in five stages, with at most one stage visible. It starts at the largest,
 * Sa05, and each ReduceSoil steps down one stage.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TPSceneD7_Hill : MonoBehaviour 
{
	public GameObject Sa01;
	public GameObject Sa02;
	public GameObject Sa03;
	public GameObject Sa04;
	public GameObject Sa05;

	// 管理沙的List集合類別
	private List<GameObject> allSA = new List<GameObject>();

	public void Awake ()
	{
		// 將沙放入List集合類別中
		this.allSA.Add(this.Sa01);
		this.allSA.Add(this.Sa02);
		this.allSA.Add(this.Sa03);
		this.allSA.Add(this.Sa04);
		this.allSA.Add(this.Sa05);

		// 設定成預設值
		foreach (GameObject soil in this.allSA) {
			soil.SetActive(false);
		}

		this.Sa05.SetActive(true);
	}

	public bool ReduceSoil ()
	{
		int NowSoilLocation = -1;

		// Scans from the top to find the highest visible stage, hides it, and shows the stage
		// below. For example, with Sa05 showing, index 4 is hidden, index 3 is shown, and the call
		// returns true. When Sa01 is hidden, the call still returns true and leaves nothing
		// showing; only the call after that returns false.
		for (int i = allSA.Count-1; i >= 0; i--) {
			if(allSA[i].activeSelf){
				//設定前一次
				allSA[i].SetActive(false);
				NowSoilLocation = i;
				break;
			}
		}

		if(NowSoilLocation > 0){
			//设置被要求的
			allSA[NowSoilLocation-1].SetActive(true);
			
			return true;
		}else if(NowSoilLocation == 0){
			return true;
		}else{
			return false;
		}
	}
}
