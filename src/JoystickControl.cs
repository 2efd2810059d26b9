/*
 * At Start, measures the scaled width of the joystick background and places the knob half that
 * width to the right of the background's x position, keeping the knob's y.
 */
using UnityEngine;

public class JoystickControl : MonoBehaviour {

	public Transform  joystickMain;
	public Transform joystickBack;


	private float joystickBackWidth;
	private float joystickBackWidthHalf;
	private float joystickBackPositionalX;
	private float steerSide;
	
	// Use this for initialization
	void Start () 
	{
	
		// Width is the texture's relative width times the local x scale; for example, 0.5 × 200
		// gives 100, which puts the knob 50 units right.
		joystickBackWidth = joystickBack.GetComponent<UITexture>().relativeSize.x * joystickBack.localScale.x;
		joystickBackPositionalX = joystickBack.localPosition.x;

		joystickMain.localPosition = new Vector3 (joystickBackPositionalX + joystickBackWidth*0.5f, joystickMain.localPosition.y);
	}



	void FixedUpdate()
	{
		

	}
}
