/*
 * Drives the stub engine from standard input. start builds the persistent Par object with its
 * parametres, sound, score and leaderboard components and loads the first scene, and then each
 * typed line goes to command. Engine.objects is the shared world: every GameObject constructor
 * adds to it, name lookups search it, and load empties it of all but Par and its children before
 * building the next scene. Scripts ask for a scene through Application.levelAsked, and only the
 * frames command acts on that request, between frames. New objects do nothing until the next frame
 * wakes them.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Example host: does the engine's part for the game. It makes the persistent object "Par", builds
/// each scene that the code names (blank placeholders stand for art), runs frames and passes typed
/// player input on, one command a line: frames N, tap NAME, send NAME METHOD [ARG], hit NAME OTHER, show.
/// </summary>
public static class Host
{
	public static string scene;

	public static void Main()
	{
		start();
		string line;
		while ((line = Console.ReadLine()) != null)
			command(line);
	}

	public static void start()
	{
		GameObject par = new GameObject("Par");
		par.tag = "par";
		// Marks Par persistent, so Engine.unloadScene keeps it and, through its root check, also
		// keeps the sound objects made as Par's children.
		GameObject.DontDestroyOnLoad(par);
		AllParametres parametres = par.AddComponent<AllParametres>();
		parametres.stepTitles = new string[] { "3", "2", "1", "GO" };
		parametres.levelsWithTutorial = new float[] { 1 };
		AudioEffects audio = par.AddComponent<AudioEffects>();
		audio.horn = sound("horn", par);
		audio.engine = sound("engine", par);
		audio.mainMenu = sound("mainMenu", par);
		audio.rock = sound("rock", par);
		audio.dubstep = sound("dubstep", par);
		audio.club = sound("club", par);
		audio.carCrash = sound("carCrash", par);
		par.AddComponent<LevelScores>();
		par.AddComponent<LeaderBoard>();
		load("LevelLoader");
	}

	public static void command(string line)
	{
		// Runs of spaces give no empty words, so "tap   Total" becomes ["tap", "Total"]. A first
		// word not matched below does nothing, and a command missing its argument throws when
		// words[1] is read.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "frames":
				for (int i = int.Parse(words[1]); i > 0; i--)
				{
					Engine.frame();
					// The asked scene is built only after the whole frame has run, so the old
					// scene's scripts finish that frame; if two scenes are asked for in one frame,
					// only the last name is kept.
					if (Application.levelAsked != null)
						load(Application.levelAsked);
				}
				break;
			case "tap":
				// Find sees only active objects. With no match, target is null: the finger events
				// still go out with a null Selection, and the OnTap send then throws.
				GameObject target = GameObject.Find(words[1]);
				// Finger down goes to every active object, not only the target, with the target as
				// Selection; finger up follows, then OnTap goes to the target alone. LevelTests
				// counts one OK from Button for a tap on Wall and two for a tap on Button. The
				// ToArray copy keeps the loop valid if a handler makes new objects.
				foreach (GameObject go in Engine.objects.ToArray())
					if (go.activeInHierarchy)
						go.SendMessage("OnFingerDown", new FingerDownEvent { Selection = target });
				foreach (GameObject go in Engine.objects.ToArray())
					if (go.activeInHierarchy)
						go.SendMessage("OnFingerUp", new FingerUpEvent { Selection = target });
				target.SendMessage("OnTap", new TapGesture());
				break;
			case "send":
				GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? argument(words[3]) : null);
				break;
			case "hit":
				GameObject.Find(words[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find(words[2]) });
				break;
			case "show":
				Console.WriteLine("scene " + scene);
				foreach (GameObject go in Engine.objects)
					if (go.activeInHierarchy)
						Console.WriteLine(go.name + describe(go));
				break;
		}
	}

	/// <summary>
	/// Tries bool, then an invariant-culture float, then an active object of that name, and falls
	/// back to the word itself: "True" gives true, "1e2" gives 100f, "Cone2" gives the cone's
	/// GameObject and "Bob" gives the string.
	/// </summary>
	private static object argument(string word)
	{
		bool flag;
		float number;
		if (bool.TryParse(word, out flag))
			return flag;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			return number;
		return (object)GameObject.Find(word) ?? word;
	}

	private static string describe(GameObject go)
	{
		string text = "";
		Transform t = go.transform;
		if (!t.localPosition.Equals(default(Vector3)))
			text += " at " + t.localPosition;
		if (t.localEulerAngles.z != 0)
			text += " turned " + t.localEulerAngles.z;
		if (!t.localScale.Equals(new Vector3(1, 1, 1)))
			text += " scaled " + t.localScale;
		// Each component adds at most one part, by the first branch it matches. UILabel and
		// AudioSource come before the Behaviour test, so a disabled label still shows its text, a
		// disabled source never shows "off", and a stopped source adds nothing.
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel)
				text += " \"" + ((UILabel)c).text + "\"";
			else if (c is AudioSource)
				text += ((AudioSource)c).isPlaying ? " playing at volume " + ((AudioSource)c).volume : "";
			else if (c is Behaviour && !((Behaviour)c).enabled)
				text += " " + c.GetType().Name + " off";
			else if (c is WheelCollider)
				text += " torque " + ((WheelCollider)c).motorTorque;
			else if (c is Rigidbody && ((Rigidbody)c).isKinematic)
				text += " kinematic";
			else if (c is BoxCollider && ((BoxCollider)c).isTrigger)
				text += " trigger";
		}
		return text;
	}

	// Loads a scene as the engine does: every object goes but the persistent ones.
	public static void load(string name)
	{
		// Cleared first so that the frames loop does not load this scene again after the next
		// frame.
		Application.levelAsked = null;
		Engine.unloadScene();
		scene = name;
		// Checked in this order because "LevelLoader" and "LevelMap" also start with "Level"; a
		// name that matches none of these leaves only Par and its children.
		if (name == "LevelLoader")
			make("LevelLoader").AddComponent<LevelLoader1>();
		else if (name == "MainMenu")
			make("MainMenu").AddComponent<MainMenu>();
		else if (name == "LevelMap")
			levelMap();
		else if (name == "SubmitScore")
			submitScore();
		else if (name.StartsWith("Tutorial"))
			make("Tutorial").AddComponent<TutorialTapManager>().tapDetector = make("TapDetector");
		else if (name.StartsWith("Level"))
			level();
	}

	private static void levelMap()
	{
		foreach (string number in new string[] { "1", "2" })
		{
			GameObject button = make(number);
			LevelSaveTrigger trigger = button.AddComponent<LevelSaveTrigger>();
			trigger.blockTexture = make(number + "Block", button);
			trigger.levelNumText = make(number + "Number", button);
			trigger.levelScoreText = make(number + "ScoreText", button);
			trigger.levelScore = label(number + "Score", button);
			trigger.anchor = button.AddComponent<UIAnchor>();
		}
		GameObject total = make("Total");
		total.AddComponent<SubmitButton>().totalScoreLabel = total.AddComponent<UILabel>();
		GameObject anchored = make("Anchored");
		anchored.AddComponent<UIAnchor>();
		anchored.AddComponent<AnchorStoper>();
	}

	private static void submitScore()
	{
		// Panels are roots and the labels are their children, so hiding a panel also hides its
		// labels from Find; LeaderboardTests checks which panels are findable.
		CheckNameManager manager = make("CheckName").AddComponent<CheckNameManager>();
		manager.loadingPanel = make("LoadingPanel");
		manager.nameTypePanel = make("NamePanel");
		manager.errorPanel = make("ErrorPanel");
		manager.scoreSaved = make("ScoreSavedPanel");
		manager.leaderboardPanel = make("LeaderboardPanel");
		manager.warningLabel = label("Warning", manager.nameTypePanel);
		manager.playerName = label("PlayerName", manager.scoreSaved);
		manager.playerScore = label("PlayerScore", manager.scoreSaved);
		manager.names = new UILabel[10];
		manager.scores = new UILabel[10];
		for (int i = 0; i < 10; i++)
		{
			manager.names[i] = label("Name" + (i + 1), manager.leaderboardPanel);
			manager.scores[i] = label("Score" + (i + 1), manager.leaderboardPanel);
		}
	}

	private static void level()
	{
		StartTimer timer = make("StartTimer").AddComponent<StartTimer>();
		timer.startTimer = make("StartTimerPanel");
		timer.textCounter = label("Counter", timer.startTimer);
		timer.levelName = label("LevelName", timer.startTimer);
		timer.levelTimerGameObj = make("LevelTimer");
		timer.levelTimer = timer.levelTimerGameObj.AddComponent<LevelTimer>();
		timer.levelTimer.timeLabel = timer.levelTimerGameObj.AddComponent<UILabel>();
		// The level timer starts disabled on an inactive object, so Find misses it until the
		// countdown ends. LevelTests uses this to count the countdown's frames, and it reads the
		// time from the label on this same object.
		timer.levelTimer.enabled = false;
		timer.levelTimerGameObj.SetActive(false);
		timer.gazPedal = make("GasPedal").AddComponent<BoxCollider>();
		timer.brakePedal = make("BrakePedal").AddComponent<BoxCollider>();

		make("SteerWheel").AddComponent<SteerWheelControll>().steerWheel = make("Wheel").transform;

		JoystickControl joystick = make("Joystick").AddComponent<JoystickControl>();
		joystick.joystickBack = make("JoystickBack").transform;
		joystick.joystickBack.gameObject.AddComponent<UITexture>();
		// The back's x scale of 200 stands for its width; LevelTests expects the knob at x 100,
		// half of that.
		joystick.joystickBack.localScale = new Vector3(200, 200, 1);
		joystick.joystickMain = make("JoystickKnob").transform;

		make("Cameras").AddComponent<CameraSwitch>().allCameras = new Camera[] {
			make("Camera1").AddComponent<Camera>(), make("Camera2").AddComponent<Camera>() };

		GameObject car = make("Car");
		ScreenControl screen = make("Screen").AddComponent<ScreenControl>();
		screen.loseScreen = make("LoseScreen");
		screen.loseText = label("LoseText", screen.loseScreen);
		// Reasons are array indexes, so the array needs at least five entries for reason 4, the
		// crash; the screen stays inactive until it is shown.
		screen.loseReasons = new string[] { "", "", "", "", "You crashed!" };
		screen.loseScreen.SetActive(false);
		car.AddComponent<CollisionControl>().screenControl = screen;
		// Wall is the only object on layer 12. LevelTests expects a hit on Wall to crash the car,
		// and a hit on Cone1, which is on layer 0, not to.
		make("Wall").layer = 12;

		GameObject cones = make("Cones");
		cones.AddComponent<ConeManager>();
		for (int i = 1; i <= 3; i++)
			make("Cone" + i, cones).AddComponent<ConeScript>();

		make("Barrier").AddComponent<BarrierController>().barrier = make("BarrierArm").transform;

		TrainController train = make("Train").AddComponent<TrainController>();
		train.locomotive = make("Locomotive").transform;
		train.locomotive.gameObject.AddComponent<Rigidbody>();
		train.lastStation = make("LastStation").transform;
		train.lastStation.localPosition = new Vector3(100, 0, 0);
		train.wheelRR = make("WheelRR", train.locomotive.gameObject).AddComponent<WheelCollider>();
		train.wheelRL = make("WheelRL", train.locomotive.gameObject).AddComponent<WheelCollider>();
		train.wagons = new Rigidbody[] { make("Wagon1").AddComponent<Rigidbody>(), make("Wagon2").AddComponent<Rigidbody>() };

		WrongAngleAlert alert = make("WrongAngle").AddComponent<WrongAngleAlert>();
		alert.wrongAlert = make("WrongAlert");
		alert.wrongAlertTexture = make("WrongAlertTexture");

		StopSignalControl stop = make("StopSignal").AddComponent<StopSignalControl>();
		stop.stopSignal = make("StopSign");
		stop.wheelRR = make("CarWheelRR", car).AddComponent<WheelCollider>();
		make("Button").AddComponent<ButtonScript>();
		make("TapManager").AddComponent<GameplayTapmanager>();
	}

	private static GameObject make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	private static UILabel label(string name, GameObject parent)
	{
		return make(name, parent).AddComponent<UILabel>();
	}

	private static AudioSource sound(string name, GameObject parent)
	{
		return make(name, parent).AddComponent<AudioSource>();
	}
}
