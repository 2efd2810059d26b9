using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
using AssemblyCSharp;

/// <summary>
/// Runs the nickname and score panels by polling LeaderBoard callback states every frame.
/// </summary>
public class CheckNameManager : MonoBehaviour 
{
	private Saver saver = Saver.getSaver();

	private string name = string.Empty;
	private bool gotName = false;
	private string warningText = "WARNING: You can no longer change nickname!"; 
	private string reTypeText = "WARNING: Name is not available!"; 

	//объ.сцены совместно с эдитором юнити
	public GameObject loadingPanel;
	public GameObject nameTypePanel;
	public GameObject errorPanel;
	public GameObject scoreSaved;
	public GameObject leaderboardPanel;
	
	private static CheckNameManager checkManager;
	private LeaderBoard leaderBoard;
	
	//объ.сцены для тек. ника и счета
	public UILabel warningLabel;

	private string nickname = string.Empty;

	//задействованы в хэндлере 
	private bool waitCallback = false;
	private bool waitSave = false;
	private bool waitLeaderboard = false;

	//объ.сцены для заполнения таблицы
	public UILabel[] names;
	public UILabel[] scores;




	//объекты и методы для работы таблицы лидеров с сервером
	
	//объ.таблицы для вывода топ 10 результатов
	public UILabel playerName;
	public UILabel playerScore;

	// Use this for initialization
	
	void Awake()
	{
		checkManager = this;
	}


	void Start () 
	{

	}

	/// <summary>
	/// Runs on every enable. All panels are hidden first so only one shows. A saved nickname
	/// submits the score at once; otherwise the name panel asks for one.
	/// </summary>
	void OnEnable () 
	{
		if (leaderBoard == null)
		{
			leaderBoard = LeaderBoard.getLeaderBoard ();
		}

		//получить ник из сохраненных
		nickname = saver.getKeyData ("name"); 

		// An empty stored name counts as no nickname.
		if (nickname == string.Empty)
		{
			Debug.Log ("No name");
			gotName = false;
		} else
		{
			gotName = true;
			Debug.Log ("Got name " + nickname);
		}

		//выключить панельки
		nameTypePanel.SetActive (false);
		loadingPanel.SetActive (false);
		errorPanel.SetActive (false);
		scoreSaved.SetActive (false);
		leaderboardPanel.SetActive (false);

		//если имя не сохр.
		if (!gotName)
		{
			nameTypePanel.SetActive (true);
			warningLabel.text = warningText;
		} else
		{
			//если сохранено
			loadingPanel.SetActive (true);
			startSaveScore ();
		}
	}


	//фиксит данные с сервера 
	void Update () 
	{
		//проверка данных о нике

		if (waitCallback)
		{
			// -1 means pending. The wait flag is cleared before handling, so each result is
			// handled once.
			if (leaderBoard.getNicknameExists () >= 0)
			{
				waitCallback = false;
				parceResult (leaderBoard.getNicknameExists ());
			}
		}

		if (waitSave)
		{
			if (leaderBoard.getSaveCallbackState () >= 0)
			{
				waitSave = false;
				saveComplete ( leaderBoard.getSaveCallbackState () );
			}
		}

		//. проверк таблицы лидеров в отдельной вставке, чтоб не подтюнинговать
		if (waitLeaderboard)
		{
			Debug.Log ("Wite leaderboard: " + leaderBoard.getLeaderboardCallbackState ());
			if (leaderBoard.getLeaderboardCallbackState () >= 0)
			{
				waitLeaderboard = false;
				// 1 has the list; 0 (failure) has none and shows the error panel.
				if (leaderBoard.getLeaderboardCallbackState () == 1)
				{
					parseLeaderboard ();
				} else
				{
					errorPanel.SetActive (true);
					loadingPanel.SetActive (false);
				}
			}
		}


	}

	//парсинг
	private void parseLeaderboard()
	{
	
		IList<Game.Score> list = leaderBoard.leaderboardCallback.getScoreList (); 
		
		// Shows at most ten rows. names and scores need at least as many labels as rows shown.
		for (int i = 0; i < 10 && i < list.Count; i++) 
		{
			names [i].text = list [i].GetUserName ();
			scores [i].text = list [i].GetValue () + "";
		}

		showLeaderboard ();
	}
	
	//вывод на гуи
	private void showLeaderboard()
	{
		leaderboardPanel.SetActive (true);
		loadingPanel.SetActive (false);
	}

	
	//метод для запуска поиска таблицы рейтинга
	public void startShowLeaderBoard()
	{
		scoreSaved.SetActive (false);
		loadingPanel.SetActive (true);
		leaderBoard.leaderboardReq ();
		waitLeaderboard = true;

	} 

	//парсинг состояния сохранения данных
	void saveComplete(int state)
	{
		// 0 shows the error panel and 1 shows the saved name and score. Any other value leaves the
		// loading panel on.
		switch (state)
		{
		case 0: 
			errorPanel.SetActive (true);
			loadingPanel.SetActive (false);
			break;
			
		case 1:			
			//запис.доп данные в объекты
			playerName.text = nickname;
			playerScore.text = SubmitButton.totalScore + "";
			scoreSaved.SetActive (true);
			loadingPanel.SetActive (false);
			break;
		}
	}

	//старт проверки ника
	public void startCheckName( string _nickname)
	{
		// Stored before the check so that case 0 saves exactly the name that was checked.
		nickname = _nickname;
		//проверка, ~эхо
		leaderBoard.checkNickname (nickname);
		waitCallback = true;
	}

	//запуск сравнить счет с таблицей
	public void startSaveScore()
	{
		Debug.Log ("Save STARTING");
		leaderBoard.saveScore (nickname, SubmitButton.totalScore);
		waitSave = true;
	}

	//парсинг ответа ника
	void parceResult(int state)
	{
		
		// 0 means the name is free: it is saved locally so it is never asked for again, then the
		// score is submitted. 1 asks again, and 2 shows the error.
		switch (state)
		{
		case 0: //запись в сохраненки 
			
			saver.putKeyData ("name", nickname);
			startSaveScore ();
			//далее обработать результат сохранения
			break;
			
		case 1: //повторить попытку 
			nameTypePanel.SetActive (true);
			warningLabel.text = reTypeText;
			loadingPanel.SetActive (false);
			break;
			
		case 2: //крит. ошибка
			errorPanel.SetActive (true);
			loadingPanel.SetActive (false);
			nameTypePanel.SetActive (false);
			break;
		}
	}

	//метод изменения гуи
	public void setWarningText() 
	{
		// Only sets the text; this class does not check the length.
		warningLabel.text = "Nickname should to be between 3 and 14 chars";
	}

	public static CheckNameManager getCheckManager()
	{
		return checkManager;
	}
}
