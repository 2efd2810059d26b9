/*
 * Checks the level scene's scripts through the host's commands, each test on a freshly built level
 * or on the level map. Frame counts turn into time at the stub's fixed deltaTime of 0.02 s, so 50
 * frames are one second. Finger events are made directly and handed to the steering script.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void countdownShowsEachTitleThenHandsOverToTheLevelTimer()
	{
		Play.level();
		Assert.Equal("level 1", Play.text("LevelName"));
		Assert.Equal("3", Play.text("Counter"));
		Assert.True(Play.get<BoxCollider>("GasPedal").isTrigger);
		Play.run("frames 60");
		Assert.Equal("2", Play.text("Counter"));
		// Counts on from frame 61, one frame at a time, until the level timer's object is active
		// and so findable.
		int frames = 61;
		for (; Play.find("LevelTimer") == null; frames++)
			Play.run("frames 1");
		// three steps of 50 frames, then 0.6 of a step
		Assert.InRange(frames, 181, 186);
		Assert.Null(Play.find("StartTimerPanel"));
		Assert.False(Play.get<BoxCollider>("GasPedal").isTrigger || Play.get<BoxCollider>("BrakePedal").isTrigger);
		// 75 frames are 1.5 s. The label shows whole seconds, 1 / 60 = 0 minutes and 1 % 60 = 01,
		// so it reads "0:01".
		Play.run("frames 75");
		Assert.Equal("0:01", Play.text("LevelTimer"));
	}

	[Fact]
	public void steeringFollowsItsFingerWithADeadZoneAndSpringsBack()
	{
		Play.level();
		SteerWheelControll steer = Play.get<SteerWheelControll>("SteerWheel");
		steer.setSteerControl(true, finger<FingerDownEvent>(0, 100), 0);
		// Finger 0 moves from x 100. As asserted, a 70-pixel move gives a rate of 0.5, a 10-pixel
		// move falls in the dead zone and gives 0, and a move 200 pixels left is clamped to -1.
		steer.move(finger<FingerMotionEvent>(0, 170));
		Assert.Equal(0.5f, SteerWheelControll.distanceRate, 4);
		steer.move(finger<FingerMotionEvent>(0, 110));
		Assert.Equal(0f, SteerWheelControll.distanceRate);
		steer.move(finger<FingerMotionEvent>(0, -100));
		Assert.Equal(-1f, SteerWheelControll.distanceRate);
		// A move by finger 1, which did not start the steering, leaves the rate as it was.
		steer.move(finger<FingerMotionEvent>(1, 170));
		Assert.Equal(-1f, SteerWheelControll.distanceRate);
		steer.setSteerControl(false, null);
		Play.run("frames 1");
		// After release the rate springs back 0.05 per frame, from -1 to -0.95. The next 20 frames
		// bring it to 0 and keep it there.
		Assert.Equal(-0.95f, SteerWheelControll.distanceRate, 4);
		Play.run("frames 20");
		Assert.Equal(0f, SteerWheelControll.distanceRate);
	}

	private static T finger<T>(int index, float x) where T : FingerEvent, new()
	{
		T e = new T();
		e.Finger.Index = index;
		e.Finger.Position = new Vector2(x, 50);
		return e;
	}

	[Fact]
	public void joystickKnobSitsHalfTheBacksWidthRightOfTheBack()
	{
		Play.level();
		Assert.Equal(100f, Play.find("JoystickKnob").transform.localPosition.x);
	}

	[Fact]
	public void cameraSwitchKeepsOneCameraOnAndWraps()
	{
		Play.level();
		Play.run("send Cameras nextCamera");
		Assert.True(Play.get<Camera>("Camera2").enabled && !Play.get<Camera>("Camera1").enabled);
		Play.run("send Cameras nextCamera");
		Assert.True(Play.get<Camera>("Camera1").enabled && !Play.get<Camera>("Camera2").enabled);
	}

	[Fact]
	public void onlyAHitOnLayer12Crashes()
	{
		Play.level();
		// startEngine true reaches AudioEffects on Par. Cone1 is on layer 0, so its hit must
		// neither show the lose screen nor play the crash sound.
		Play.run("send Par startEngine true", "hit Car Cone1");
		Assert.Null(Play.find("LoseScreen"));
		Assert.False(Play.get<AudioSource>("carCrash").isPlaying);
		Play.run("hit Car Wall");
		Assert.Equal("You crashed!", Play.text("LoseText"));
		Assert.True(Play.get<AudioSource>("carCrash").isPlaying);
		Assert.False(Play.get<AudioSource>("engine").isPlaying);
	}

	[Fact]
	public void barrierReversesPastNinetyAndTurnsForwardAgain()
	{
		Play.level();
		Play.run("frames 94");
		Assert.Equal(87f, Play.find("BarrierArm").transform.localEulerAngles.z);
		Play.run("frames 95");
		Assert.Equal(4f, Play.find("BarrierArm").transform.localEulerAngles.z);
	}

	[Fact]
	public void trainDrivesUpToMaxSpeedAndStopsForGoodAtTheLastStation()
	{
		Play.level();
		WheelCollider wheel = Play.get<WheelCollider>("WheelRR");
		Assert.Equal(30f, wheel.motorTorque);
		wheel.rpm = 11;
		Play.run("frames 1");
		Assert.Equal(0f, wheel.motorTorque + Play.get<WheelCollider>("WheelRL").motorTorque);
		Assert.False(Play.get<Rigidbody>("Locomotive").isKinematic);
		Play.find("Locomotive").transform.localPosition = new Vector3(94, 0, 0);
		Play.run("frames 1");
		wheel.rpm = 0;
		Play.run("frames 1");
		Assert.Equal(0f, wheel.motorTorque);
		Assert.True(Play.get<Rigidbody>("Locomotive").isKinematic && Play.get<Rigidbody>("Wagon2").isKinematic);
	}

	[Fact]
	public void aPushedConeIsRemovedOnceAndOthersIgnored()
	{
		Play.level();
		Assert.Contains("pushed", Play.log("send Cones pushCone Cone2"));
		// Cone2 is gone after its first push, and Wall carries no ConeScript, so neither send logs
		// "pushed".
		Assert.DoesNotContain("pushed", Play.log("send Cones pushCone Cone2", "send Cones pushCone Wall"));
	}

	[Fact]
	public void wrongAngleAlertIsHiddenAndPulsesOnlyWhileStarted()
	{
		Play.level();
		Assert.Null(Play.find("WrongAlert"));
		Transform texture = Play.find("WrongAlertTexture").transform;
		Play.run("frames 5");
		Assert.Equal(1f, texture.localScale.x);
		Play.run("send WrongAngle startTimer", "frames 5");
		Assert.Equal(1.015f, texture.localScale.x, 4);
		Play.run("send WrongAngle stopTimer", "frames 5");
		Assert.Equal(1.015f, texture.localScale.x, 4);
	}

	[Fact]
	public void anchorStoperSwitchesTheAnchorOffAtOnceOrAfterTheDelay()
	{
		Play.start();
		Play.run("frames 3");
		Assert.False(Play.get<UIAnchor>("Anchored").enabled);
		// Made mid-test, this object sleeps until the next Engine.frame wakes it, like any new
		// object.
		GameObject late = new GameObject("Late");
		UIAnchor anchor = late.AddComponent<UIAnchor>();
		AnchorStoper stoper = late.AddComponent<AnchorStoper>();
		stoper.instantly = false;
		stoper.delay = 1;
		Play.run("frames 100");
		Assert.True(anchor.enabled);
		Play.run("frames 1");
		Assert.False(anchor.enabled);
	}

	[Fact]
	public void soundEffectsPlayTheHornAndTuneTheEngine()
	{
		Play.level();
		Play.run("send Par playHorn", "send Par startEngine true", "send Par setEnginePitch 1.1");
		Assert.True(Play.get<AudioSource>("horn").isPlaying && Play.get<AudioSource>("engine").isPlaying);
		Assert.Equal(1.1f, Play.get<AudioSource>("engine").pitch);
	}

	[Fact]
	public void buttonLogsOkOnAFingerDownAndOnATap()
	{
		Play.level();
		// Tapping Wall still sends the finger down to Button, giving one OK; tapping Button adds
		// its OnTap, giving two.
		Assert.Single(Play.log("tap Wall").Split('\n'), line => line.Trim() == "OK");
		Assert.Equal(2, Play.log("tap Button").Split('\n').Count(line => line.Trim() == "OK"));
	}
}
