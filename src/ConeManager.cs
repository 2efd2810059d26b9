/*
 * Collects the object's direct children as cones at Start, and removes a cone from that list when
 * pushCone is given it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConeManager : MonoBehaviour 
{
	private GameObject pushedCone;
	private int childCount;
	private int counter;
	private  List<GameObject> allCones = new List<GameObject> ();
	private bool isFinded;

	// Use this for initialization
	void Start()
	{
		childCount = this.transform.childCount;
		for(int i = 0; i<childCount;i++)
		{

			allCones.Add(this.transform.GetChild(i).gameObject);
		}
	}
	

	
	public void pushCone(GameObject _pushedCone)
	{
		isFinded = false;
		pushedCone = _pushedCone;
		// counter starts at -1 so that, after the loop, it holds the index of the matching cone;
		// the break keeps that index for removeCone.
		counter = -1;
		foreach(GameObject obj in allCones)
		{
			counter++;
			if(obj == pushedCone)
			{
				isFinded = true;
				Debug.Log ("pushed");
				break;
			}
			
		}
		
		// An object not in the list, or one already removed, leaves the list unchanged.
		if (isFinded)
		{
			removeCone();
		}
	}
	
	private void removeCone()
	{
		allCones.RemoveAt(counter);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

}
