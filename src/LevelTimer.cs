using UnityEngine;

/// <summary>
/// Shows the time on the way, counted from when it is enabled (StartTimer enables it when the
/// countdown ends).
/// </summary>
public class LevelTimer : MonoBehaviour 
{
	public UILabel timeLabel;
	private float timeOnWay;

	void OnEnable()
	{
		timeOnWay = 0f;
	}

	void Update () 
	{
		timeOnWay += Time.deltaTime;
		timeLabel.text = (int)timeOnWay / 60 + ":" + ((int)timeOnWay % 60).ToString ("00");
	}
}
