/*
 * Drives each game feature through Host.Do command strings, such as loading scenes, waiting,
 * clicking, holding, setting fields and firing contacts, then checks the scene objects found by
 * name. The game's progress lives in static fields like GameManager.levels and
 * LevelManager.gameEnded, so the constructor resets it before every test. Output captures console
 * text so tests can check what the rate dialog and debug drawing print; PathTests also uses it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's jobs, played through the host's scenes, frame step and input.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one and clears what
	/// earlier tests left in the static fields.
	/// </summary>
	public GameTests()
	{
		// What a fresh start of the game holds.
		GameManager.levels = new[] { "unlocked", "locked" };
		GameManager.levelStars = new[] { "0", "0" };
		PedalAcelerador.statusHizlanma = false;
		PedalFreno.statusBreake = false;
		// A desktop platform makes plain clicks count; OnAPhoneATouchOpensALevel switches to
		// Android to check that touches are needed there.
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	static void Do(params string[] lines)
	{
		foreach (string line in lines) Host.Do(line);
	}

	/// <summary>
	/// The finally block puts the console back even when the action throws. Otherwise a failing
	/// test would leave every later test writing into this discarded writer.
	/// </summary>
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// Host.Find looks an object up by name, so a test fails here if the scene has no such object.
	/// </summary>
	static T Get<T>(string name) where T : Component
	{
		return Host.Find(name).GetComponent<T>();
	}

	static bool Shown(string name)
	{
		return Host.Find(name).activeInHierarchy;
	}

	static string Texture(string name)
	{
		return Get<GUITexture>(name).texture.name;
	}

	static string Text(string name)
	{
		return Get<GUIText>(name).text;
	}

	static float CameraDistance()
	{
		return Vector3.Distance(Host.Find("Camera").transform.position, Host.Find("CameraTarget").transform.position);
	}

	[Fact]
	public void SplashOpensTheMenuAfterItsTime()
	{
		// The splash is still up at 1.9 s and gone at 2.1 s, so the switch to the menu falls
		// between the two.
		Do("load splash", "wait 1.9");
		Assert.Equal("splash", Application.loadedLevelName);
		Do("wait 0.2");
		Assert.Equal("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void MenuShowsLocksAndStarsAndOpensOnlyUnlockedLevels()
	{
		// The stars are set before the menu loads, because the menu reads them when it starts.
		GameManager.levelStars[0] = "2";
		Do("load levelselection", "wait 0.1");
		Assert.Equal(("BotonLevel1", "Stars_2"), (Texture("Level1"), Texture("Level1Stars")));
		Assert.Equal(("BotonLevelCandado", "Stars_0"), (Texture("Level2"), Texture("Level2Stars")));
		Do("click Level2");
		Assert.Equal("levelselection", Application.loadedLevelName);
		Do("click Level1");
		Assert.Equal(("level_1", "level_1"), (GameManager.levelToLoad, Application.loadedLevelName));
	}

	[Fact]
	public void PedalsAndLeverDriveTheMiddleWheels()
	{
		// Any gear ratio other than 4 or a different base torque changes the expected 57.5.
		Do("load level_2", "hold Acelerador 0.1");
		WheelCollider front = Get<WheelCollider>("FrontLeftWheel"), middle = Get<WheelCollider>("MiddleRightWheel");
		// 230 over the first gear's ratio 4
		Assert.Equal((57.5f, 0f, 0f), (middle.motorTorque, middle.brakeTorque, front.motorTorque));
		// After the lever click, W drives the middle wheels with negative torque, the same 57.5
		// reversed.
		Do("click Palanca", "key W 0.1");
		Assert.Equal(-57.5f, middle.motorTorque);
		Do("hold Freno 0.1");
		Assert.Equal(1000f, middle.brakeTorque);
		// With both pedals released, the middle wheels get no motor torque and a brake torque of
		// 50.
		Do("wait 0.1");
		Assert.Equal((0f, 50f), (middle.motorTorque, middle.brakeTorque));
	}

	[Fact]
	public void SpeedCapsCutTheTorqueAndWheelRpmShiftsGearsAndPitch()
	{
		// At speed 7 no torque is applied, but at speed 4 the full 57.5 is. After the lever click,
		// 4 is already too fast, so the speed cap there is lower.
		Do("load level_2", "set Truck Rigidbody.velocity 7,0,0", "hold Acelerador 0.1");
		WheelCollider middle = Get<WheelCollider>("MiddleLeftWheel");
		Assert.Equal(0f, middle.motorTorque);
		Do("set Truck Rigidbody.velocity 4,0,0", "hold Acelerador 0.1");
		Assert.Equal(57.5f, middle.motorTorque);
		Do("click Palanca", "hold Acelerador 0.1");
		Assert.Equal(0f, middle.motorTorque);

		CamionManejo truck = Get<CamionManejo>("Truck");
		// Front wheel rpm of 800 sets gear 1 and pitch 1.8; at 300 it falls back to gear 0 and
		// pitch 1.4.
		Do("set FrontLeftWheel WheelCollider.rpm 800", "set FrontRightWheel WheelCollider.rpm 800", "wait 0.1");
		Assert.Equal((1, 1.8f), (truck.CurrentGear, Get<AudioSource>("Truck").pitch));
		Do("set FrontLeftWheel WheelCollider.rpm 300", "set FrontRightWheel WheelCollider.rpm 300", "wait 0.1");
		Assert.Equal((0, 1.4f), (truck.CurrentGear, Get<AudioSource>("Truck").pitch));
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheelsEasesBackAndLocksAtTheSeam()
	{
		Do("load level_2", "hold 100,200 0.2");
		RotableGui wheel = Get<RotableGui>("Volante");
		// the drag is 56.3 degrees left of the pivot's top; the front wheels take a fifth
		Assert.Equal(-11.26f, Get<WheelCollider>("FrontRightWheel").steerAngle, 2);
		// The wheel image is drawn turned the opposite way to the stored angle.
		Assert.Equal(-wheel.angle, GUI.drawn[0].angle);
		Do("wait 2");
		Assert.InRange(wheel.angle, 0, 2);
		// Two drags across the top keep the angle between 170 and 180, so it stops at the edge
		// instead of wrapping to negative values.
		Do("hold 150,10 0.1", "hold 170,10 0.1");
		Assert.InRange(wheel.angle, 170, 180);
	}

	[Fact]
	public void CameraButtonsTurnTheTargetThatTheCameraFollows()
	{
		Do("load level_2", "hold CamaraIzquierda 1");
		Transform target = Host.Find("CameraTarget").transform;
		// One second of the left button turns the target 90 degrees. Half a second of the right
		// button turns it back 45 degrees, at the same 90 degrees per second.
		Assert.Equal(90f, target.eulerAngles.y, 1);
		Do("hold CamaraDerecha 0.5", "wait 5");
		Assert.Equal(45f, target.eulerAngles.y, 1);
		// After five seconds the camera has settled 10 units behind a 45 degree yaw and 4 up: 10 ×
		// sin 45° is 7.07 on each of x and z.
		Vector3 camera = Host.Find("Camera").transform.position;
		Assert.Equal((-7.07f, 4f, -7.07f), ((float)Math.Round(camera.x, 2), (float)Math.Round(camera.y, 2), (float)Math.Round(camera.z, 2)));
	}

	[Fact]
	public void HitchButtonHitchesInTheZoneAndMovesTheCamera()
	{
		Do("load level_2", "wait 0.1", "click Enganchar");
		EngancheCamion hitch = Get<EngancheCamion>("EngancheCamion");
		// Outside the zone the hitch button is hidden and clicking it does nothing.
		Assert.False(hitch.enganchado || Get<GUITexture>("Enganchar").enabled);
		Do("stay EngancheCamion EngancheAcoplado");
		Assert.Equal((true, "Enganchar"), (Get<GUITexture>("Enganchar").enabled, Texture("Enganchar")));
		Do("click Enganchar", "wait 3");
		Assert.Same(Get<Rigidbody>("Truck"), Get<ConfigurableJoint>("Acoplado").connectedBody);
		Assert.Equal((true, "Desenganchar"), (Get<CamionManejo>("Truck").AttachedTrailer, Texture("Enganchar")));
		// 10.77 is √(10² + 4²), the distance without a trailer. 21.54 is exactly twice that.
		// Waiting 3 s lets the camera reach either distance.
		Assert.Equal(21.54f, CameraDistance(), 1);
		Do("click Enganchar", "wait 3");
		Assert.Null(Get<ConfigurableJoint>("Acoplado").connectedBody);
		Assert.Equal(10.77f, CameraDistance(), 1);
		Do("exit EngancheCamion EngancheAcoplado");
		Assert.False(hitch.permitirEnganchar || Get<GUITexture>("Enganchar").enabled);
	}

	[Fact]
	public void ClockTicksTheTaskTellsWhatIsLeftAndTimeRunsOut()
	{
		// 1.05 s into a 30 s clock the timer reads 29. Another 0.1 + 29 s passes the limit, so
		// time runs out.
		Do("load level_2", "wait 1.05");
		Assert.Equal(("29", "Task: Attach the trailer"), (Text("Timer"), Text("Task")));
		Do("set Truck CamionManejo.AttachedTrailer true", "wait 0.1");
		Assert.Equal("Task: Park in the parking zone", Text("Task"));
		Do("wait 29");
		Assert.Equal(("0", "Time Out!"), (Text("Timer"), Text("ResultLabel")));
		Assert.Equal((false, true, false), (Shown("GameControls"), Shown("Results"), Shown("Next")));
	}

	[Fact]
	public void StoppingInTheZoneWinsStarsByTimeLeft()
	{
		// Each round reloads the level and wins after a different wait: 0.1 s gives three stars,
		// 15 s two and 25 s one.
		foreach ((string wait, string stars, string label) in new[] { ("0.1", "Stars_3", "Excellent!"), ("15", "Stars_2", "Good job!"), ("25", "Stars_1", "Could be better...") })
		{
			Do("load level_1", "wait " + wait, "stay Truck WinPoint");
			Assert.Equal((stars, label), (Texture("Stars"), Text("ResultLabel")));
			Assert.True(LevelManager.gameEnded && Shown("Next"));
		}
	}

	[Fact]
	public void NoWinWhileMovingOrWithoutTheRequiredTrailer()
	{
		// A speed of only 0.1 is enough to block the win.
		Do("load level_1", "wait 0.1", "set Truck Rigidbody.velocity 0.1,0,0", "stay Truck WinPoint");
		Assert.False(LevelManager.gameEnded);
		Do("load level_2", "wait 0.1", "stay Truck WinPoint");
		Assert.False(LevelManager.gameEnded);
		// The win in level_2 only counts once the trailer is hitched.
		Do("stay EngancheCamion EngancheAcoplado", "click Enganchar", "stay Truck WinPoint");
		Assert.True(LevelManager.gameEnded);
	}

	[Fact]
	public void CrashingTheTruckOrTheTrailerEndsTheLevel()
	{
		// Touching the ground or the truck's own trailer is not a crash.
		Do("load level_2", "wait 0.1", "hit Truck Ground", "hit Truck Acoplado");
		Assert.False(LevelManager.gameEnded);
		Do("hit Truck Wall");
		Assert.Equal(("Crash", "Oh no, you have crashed!"), (Get<AudioSource>("Truck").played.name, Text("ResultLabel")));
		// Waiting past the 30 s clock does not replace the crash message with the time-out one.
		Do("wait 31");
		Assert.Equal((true, false, false, "Oh no, you have crashed!"), (Shown("Results"), Shown("Next"), Shown("Leaderboard"), Text("ResultLabel")));
		Do("load level_2", "wait 0.1", "hit Acoplado Wall");
		Assert.Equal(("TrailerCrash", true), (Get<AudioSource>("Acoplado").played.name, LevelManager.gameEnded));
	}

	[Fact]
	public void NextAfterAWinOpensTheNextLevelAndTheMenuShowsTheWin()
	{
		Do("load level_1", "wait 0.1", "stay Truck WinPoint", "wait 0.1", "click Next");
		Assert.Equal("level_2", Application.loadedLevelName);
		Do("load levelselection", "wait 0.1");
		// Winning level 1 unlocks level 2 and stores its three stars.
		Assert.Equal(("BotonLevel2", "Stars_3"), (Texture("Level2"), Texture("Level1Stars")));
	}

	[Fact]
	public void RetryReplaysTheLevelAndMenuOpensTheMenu()
	{
		// Retry reloads the level with gameEnded false and the controls shown again.
		Do("load level_2", "wait 0.1", "hit Truck Wall", "wait 0.1", "click Retry");
		Assert.Equal(("level_2", false, true), (Application.loadedLevelName, LevelManager.gameEnded, Shown("GameControls")));
		Do("hit Truck Wall", "wait 0.1", "click Menu");
		Assert.Equal("levelselection", Application.loadedLevelName);
	}

	[Fact]
	public void TheTruckOnTheSensorRaisesTheBarrierUntilTheLevelEnds()
	{
		Do("load level_2");
		// This second barrier is added by hand to check that one sensor raises every barrier.
		Barrier second = new GameObject("Barrier").AddComponent<Barrier>();
		second.barrierTube = new GameObject("BarrierTube");
		Animation secondTube = second.barrierTube.AddComponent<Animation>();
		// The trailer on the sensor does not raise the barrier.
		Do("wait 0.1", "hit BarrierSensor Acoplado", "wait 0.1");
		Animation tube = Get<Animation>("BarrierTube");
		Assert.Null(tube.playing);
		Do("hit BarrierSensor Truck", "wait 0.1");
		Assert.Equal(("BarrierUp", "BarrierUp"), (tube.playing, secondTube.playing));
		// After the truck has triggered it, the sensor can no longer be found by name.
		Assert.Throws<ArgumentException>(() => Host.Find("BarrierSensor"));
		Do("hit Truck Wall", "wait 0.1");
		Assert.Null(tube.playing);
	}

	[Fact]
	public void FirstLevelHintsFollowThePlayer()
	{
		// Braking first does not hide the accelerator hint. Each hint leaves only when its own
		// control is used: accelerator, then brake, then lever, then camera button.
		Do("load level_1", "wait 0.1", "hold Freno 0.1");
		Assert.Equal((true, false), (Shown("gastut"), Shown("frentut")));
		Do("hold Acelerador 0.1");
		Assert.Equal((false, true), (Shown("gastut"), Shown("frentut")));
		Do("hold Freno 0.1");
		Assert.Equal((false, true), (Shown("frentut"), Shown("ileritut")));
		Do("click Palanca");
		Assert.Equal((false, true), (Shown("ileritut"), Shown("cameras")));
		Do("hold CamaraIzquierda 0.1");
		Assert.False(Shown("cameras"));
	}

	[Fact]
	public void RatePromptAsksUntilRatedAndTellsEachButton()
	{
		Assert.Contains("[Rate] [Remind Me Later] [Don't ask again]", Output(() => Do("load levelselection", "wait 0.1")));
		// A zero delay makes Remind Me Later set the next ask time to now, so the next menu load
		// asks again. Rate sets it to DateTime.MaxValue, so the prompt never shows again.
		RateMe.setRemindMeDelay(TimeSpan.Zero);
		Assert.Contains("RemindMe button clicked", Output(() => Do("rate Remind Me Later")));
		Assert.Contains("Rate this app!", Output(() => Do("load levelselection", "wait 0.1")));
		Assert.Contains("Opening the store page of com.example.shipparking3d", Output(() => Do("rate Rate")));
		Assert.DoesNotContain("Rate this app!", Output(() => Do("load levelselection", "wait 0.1")));
	}

	[Fact]
	public void OnAPhoneATouchOpensALevel()
	{
		// On Android a plain click leaves the menu in place, and only a touch opens the level.
		Do("platform Android", "load levelselection", "wait 0.1", "click Level1");
		Assert.Equal("levelselection", Application.loadedLevelName);
		Do("touch Level1 0.1");
		Assert.Equal("level_1", Application.loadedLevelName);
	}
}
