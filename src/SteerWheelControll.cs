/*
 * Turns one finger's horizontal drag into a shared steering value from -1 to 1. setSteerControl
 * starts or stops a drag for a chosen finger index, move updates the value while that finger
 * moves, and Update eases the value back to zero once control is off.
 */
using UnityEngine;

public class SteerWheelControll : MonoBehaviour {	

	// константы дистанции
	private AllParametres allParametres;
	private float distanceForFullSteer = 10f;

    // Игнорирование едитса Что бы не крутил просто так на месте
	public float ignoringPerCent = 0.1f;

    public bool steerControl;

    public Transform steerWheel;
    
	private Vector2 startTapPosition;
    private Vector2 realtimePosition;

    private float stateSide;
    private float ignoringDistance;

    private float distance; // Расстояние с начала

    /// <summary>
    /// Static, so one value is shared by all instances. Its sign comes from stateSide and its size
    /// from the clamped drag distance.
    /// </summary>
    public static float distanceRate = 0f; // Значение руля силы от -1 до 1

    public float dampingSteerStep   = 0.05f;  // насколько уменьшается ход руля

    private float steerIndex;

    // Use this for initialization
    void Start () {
		// подтягиваем константы
		allParametres = GameObject.FindWithTag ("par").GetComponent<AllParametres> ();
		distanceForFullSteer = allParametres.distanceForFullSteer;

		// расчитываем область игнора
		ignoringDistance = distanceForFullSteer * ignoringPerCent;
    }

    /// <summary>
    /// The state and the finger index are stored before any early return. A null event or a
    /// different finger therefore still switches control on, but it keeps the previous start
    /// position.
    /// </summary>
    public void setSteerControl(bool state, FingerDownEvent e, float steerIndexDyn = -1)
    {
        steerIndex = steerIndexDyn;

        this.steerControl = state;
        
        if (this.steerControl)
        {
            if(e == null)
            {
                return;
            }

            if (e.Finger.Index != steerIndex)
            {
                return;
            }
            
            
            startTapPosition = e.Finger.Position; // Записываем входную точку на экране
            distanceRate = 0f;
            distance = 0f;
            stateSide = 0;
            
        }
    }

    public void move(FingerMotionEvent move)
    {
        if (!steerControl)
        {
            return;
        }

        if (move.Finger.Index != steerIndex)
        {
            return;
        }

        realtimePosition = move.Finger.Position;

        if (startTapPosition.x < realtimePosition.x)
        {
            stateSide = 1;
        }
        else if (startTapPosition.x > realtimePosition.x)
        {
            stateSide = -1;
        }
        else
        {
            stateSide = 0;
        }

        // Passing the start y for both points leaves the x offset as the only difference between
        // them, so vertical finger movement does not steer.
        distance = SimpleMath.distance(startTapPosition.x, startTapPosition.y, realtimePosition.x, startTapPosition.y);
        
        

        // area
        if (distance > distanceForFullSteer)
        {
            distance = distanceForFullSteer;
        }

        if (distance < ignoringDistance)
        {
            distance = 0;
        }
       
        
        // For example, with a full-steer distance of 10 and an ignore share of 0.1, drags under 1
        // give 0. A drag 4 to the left gives 0.4 × -1 = -0.4, and a drag of 15 to the right is
        // clamped to 1.
        distanceRate = (distance / distanceForFullSteer) * stateSide;
    }

    // Update is called once per frame
    void Update () {
        // если руль не двигается, то уменьшается его ход
        if (!steerControl)
        {
            // stateSide keeps the last drag direction, which tells which way to step toward zero.
            // The step is applied once per frame, not scaled by time: 0.12 with a 0.05 step goes
            // to 0.07, then 0.02, then 0.
            if (stateSide == 1)
            {
                if (distanceRate - dampingSteerStep <= 0)
                {
                    distanceRate = 0;
                    stateSide = 0;
                }
                else
                {
                    distanceRate -= dampingSteerStep;
                }
            }
            else if (stateSide == -1)
            {
                if (distanceRate + dampingSteerStep >= 0)
                {
                    distanceRate = 0;
                    stateSide = 0;
                }
                else
                {
                    distanceRate += dampingSteerStep;
                }
            }
        }
        
    }
}
