/*
 * On collision with an object in layer 12, plays the crash sound, stops the engine and asks
 * ScreenControl to show the lose screen with code 4.
 */
using UnityEngine;

public class CollisionControl : MonoBehaviour 
{
	public ScreenControl screenControl;
	private int collisionLayer;
	/// <summary>
	/// Read when the component is created, so it stays null if no AudioEffects has run Start yet;
	/// the null check below covers that.
	/// </summary>
	private AudioEffects audioEffect = AudioEffects.getAudioEffects ();

	void Start()
	{
	

	}

	public void OnCollisionEnter(Collision collision)
	{
		collisionLayer = collision.gameObject.layer;
	
		if (collisionLayer == 12)
		{
			if (audioEffect != null)
			{
				audioEffect.carCrashPlay ();
				audioEffect.startEngine (false);
			}
			
			screenControl.showLoseScreen (4);
		}

	}

}
