/*
 * Keeps the best score per level in a 100-slot list indexed by level number minus one, plus a
 * static total of all slots that is recomputed whenever a slot rises.
 */
using UnityEngine;
using System.Collections;

public class LevelScores : MonoBehaviour 
{
	public ArrayList allScores = new ArrayList();
	public static float totalScores = 0;

	private static LevelScores levelScores;

	void Awake()
	{
		levelScores = this;
		for (int i = 0; i < 100; i++) 
		{
			allScores.Add(0f);
		}
	}

	/// <summary>
	/// Returns true only when the score beats the stored one, and negative scores count as 0; for
	/// example, level 3 scoring 50 over a stored 20 writes slot 2 and recomputes the total.
	/// </summary>
	public bool setNewLevelScore(float score, float levelNum)
	{

		if (score < 0)
			score = 0;

		if ((float)allScores[(int)(levelNum - 1)] < score)
		{
			allScores[(int)(levelNum - 1)] = score;
			totalResum ();
			return true;
		}
		return false;
	}

	public void totalResum()
	{
		totalScores = 0;
		for(int i = 0; i<100;i++)
		{
			totalScores+=(float)allScores[i];
		}
	}
	
	public static LevelScores getLevelScores()
	{
		return levelScores;
	}
}
