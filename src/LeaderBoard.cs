/*
 * Wraps the App42 score board service for one game name. Each request resets its callback's state
 * to -1, then passes that callback to the asynchronous service call. Callers such as
 * CheckNameManager poll the getters every frame until the state is 0 or higher. The static
 * instance is set in Awake, but the services and callbacks are built in Start, so a request made
 * before Start would find null fields.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.game;
using AssemblyCSharp;

public class LeaderBoard : MonoBehaviour 
{
	private ServiceAPI api;
	private GameService gameService;
	private ScoreBoardService scoreBoardService;
	private ScoreService scoreService;
	private ScoreBoardResponse callback;
	public NickNameResponse nicknameCallback;
	public PlainCallback plainCallback;
	public LeaderboardCallback leaderboardCallback;

	public static  LeaderBoard leaderBoard;
	private string gameName = "leaderBoard";

	// Use this for initialization
	
	void Awake()
	{
		leaderBoard = this;
	}

	void Start () 
	{
		Debug.Log ("start leaderboard");
		api = new ServiceAPI( "YOUR_APP42_API_KEY", "YOUR_APP42_SECRET_KEY"); 
		gameService = api.BuildGameService ();
		scoreBoardService = api.BuildScoreBoardService ();
		scoreService = api.BuildScoreService ();
		
		nicknameCallback = new NickNameResponse ();
		plainCallback = new PlainCallback ();
		leaderboardCallback = new LeaderboardCallback ();
	}

	//проверка ника
	public void checkNickname(string nickname)
	{
		// Resetting before the call keeps a poll from taking the previous request's result as this
		// one's.
		nicknameCallback.state = -1;

		scoreBoardService.GetScoresByUser (gameName, nickname, nicknameCallback);
	}

	//сохранение счета в таблицу
	public void saveScore(string nickname, float score)
	{
		plainCallback.state = -1;
			
		scoreBoardService.SaveUserScore (gameName, nickname, score, plainCallback);
	}


	//запрос таблицы
	public void leaderboardReq()
	{
		leaderboardCallback.state = -1;
			
		// Asks for the top 10 entries, which matches the 10 rows that CheckNameManager fills.
		scoreBoardService.GetTopNRankings (gameName, 10, leaderboardCallback);
	}

	//проверка состояния ника
	public int getNicknameExists()
	{
		return nicknameCallback.state;
	}

	//проверка состояния лиддерборда
	public int getLeaderboardCallbackState()
	{
		return leaderboardCallback.state;
	}

	//проверка состояния сохранения
	public int getSaveCallbackState()
	{
		return plainCallback.state;
	}

	public static LeaderBoard getLeaderBoard()
	{
		Debug.Log ("get leaderboard");
		return leaderBoard;
	}



	// Update is called once per frame
	void Update () 
	{
	
	}

}
