/*
 * Keeps one of the assigned cameras enabled and moves to the next one on each nextCamera call.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour
{
	public Camera[] allCameras;
	/// <summary>
	/// One-based index: 1 maps to allCameras[0], and nextCamera wraps past the last one back to 1,
	/// so three cameras go 1, 2, 3, 1.
	/// </summary>
	private int currentCamera = 1;


	// Use this for initialization
	
	void Start () 
	{
		foreach (Camera c in allCameras)
		{
			c.enabled = false;
		}

		allCameras[currentCamera - 1].enabled = true;

	}
	
	public void  nextCamera()
	{
		currentCamera ++;
		if (currentCamera > allCameras.Length)
			currentCamera = 1;

		foreach (Camera c in allCameras)
		{
			c.enabled = false;
		}
		
		allCameras[currentCamera - 1].enabled = true;
	}
	
	// Update is called once per frame
	void  Update () 
	{
	
	}
}
