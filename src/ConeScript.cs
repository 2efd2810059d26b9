using UnityEngine;

public class ConeScript : MonoBehaviour {


	/// <summary>
	/// Public flag; nothing in this class reads or sets it.
	/// </summary>
	public bool isContacting = false;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
