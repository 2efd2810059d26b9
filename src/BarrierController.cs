/*
 * Swings the barrier about its local z axis each physics step, between about 0 and 90 degrees.
 */
using UnityEngine;

public class BarrierController : MonoBehaviour {

	public Transform barrier;
	private float angleZ;
	public float closingSpeed = 1f;
	private float side = 1;
	

	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate()
	{
		angleZ = barrier.localEulerAngles.z + side*closingSpeed;
		barrier.localEulerAngles = new Vector3 (0,0,angleZ);

		// Unity reports angles in the 0–360 range, so dropping below 0 reads as near 360, and the
		// >180 branch turns the swing back upward.
		if (angleZ > 90 && angleZ < 180)
		{
			side = -1f;
		} else if (angleZ > 180)
			side = 1;

	}
}
