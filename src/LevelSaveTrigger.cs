/*
 * Sets up one level button on the level map, using its GameObject name as the level number. It
 * reads the saved score, opens the button for level 1 or for any score of zero or more, and locks
 * it otherwise. It then reports the score to LevelScores. A tap on an open button starts that
 * level through the LevelLoader scene.
 */
using UnityEngine;

public class LevelSaveTrigger : MonoBehaviour {

	public bool blocked = false;
	public GameObject blockTexture;
	public UILabel levelScore;
	public GameObject levelNumText;
	public GameObject levelScoreText;
	public UIAnchor anchor;

	private static  LevelScores levelScores;
	private float levelNum;
	private Saver saver = Saver.getSaver();


	// Use this for initialization
	void Start () 
	{
		if (levelScores == null)
		{
			levelScores = LevelScores.getLevelScores ();
		}

		// A negative saved score locks the button (except for level 1) and is shown and reported
		// as 0.
		float score = float.Parse(saver.getLevelData (this.gameObject.name, "score"));

		levelNum = float.Parse (this.gameObject.name); 

		if (levelNum == 1 || score >= 0)
		{
			blockTexture.SetActive(false);
			levelNumText.SetActive(true);
			levelScoreText.SetActive(true);
			blocked = false;
		} else
		{
			blockTexture.SetActive(true);
			levelNumText.SetActive(false);
			levelScoreText.SetActive(false);
			blocked = true;
		}

		if (score < 0)
		{
			score = 0;
		}

		levelScore.text = score.ToString();

		levelScores.setNewLevelScore (score, levelNum);

		anchor.enabled = false;
	}

	// A tap on an open level starts it through LevelLoader.
	void OnTap(TapGesture gesture)
	{
		if (!blocked)
		{
			LevelLoader1.fromLevelMapNum = this.gameObject.name;
			LevelLoader1.fromLevelMap = true;
			Application.LoadLevelAsync("LevelLoader");
		}
	}

}
