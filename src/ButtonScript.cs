using UnityEngine;

public class ButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	}

	/// <summary>
	/// FingerGestures message handlers; both only log.
	/// </summary>
	void OnFingerDown(FingerDownEvent e)
	{
		Debug.Log ("OK");

	}

	void OnTap(TapGesture gesture)
	{
		Debug.Log ("OK");
	}


	// Update is called once per frame
	void Update () 
	{
	
	}
}
