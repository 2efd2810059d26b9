// Stand-in for the FingerGestures touch kit, which cannot be had here: only the members that src/
// and the example host call. The host makes the events from typed input and sends them as messages.
using UnityEngine;

public class Finger
{
	public int Index;
	public Vector2 Position;
}

public class FingerEvent
{
	public Finger Finger = new Finger();
	// The object that the finger touched.
	public GameObject Selection;
}

public class FingerDownEvent : FingerEvent { }

public class FingerUpEvent : FingerEvent { }

public class FingerMotionEvent : FingerEvent { }

public class TapGesture { }

public class ScreenRaycaster : MonoBehaviour { }
