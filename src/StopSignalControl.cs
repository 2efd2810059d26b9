/*
 * Holds a stop-signal object and a wheel collider; both callbacks are empty.
 */
using UnityEngine;

public class StopSignalControl : MonoBehaviour {

    public GameObject stopSignal;
    public WheelCollider wheelRR;

	// Use this for initialization
	void Start () {
	
	}
	
	
	void FixedUpdate () {
        
    }
}
