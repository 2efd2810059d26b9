using UnityEngine;

public class SubmitButton : MonoBehaviour
{
    public static float totalScore = 0;
    
    public UILabel totalScoreLabel;

    // Use this for initialization
    void Awake()
	{
	
	}

    void OnEnable()
    {
        // Sync on enable, so the label is right before the first FixedUpdate.
        totalScore = LevelScores.totalScores;
        totalScoreLabel.text = "Total score: "+ totalScore;
    }

	// Update is called once per frame
	void FixedUpdate () {
        // The label text is rebuilt only when the score changes.
        if (LevelScores.totalScores != totalScore)
        {
            totalScore = LevelScores.totalScores;
            totalScoreLabel.text = "Total score: " + totalScore;
        }
    }

    // A tap goes to the score submission through LevelLoader.
    void OnTap(TapGesture gesture)
    {
        LevelLoader1.submit = true;
        Application.LoadLevelAsync("LevelLoader");
    }
}
