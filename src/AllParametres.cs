/*
 * Holds the inspector-set values for driving, steering, parking, scoring, start delay and engine
 * pitch. It also exposes the most recently awakened instance through a static getter. Awake hands
 * the tutorial level list to LevelLoader1, and Start keeps the object alive across scene loads.
 */
using UnityEngine;

public class AllParametres : MonoBehaviour 
{
	public bool PCdebug = false;
	public string[] stepTitles;
	private static AllParametres allParam;
	public bool  smallSteerEnable  = true;
	public float motorForce = 40;
	public float wheelMass = 2;
	public float topSpeed = 30;
	public float lowSteerAtSpeed = 30;
	public float maxSteer = 40;
	public float lowSteer = 10;
	public float parkingDelay = 4f;
	public float parkingWrongAngle = 40f;
	public float[] levelsWithTutorial;
	public string textForScore = "your scores"; 
	public float scoringDuration = 2f;
	public string textAboutLevel = "level";
	public float startDelay = 4f;
	// параметры железки:
	public float distanceForFullSteer = 140;	
	
	public float  minPitch = 0.6f ; //минимальный pitch двигателя
	public float  maxPitch = 1.2f;	 //максимальный
		

	void  Awake ()
	{
		// при каждой загрузке переназначение
		allParam = this;
		// LevelLoader1.loadTutorial loops over this static array, so it stays null until some
		// AllParametres has run Awake.
		LevelLoader1.levelsWithTutorial = levelsWithTutorial;
	}

	void  Start()
	{
		// не удаляем, если сцена поменялась
		DontDestroyOnLoad(this);
	}


	
	/// <summary>
	/// Returns null until an instance has run Awake.
	/// </summary>
	public static AllParametres getAllParams()
	{
		return allParam;
	}


	void  Update ()
	{
	
	}

}
