using UnityEngine;

/// <summary>
/// Shows the lose screen with the message for a reason number (CollisionControl gives 4 for a crash).
/// </summary>
public class ScreenControl : MonoBehaviour 
{
	public GameObject loseScreen;
	public UILabel loseText;
	// messages by reason number, set in the inspector
	public string[] loseReasons;

	public void showLoseScreen(int reason)
	{
		loseText.text = loseReasons [reason];
		loseScreen.SetActive (true);
	}
}
