/*
 * Pulses an alert texture's scale in and out while startTimer has been called, until stopTimer is
 * called. The alert object starts hidden.
 */
using UnityEngine;

public class WrongAngleAlert : MonoBehaviour {

	private AllParametres allParametres;
	public GameObject wrongAlert;
	public GameObject wrongAlertTexture;

	// Use this for initialization
	void Start () {

		// The full phase length is saved before halving, so the first phase lasts half as long.
		// The pulse then swings evenly around the starting scale.
		this.scaleTime_s = scaleTime;
		scaleTime *= 0.5f;

		scaleNowX = wrongAlertTexture.transform.localScale.x;
		scaleNowY = wrongAlertTexture.transform.localScale.y;

		// выключаем изначально
		wrongAlert.SetActive(false);

	}

	private bool isStart;
	private float scaleTime = 0.5f;
	private float scaleTime_s = 0.5f;
	
	private float side = -1f;
	
	private float scaleStep = 0.003f;
	private float scaleNowX = 1f;
	private float scaleNowY = 1f;

	public void stopTimer(){ // Сделать не активным
		isStart = false;
	}
	public void startTimer(){
		isStart = true;
	}
	
	void FixedUpdate(){
		
		if(!isStart){ // Если вообще стоит не активный
			return;
		}
		
		
		if(scaleTime > 0){
			
			
			scaleTime -= Time.deltaTime;
			
			// With side at -1, subtracting the step grows the scale by 0.003 per physics step.
			// After each flip it shrinks instead.
			scaleNowX = wrongAlertTexture.transform.localScale.x - (scaleStep * side);
			scaleNowY = wrongAlertTexture.transform.localScale.y - (scaleStep * side);
			
			wrongAlertTexture.transform.localScale = new Vector3(scaleNowX, scaleNowY);
			
		}else{
			
			// Reverses the direction and restarts a full-length phase.
			side *= -1;
			scaleTime = scaleTime_s;
		}
	}
}
