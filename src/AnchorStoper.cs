using UnityEngine;

public class AnchorStoper : MonoBehaviour
{

	public bool instantly = true;
	public int delay = 5;

	// Use this for initialization
	void Start () 
	{
		// When instantly is off, delay counts frames: 5 becomes 500 frames before the anchor is
		// switched off.
		if (instantly)
			GetComponent<UIAnchor> ().enabled = false;
		else
			delay *= 100; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!instantly)
		{
			delay--;
			if (delay < 0)
			{
				GetComponent<UIAnchor> ().enabled = false;
				enabled = false;
			}	
		}
	}
}
