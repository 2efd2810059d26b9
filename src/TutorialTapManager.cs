using UnityEngine;

public class TutorialTapManager : MonoBehaviour {
    
    public GameObject tapDetector;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnFingerUp( FingerUpEvent e )
	{
		// Only a finger lifted over tapDetector leaves the tutorial. The flag is set before the
		// LevelLoader scene loads.
		if(e.Selection == this.tapDetector){
			LevelLoader1.fromLevelMap = true;
			Application.LoadLevelAsync("LevelLoader");
		}
		
	}
	
	void OnFingerDown( FingerDownEvent e )
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
