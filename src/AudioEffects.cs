using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Music crossfades and sound effects; registered as the static instance in Start.
/// </summary>
public class AudioEffects : MonoBehaviour 
{
	//объекты со звуками
	public AudioSource horn;
	public AudioSource engine;
	public AudioSource mainMenu;
	public AudioSource rock;
	public AudioSource dubstep;
	public AudioSource club;
	public AudioSource carCrash;
	//активный звук
	public AudioSource targetMusic;

	private static  AudioEffects thisAudioEffects;
	private float fadeIN = 0.7f;
	private float fadeOUT = 1.0f;
	private float fadeProgress = 1f;
	private float fadeDirection = 1.0f;
	private float step;
	private string state = string.Empty; //текущий трек
	private string stateNext = string.Empty; // следующий, на который переключ.
	private bool update;
	//музыкальные треки для меню и игры
	public string menuMusic;
	public string gameMusic;
	
	private string stateMain;
	private float volumeScale = 0.7f;
	
	private Saver saver;

	private static  Dictionary<string , int> ao;


	// Use this for initialization
	void Start () 
	{
		thisAudioEffects = this;

		saver = Saver.getSaver ();

		// Track names are read from saved data under "music" and matched by name in playMusic.
		menuMusic = saver.getLevelData ("music", "menu");
		gameMusic = saver.getLevelData ("music", "game");

	}


	//открыли ниту
	public void  playHorn()
	{
		horn.Play();
	}

	//вкл двиг
	public void  startEngine( bool start  )
	{
		if (start)
		{
			engine.Play ();
		} else
		{
			engine.Stop();
		}
		
	}

	/// <summary>
	/// Only the active channel switches now; the other channel's name waits for checkTrigger.
	/// </summary>
	public void  setMusic( string name,bool  menu )
	{
		Debug.Log ("setMusic " + name + "  " + menu);

		if (menu)
		{
			menuMusic = name;
				
			if (stateMain == "menu")
				fadeAudio (menuMusic, true);
			
		} else
		{
			gameMusic = name;

			if (stateMain == "game")
				fadeAudio (gameMusic, true);
		}

	}

	//врезались
	public void  carCrashPlay()
	{
		carCrash.Play();
	}

	//как меняются звуки
	public void  setEnginePitch( float pitch )
	{
		engine.pitch = pitch;
	}

	//выбрать трек из канала
	private void  playMusic()
	{
		// Any unknown name, including empty, falls back to mainMenu, as "extreme" does.
		switch (state)
		{
		case "extreme":
			targetMusic = mainMenu;
			break;
		case "rock":
			targetMusic = rock;
			break;
		case "dubstep":
			targetMusic = dubstep;
			break;
		case "club":
			targetMusic = club;
			break;
		default:
			targetMusic = mainMenu;
			break;
		}
	}

	/// <summary>
	/// Repeating the current state returns early, so this can be called on every scene load.
	/// </summary>
	public void  checkTrigger( string _state )
	{
		//выбрать другой трек или пойти солдатом дальше
		if (stateMain == _state)
		{
			return;
		}

		stateMain = _state;

		if (_state == "menu")
		{
			//выбрать пользовательский трек
			fadeAudio (menuMusic, true);
		} else if (_state == "game")
		{
			fadeAudio (gameMusic, true);
		}
	}

	/// <summary>
	/// With fade true the current track stops and the new one ramps up from 0. With fade false the
	/// current track ramps down and _state waits in stateNext until the ramp ends.
	/// </summary>
	private void  fadeAudio( string _state, bool fade )
	{
		//если трек тот же -- выйти
		if (state == _state)
			return;

		//если стейта нет // или false

		if ((state == string.Empty) || fade)
		{
			//если исходный трек существует -- остановить
			if (targetMusic != null)
			{
				targetMusic.Stop ();
			}

			//выбрать новый из состояния
			state = _state;
			stateNext = string.Empty;

		} else
		{	//продолж. работу с текущ.и сл.
			stateNext = _state;
		}

		Debug.Log ("next sound: " + state + "   " + stateNext);
		playMusic ();

		float startVolume;
		if (fade)
		{
			startVolume = 0f;
			//степ для нарастания 
			fadeDirection = 1;
		} else
		{
			startVolume = targetMusic.volume;
			//степ для затухания 
			fadeDirection = -1f;
		}
		// Volume is scaled by volumeScale, so a full fade-in ends near 0.7, not 1.
		targetMusic.volume = startVolume * volumeScale;

		if (!targetMusic.isPlaying)
		{
			targetMusic.Play ();
		}

		fadeProgress = 0f;
		// fadeProgress moves 0.009 per frame, so a ramp takes about 112 frames, and volume moves
		// 0.0063 per frame.
		step = 0.009f * fadeDirection;
		update = true;
		Debug.Log ("Target sound: " + targetMusic);
	}

	//вызов метода для обновления текущ. треков
	public void  Update()
	{
		if (update)
		{
			if (fadeProgress < 1)
			{
				targetMusic.volume += step * volumeScale;
				// Progress is counted as an absolute value, so it ends the same way for fade-in
				// and fade-out.
				fadeProgress += step > 0f ? step : -step;
				//выйти
				if (targetMusic.volume <= 0f)
				{
					targetMusic.Pause ();
				}
			} else
			{
				update = false;
						
				// A queued track starts only after the current ramp has finished.
				if (stateNext != string.Empty)
				{
					//переключиться на следующий трек
					fadeAudio (stateNext, true);
				}
			}
		}
	}

	// получить экземпляр класса
	public static  AudioEffects getAudioEffects()
	{
		return thisAudioEffects;
	}

}
