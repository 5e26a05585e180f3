/*
 * Holds the pit's five pieces in order and shows them all on Ready. Dig hides the piece at
 * fillTime, and TryDig reports whether fillTime is still below the count.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

public class TPSceneD5_Pit : MonoBehaviour {

    public GameObject Pit01;
    public GameObject Pit02;
    public GameObject Pit03;
    public GameObject Pit04;
    public GameObject Pit05;
    public int fillTime;
    
    private List<GameObject> allDigs = new List<GameObject>();


	public void Awake()
	{
		allDigs.Add(Pit01);
		allDigs.Add(Pit02);
		allDigs.Add(Pit03);
		allDigs.Add(Pit04);
		allDigs.Add(Pit05);
	}
	
	
	public void Ready()
	{
		
		foreach(GameObject g in allDigs)
		{
			g.SetActive(true);
		}
	}
	
	public bool TryDig()
	{
		// With five pieces, values 0 to 4 allow digging and 5 or more do not.
		return fillTime < allDigs.Count;
	}
	
	public void Dig()
	{
		// Once fillTime equals the count the call returns, keeping the index inside the list.
		if(fillTime == allDigs.Count)
		{
			return;
		}
		allDigs[fillTime].SetActive(false);
    }
	
}
