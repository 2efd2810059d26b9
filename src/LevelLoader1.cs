using UnityEngine;

/// <summary>
/// Loader scene. Static flags set before loading it choose the next scene; the first matching flag
/// wins, then all are cleared.
/// </summary>
public class LevelLoader1 : MonoBehaviour 
{

	public static float counterLevel = 1;
	private static float maxLevel = 2;
	public static bool restartLevel = true;
	public static bool levelMap = true;

	public static string fromLevelMapNum = string.Empty;

	public string levelName = "Level1";
	public static bool mainMenu = false;
	public static bool submit = false;
	public static bool fromLevelMap = false;
	private string tutState = string.Empty;

	public static Saver saver;
	public static float[] levelsWithTutorial;
	private bool indexed = false;


	void Start()
	{
		// при перходах с сохранением уровня
		// нужен экземпляр класса с сохранениями
		if (saver == null)
		{
			saver = Saver.getSaver ();
		}
		
		
		// определяем следующий уровень в порядке загрузки
		if (fromLevelMap)
		{			
			levelName = "Level" + fromLevelMapNum;
			// fromLevelMapNum must be a number string; float.Parse throws otherwise.
			counterLevel = float.Parse(fromLevelMapNum);
			loadTutorial ();
		} 
		//	если переходим в меню
		else if (mainMenu)
		{
			levelName = "MainMenu";
		} 
		// к карте уровней
		else if (levelMap)
		{
			levelName = "LevelMap";
		} 
		// к гуи для записи
		else if (submit)
		{
			levelName = "SubmitScore";
		} 
		else
		{
			// следующий уровень, если это не перезапуск
			if (!restartLevel)
			{
				// restartLevel starts true, so the first default pass loads level 1 without
				// advancing.
				counterLevel++;
			}
			
			// counterLevel 3 gives "Level3", which is also stored for the tutorial key.
			fromLevelMapNum = counterLevel.ToString ();
			levelName = "Level" + fromLevelMapNum;
			loadTutorial ();
			
			Debug.Log ("Loading level #" + levelName);
		}
		
		Debug.Log ("LOADING: " + levelName);
		// The load is only queued, so the flags below are cleared before the next scene runs.
		Application.LoadLevelAsync(levelName);

		// menu or game music by the scene that loads
		AudioEffects audioEffects = AudioEffects.getAudioEffects ();
		if (audioEffects != null)
		{
			audioEffects.checkTrigger (levelName == "MainMenu" || levelName == "LevelMap" || levelName == "SubmitScore" ? "menu" : "game");
		}
		
		// сбрасываем флаги перехода
		fromLevelMap = restartLevel = levelMap = mainMenu = submit = false;
	}


	/// <summary>
	/// The first time a listed level is reached, Start loads TutorialN instead. "Ntut" is set to "1"
	/// before loading so the tutorial shows once.
	/// </summary>
	void loadTutorial()
	{
		indexed = false;

		// проверяем: для данного уровня предусмотрен тутор?
		for(int i = 0; i < levelsWithTutorial.Length; i++)
		{
			if (levelsWithTutorial [i] == counterLevel)
			{
				indexed = true;
				break;
			}
		} 

		Debug.Log ("INDEXED " + indexed);

		if (indexed && saver != null)
		{
			tutState = saver.getKeyData (fromLevelMapNum + "tut");
			// если тутор для уровня еще не показывали -- запустить
			if (tutState != "1")
			{
				saver.putKeyData (fromLevelMapNum + "tut", "1");
				levelName = "Tutorial" + fromLevelMapNum;
				return;
			}
		}
	} 

}
