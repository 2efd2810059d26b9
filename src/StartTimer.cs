using UnityEngine;

public class StartTimer : MonoBehaviour {

	// ссылка на настройки игры

	private AllParametres allParametres;

	// ссылки на сущности сцены
	public ScreenRaycaster raycaster;
	private string [] stepTitles;
	private float startDelay = 4f;
	private float stepsTotal = 4f;
	private float timeForStep = 1f; // за 1 секунду смена счетчика

	// подсчет шагов
	private float stepCounter;  
	private float nowStepNum;
	private float nextStepNum;
	private bool isFinished;
	private float timeForLastStep; // особое время для последнего шага
	
	// скрипты счетчика и информации о времени в пути
	public UILabel textCounter;
	public GameObject startTimer;
	public UILabel levelName;
	public LevelTimer levelTimer;
	public GameObject levelTimerGameObj;
	
	public BoxCollider gazPedal;
	public BoxCollider brakePedal;
	public BoxCollider steerDown;
	public BoxCollider steerUp;

	// Use this for initialization
	void Start () {

		// достаем данные об уровнях
		allParametres = GameObject.FindWithTag ("par").GetComponent<AllParametres> ();
		// заимствуем константы
		stepTitles = allParametres.stepTitles;
		startDelay = allParametres.startDelay;
		// One step per title, e.g. a startDelay of 4 with 4 titles gives 1 second per title. An
		// empty stepTitles array makes the index in syncCounters throw.
		timeForStep = startDelay / stepTitles.Length;
		// The last title stays up for only 60% of a step, e.g. 0.6 s for a 1 s step, before the
		// pedals unlock.
		timeForLastStep = timeForStep * 0.6f;

		// отключаем все педали до конца начального таймера
		disablePedals ();

		stepCounter = 0f;
		// Starting at -1 lets the syncCounters call in Start show stepTitles[0] and set the first
		// switch time to one step.
		nowStepNum = -1;
		isFinished = false;

		// показать справочную информацию об уровне
		levelName.text = allParametres.textAboutLevel + " " + LevelLoader1.counterLevel;

		syncCounters();
	}

	// отключаем педали
	private void disablePedals(){
		// The pedals stay triggers until startTimerComplete turns them back into solid colliders.
		gazPedal.isTrigger = true;
		brakePedal.isTrigger = true;
	}
	// активируем педали
	private void activatePedals(){
		gazPedal.isTrigger = false;
		brakePedal.isTrigger = false;
	}

	// полное окончание начального таймера
	private void startTimerComplete(){
		levelTimer.enabled = true;
		levelTimerGameObj.SetActive(true);
		startTimer.SetActive(false);
		// подключаем педали
		activatePedals ();
		// Disabling this component stops FixedUpdate, so completion runs only once.
		this.enabled = false;
	}


	void FixedUpdate () {

		// особый таймер для последнего числа
		if (isFinished) {
			if (timeForLastStep < 0) {
				startTimerComplete ();
			} else {
				timeForLastStep -= Time.deltaTime;
			}
			return;
		}
		// проверка на синхронизацию счетчиков
		if (stepCounter >= nextStepNum) {
			syncCounters ();
		} else {
			// увеличиваем счетчик
			stepCounter += Time.deltaTime;
		}
	}

	private void syncCounters () {

		nowStepNum += 1;
		nextStepNum += timeForStep;

		// измена числа
		textCounter.text = (stepTitles [Mathf.RoundToInt (nowStepNum)]);
		
		// stepsTotal is never read from allParametres, so stepTitles needs at least 4 entries. The
		// switch to the title at index 3 starts the last-step timer.
		if (nowStepNum >= stepsTotal - 1) {
			isFinished = true;
		}
	}


}
