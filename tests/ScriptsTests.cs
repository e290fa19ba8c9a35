/*
 * Runs the game scripts through the stub host. Each test builds objects, sets the mouse, advances
 * time with Host.Frame and asserts on the fields the scripts write. Scene builds the level-1 base
 * that most tests need: a TheGame object with an AudioSource and the engine, and a MainCamera with
 * an 800 by 600 camera and a 0.2 collider. Box and Wheel add tagged boxes and digit wheels.
 * AddComponent runs Awake at once but Start only on the next Frame, so fields set in between are
 * seen by Start.
 */
using UnityEngine;
using Xunit;

// The engine stand-in keeps one player, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptsTests
{
	/// <summary>
	/// Set by Scene; tests that skip Scene leave these null.
	/// </summary>
	IOMainGameEngine engine;
	GameObject mainCamera;

	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts on an empty player;
	/// PlayerPrefs are not reset by Launch.
	/// </summary>
	public ScriptsTests()
	{
		Host.Launch();
	}

	// Level 1 as the scene joins it: the engine at stage 0 and the camera with its small collider.
	void Scene()
	{
		var theGame = new GameObject("TheGame") { tag = "TheGame" };
		theGame.AddComponent<AudioSource>();
		engine = theGame.AddComponent<IOMainGameEngine>();
		engine.currentStage = 0;
		mainCamera = new GameObject("MainCamera") { tag = "MainCamera" };
		var camera = mainCamera.AddComponent<Camera>();
		camera.pixelWidth = 800;
		camera.pixelHeight = 600;
		// The camera's box holds the ray origin, so the stub Raycast skips it; it is also the box
		// that triggers overlap.
		mainCamera.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
	}

	/// <summary>
	/// A cube with sides of the given size at (x, 0, 0), named after its tag.
	/// </summary>
	static GameObject Box(string tag, float x, float size, bool isTrigger = false)
	{
		var box = new GameObject(tag) { tag = tag };
		box.transform.position = new Vector3(x, 0, 0);
		var collider = box.AddComponent<Collider>();
		collider.size = new Vector3(size, size, size);
		collider.isTrigger = isTrigger;
		return box;
	}

	static IONumberWheel Wheel()
	{
		var wheel = new GameObject("Wheel").AddComponent<IONumberWheel>();
		wheel.thousandsWheel = new GameObject("Thousands");
		wheel.hundredsWheel = new GameObject("Hundreds");
		wheel.tensWheel = new GameObject("Tens");
		wheel.onesWheel = new GameObject("Ones");
		return wheel;
	}

	static void AssertRotation(Quaternion expected, Quaternion actual)
	{
		Assert.Equal(expected.x, actual.x, 4);
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.z, actual.z, 4);
		Assert.Equal(expected.w, actual.w, 4);
	}

	[Fact]
	public void CameraDragMovesByTheViewportOffsetFromWhereTheButtonWentDown()
	{
		Scene();
		var controller = mainCamera.AddComponent<IOCameraController>();
		controller.dragSpeed = 2;
		Host.SetMouse(new Vector3(100, 100, 0), true);
		Host.Frame(0.1f);
		Host.SetMouse(new Vector3(180, 160, 0), true);
		// Frame one saw the button go down at (100, 100); frames two and three see the offset
		// (80/800, 60/600) = (0.1, 0.1). The assertions expect 0.2 per frame with dragSpeed 2, so
		// 0.4 after both frames.
		Host.Frame(0.1f);
		Host.Frame(0.1f);
		Assert.Equal(0.4f, mainCamera.transform.position.x, 4);
		Assert.Equal(0.4f, mainCamera.transform.position.y, 4);
		Host.SetMouse(new Vector3(500, 500, 0), false);
		Host.Frame(0.1f);
		Assert.Equal(0.4f, mainCamera.transform.position.x, 4);
	}

	[Fact]
	public void CameraStaysBeforePlayAndAfterTheLastStage()
	{
		Scene();
		var controller = mainCamera.AddComponent<IOCameraController>();
		// At stage -1, and at stage 6 below, the camera is expected not to move; dragOrigin is
		// expected to take 300 on the second frame and keep it at stage 6.
		engine.currentStage = -1;
		Host.SetMouse(new Vector3(100, 100, 0), true);
		Host.Frame(0.1f);
		Host.SetMouse(new Vector3(300, 200, 0), true);
		Host.Frame(0.1f);
		Assert.Equal(0, mainCamera.transform.position.x);
		Assert.Equal(300, controller.dragOrigin.x);
		engine.currentStage = 6;
		Host.SetMouse(new Vector3(700, 500, 0), true);
		Host.Frame(0.1f);
		Assert.Equal(0, mainCamera.transform.position.x);
		Assert.Equal(300, controller.dragOrigin.x);
	}

	[Fact]
	public void ProximityIsTheDistanceToTheNearestBoundary()
	{
		Scene();
		var sensor = mainCamera.AddComponent<IOProximitySensor>();
		// With the camera at the origin, the first wall's near face is 2 - 0.5 = 1.5 away and the
		// second's is 4 - 0.5 = 3.5, so the nearest is 1.5.
		Box("Boundary", 2, 1);
		Box("Boundary", -4, 1);
		Host.Frame(0.1f);
		Assert.Equal(1.5f, sensor.minimumDistance, 4);
	}

	[Fact]
	public void ProximityIsHundredWhenNoBoundaryIsSeen()
	{
		Scene();
		var sensor = mainCamera.AddComponent<IOProximitySensor>();
		Host.Frame(0.1f);
		Assert.Equal(100, sensor.minimumDistance);
		// A wall behind a collider that is not a Boundary is hidden.
		Box("Untagged", 1, 1);
		Box("Boundary", 1, 100);
		Host.Frame(0.1f);
		Assert.Equal(100, sensor.minimumDistance);
	}

	[Theory]
	[InlineData(0.75f, 0.5f)]
	[InlineData(1f, 0f)]
	public void LightRedFollowsTheCameraProximity(float wallX, float red)
	{
		Scene();
		mainCamera.AddComponent<IOProximitySensor>();
		// Near faces 0.25 and 0.5 from the camera give red 0.5 and 0. Green, blue and alpha must
		// come back exactly unchanged, since Color is compared field by field.
		Box("Boundary", wallX, 1);
		var light = new GameObject("Light").AddComponent<Light>();
		light.color = new Color(0.9f, 0.6f, 0.3f, 0.8f);
		light.gameObject.AddComponent<IOLightColor>();
		Host.Frame(0.1f);
		Assert.Equal(new Color(red, 0.6f, 0.3f, 0.8f), light.color);
	}

	[Fact]
	public void StageChangesWhenTheCameraLeavesTheTrigger()
	{
		Scene();
		var trigger = Box("Untagged", 0, 2, true).AddComponent<IOStageTrigger>();
		trigger.stage = 3;
		// A second small box also starts inside the trigger; moving it out sends OnTriggerExit
		// too, and the stage is expected to stay 0 for it.
		var other = Box("Untagged", 0, 0.2f);
		Host.Frame(0.1f);
		other.transform.position = new Vector3(5, 0, 0);
		Host.Frame(0.1f);
		Assert.Equal(0, engine.currentStage);
		Assert.False(trigger.triggered);
		// Moving the camera 5 up ends its overlap (reach 1.1), so the next frame's OnTriggerExit
		// is expected to set stage 3.
		mainCamera.transform.position = new Vector3(0, 5, 0);
		Host.Frame(0.1f);
		Assert.Equal(3, engine.currentStage);
		Assert.True(trigger.triggered);
	}

	[Fact]
	public void NumberWheelSplitsTheNumberAndTurnsEachDigitWheel()
	{
		Scene();
		var wheel = Wheel();
		wheel.number = 4372;
		Host.Frame(0.25f);
		Assert.Equal(new[] { 4, 3, 7, 2 }, new[] { wheel.thousands, wheel.hundreds, wheel.tens, wheel.ones });
		var digits = new[] { (wheel.thousandsWheel, 4), (wheel.hundredsWheel, 3), (wheel.tensWheel, 7), (wheel.onesWheel, 2) };
		foreach (var (digitWheel, digit) in digits)
		{
			// The expected rotation is halfway, by Slerp with t 0.5, from identity to digit × 36
			// degrees about x with 90 about z; for the tens digit 7 that is 252 degrees.
			AssertRotation(Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(digit * 36, 0, 90), 0.5f), digitWheel.transform.rotation);
		}
	}

	[Fact]
	public void ScoreWheelShowsTheConvertedScore()
	{
		Scene();
		var wheel = Wheel();
		wheel.gameObject.AddComponent<IOScoreIndicator>();
		engine.currentScore = 0.05f;
		Host.Frame(0.1f);
		// A score of 0.05 is expected to show as 500.
		Assert.Equal(500, wheel.number);
	}

	[Fact]
	public void BestScoreWheelShowsTheMaxScoreTimesThousand()
	{
		Scene();
		var wheel = Wheel();
		wheel.gameObject.AddComponent<IOMaxScoredIndicator>();
		engine.maxScore = 1.5f;
		Host.Frame(0.1f);
		Assert.Equal(1500, wheel.number);
	}

	[Fact]
	public void DataBankLoadsTheBestScoreInLaterLevelsAndStoresItOnQuit()
	{
		// Set before any level-0 object exists, as an earlier run would have left them.
		PlayerPrefs.SetFloat("MaxScore", 2);
		PlayerPrefs.SetInt("IsGameCompleted", 1);
		var bank = new GameObject("DataBank").AddComponent<IODataBank>();
		Host.Frame(0.1f);
		// Level 0 has no object tagged TheGame.
		Assert.Null(bank.theGame);
		Application.LoadLevel(1);
		Scene();
		Host.Frame(0.1f);
		Assert.Equal(2, engine.maxScore);
		Assert.True(engine.gameCompleted);
		engine.maxScore = 5;
		Host.Frame(0.1f);
		Assert.Equal(5, engine.maxScore);
		// The engine of a reloaded level gets the best score saved this run.
		Application.LoadLevel(1);
		Scene();
		Host.Frame(0.1f);
		Assert.Equal(5, engine.maxScore);
		Assert.Equal(5, PlayerPrefs.GetFloat("MaxScore"));
		engine.maxScore = 7;
		engine.gameCompleted = false;
		// Quit is expected to store gameCompleted false as 0 and the latest maxScore.
		Application.Quit();
		Assert.Equal(7, PlayerPrefs.GetFloat("MaxScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsGameCompleted"));
	}

	[Fact]
	public void EngineStartKeepsTheCameraPositionAndPlaysTheStartTheme()
	{
		Scene();
		mainCamera.transform.position = new Vector3(1, 2, 3);
		engine.startTheme = new AudioClip { name = "startTheme" };
		var source = (AudioSource)engine.GetComponent(typeof(AudioSource));
		Host.Frame(0.1f);
		Assert.Equal(3, engine.initialPosition.z);
		Assert.Same(engine.startTheme, source.clip);
		Assert.True(source.isPlaying);
		var hit = new AudioClip { name = "hitEffect" };
		// The stub's Play marks the source as playing only when a clip is set.
		engine.PlayAudio(hit);
		Assert.Same(hit, source.clip);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void GameEndLightSpinsAboutXWithTime()
	{
		var endLight = new GameObject("EndLight").AddComponent<IOHandleGameEndLight>();
		endLight.rate = 30;
		// Frames of 0.5 and 1 s bring Time.time to 1.5, and the expected 45 degrees about x is
		// rate 30 × 1.5.
		Host.Frame(0.5f);
		Host.Frame(1);
		AssertRotation(Quaternion.Euler(45, -90, 90), endLight.transform.rotation);
	}
}
