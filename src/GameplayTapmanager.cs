using UnityEngine;

/// <summary>
/// Empty component; neither Unity callback has a body.
/// </summary>
public class GameplayTapmanager : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
