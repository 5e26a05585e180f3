/*
 * Holds the hill's five soil pieces in a list. They are hidden on Awake and on Ready, and Fill
 * shows the piece at index fillTimes.
 */
using UnityEngine;
using System.Collections.Generic;


using Spine;


public class TPSceneD5_Hill : MonoBehaviour {


    public GameObject Soil01;
	public GameObject Soil02;
	public GameObject Soil03;
	public GameObject Soil04;
	public GameObject Soil05;
	
	/// <summary>
	/// Filled in Awake in Soil01 to Soil05 order, so fillTimes 0 maps to Soil01.
	/// </summary>
	List<GameObject> Soils = new List<GameObject>();
	
	public int fillTimes = 0;
    
    private SkeletonAnimation sand_skeletonAnimation;

	// Use this for initialization
	public void Awake()
	{
		Soils.Add(Soil01);
		Soils.Add(Soil02);
		Soils.Add(Soil03);
		Soils.Add(Soil04);
		Soils.Add(Soil05);
		foreach (GameObject s in Soils)
		{
			s.SetActive(false);
		}
	}
	void Start () {
	
	}
	

	
	public void Ready()
	{

        foreach (GameObject s in Soils)
        {
			s.SetActive(false);
        }
	}
	
	public void Fill()
	{
		// Once fillTimes equals the list count the call does nothing, which keeps the index inside
		// the list.
		if(fillTimes == Soils.Count)
		{
			return;
		}
		Soils[fillTimes].SetActive(true);
		
    }
    

	
}
