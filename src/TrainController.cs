/*
 * Drives a train toward a station. Each physics step, until the trip ends, both wheel colliders
 * get motor torque unless the rpm is over the cap. The step then checks the locomotive's distance
 * to the last station. Within 7 units, the locomotive and every listed wagon turn kinematic, which
 * stops the physics motion.
 */
using UnityEngine;

public class TrainController : MonoBehaviour {

    
    public Transform locomotive;
    public Transform lastStation;

    public WheelCollider wheelRR;
    public WheelCollider wheelRL;

    public float motorPower = 30f;
    public float maxSpeed = 10f;

    public bool isFinishedMove;

    public Rigidbody[] wagons;

	// Use this for initialization
	void Start () {
	
	}

    public void checkDistance()
    {
        if(Vector3.Distance(locomotive.position, lastStation.position) < 7f)
        {
            isFinishedMove = true;

            locomotive.rigidbody.isKinematic = true; // Отключаем управляемость поезда

            for (int i = 0; i < wagons.Length; i++)
            {
                wagons[i].isKinematic = true;
            }
        }
    }

    
	// Update is called once per frame
	void FixedUpdate () {
        if (isFinishedMove)
        {
            return;
        }

        // Only the RR wheel's rpm is read, so maxSpeed is compared in rpm.
        if (wheelRR.rpm > maxSpeed)
        {
            wheelRR.motorTorque = 0;
            wheelRL.motorTorque = 0;
            
        }
        else
        {
            wheelRR.motorTorque = motorPower;
            wheelRL.motorTorque = motorPower;
            
        }

        checkDistance();
    }
}
