using UnityEngine;

public class MainMenu : MonoBehaviour 
{

	//переделка координат для подходящ. разресения экрана
	private Rect ScrRect(float x, float y, float wd, float ht)
	{
		// Fractions of the screen become pixels: x 0.5 on a 1280-wide screen gives 640.
		return new Rect(x*Screen.width, y*Screen.height, wd*Screen.width, ht*Screen.height);
	}




	// Use this for initialization
	void Start () 
	{
	
	}
	
	void startGui()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
