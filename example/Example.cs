/*
 * Drives the game scripts end to end on the stub host. It seeds player prefs and runs level 0 for
 * one frame. It then loads level 1 and builds its objects, holds a drag for fourteen frames of
 * 0.02 s, printing every second frame, and finally quits and prints the stored prefs. Box and
 * Wheel build the tagged collider boxes and four-digit wheels that the scripts read, and Shown
 * formats a wheel. Each object is built before the first Frame that should see it, because Start
 * runs on a behaviour's first frame after it is added.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part: builds the two levels as Unity would load them, runs frames with a mouse drag
/// and prints what the scripts computed.
/// </summary>
public static class Example
{
	static GameObject Box(string name, string tag, Vector3 position, Vector3 size, bool isTrigger = false)
	{
		// The initializer sets the tag before any component is added, so a script's Awake can
		// already find the box by tag.
		var box = new GameObject(name) { tag = tag };
		box.transform.position = position;
		// The stub collider is an axis-aligned box of the given size centred on the position; ray
		// casts and trigger overlaps both read these two fields.
		var collider = box.AddComponent<Collider>();
		collider.size = size;
		collider.isTrigger = isTrigger;
		return box;
	}

	static IONumberWheel Wheel(string name)
	{
		var wheel = new GameObject(name).AddComponent<IONumberWheel>();
		wheel.thousandsWheel = new GameObject(name + " thousands");
		wheel.hundredsWheel = new GameObject(name + " hundreds");
		wheel.tensWheel = new GameObject(name + " tens");
		wheel.onesWheel = new GameObject(name + " ones");
		return wheel;
	}

	/// <summary>
	/// Gives the number followed by its four digits in brackets, for example 4372 [4 3 7 2].
	/// </summary>
	static string Shown(IONumberWheel wheel)
	{
		return wheel.number + " [" + wheel.thousands + " " + wheel.hundreds + " " + wheel.tens + " " + wheel.ones + "]";
	}

	public static void Main()
	{
		// Level 0, the opening, with the prefs that an earlier run left.
		PlayerPrefs.SetFloat("MaxScore", 0.875f);
		// Launch below leaves player prefs alone, so these values are what the level-0 scripts
		// find.
		PlayerPrefs.SetInt("IsGameCompleted", 1);
		Host.Launch();
		new GameObject("Openning").AddComponent<IOOpenning>();
		new GameObject("DataBank").AddComponent<IODataBank>();
		// One frame of 0.02 s gives both level-0 behaviours their Start and one Update.
		Host.Frame(0.02f);
		// The stub's LoadLevel drops every object not passed to DontDestroyOnLoad, along with its
		// behaviours, and builds nothing, so the level-1 objects below are made by hand.
		Application.LoadLevel(1);

		// Level 1, the game.
		var theGame = new GameObject("TheGame") { tag = "TheGame" };
		var audioSource = theGame.AddComponent<AudioSource>();
		// AddComponent runs Awake at once, before the fields below are set; Start runs on the next
		// frame and sees them.
		var engine = theGame.AddComponent<IOMainGameEngine>();
		engine.startTheme = new AudioClip { name = "startTheme" };
		engine.gameTheme = new AudioClip { name = "gameTheme" };
		engine.hitEffect = new AudioClip { name = "hitEffect" };
		engine.currentStage = 0;
		engine.currentScore = 0.0625f;
		theGame.AddComponent<IOMessagesController>();
		// The MainCamera tag makes this the object Camera.main finds, and its 0.2 box is what the
		// triggers overlap.
		var mainCamera = Box("MainCamera", "MainCamera", new Vector3(0, 0, 0), new Vector3(0.2f, 0.2f, 0.2f));
		var camera = mainCamera.AddComponent<Camera>();
		// Mouse positions are divided by these to give viewport points, so 80 pixels across is
		// 0.1.
		camera.pixelWidth = 800;
		camera.pixelHeight = 600;
		var sensor = mainCamera.AddComponent<IOProximitySensor>();
		mainCamera.AddComponent<IOCameraController>();
		// The tunnel's walls, 1.5 from the camera on each side.
		Box("Right wall", "Boundary", new Vector3(2, 0, 0), new Vector3(1, 5, 50));
		Box("Left wall", "Boundary", new Vector3(-2, 0, 0), new Vector3(1, 5, 50));
		Box("Ceiling", "Boundary", new Vector3(0, 2, 0), new Vector3(5, 1, 50));
		Box("Floor", "Boundary", new Vector3(0, -2, 0), new Vector3(5, 1, 50));
		var light = new GameObject("Light").AddComponent<Light>();
		light.color = new Color(0, 0.5f, 1, 1);
		light.gameObject.AddComponent<IOLightColor>();
		// The stage 1 trigger encloses the camera (reach 1 + 0.1), so moving the camera more than
		// 1.1 along any axis ends the overlap and the host sends OnTriggerExit; the stage 2
		// trigger lies 10 ahead on z.
		Box("Stage 1 trigger", "Untagged", new Vector3(0, 0, 0), new Vector3(2, 2, 2), true).AddComponent<IOStageTrigger>().stage = 1;
		Box("Stage 2 trigger", "Untagged", new Vector3(0, 0, 10), new Vector3(2, 2, 2), true).AddComponent<IOStageTrigger>().stage = 2;
		var score = Wheel("Score");
		score.gameObject.AddComponent<IOScoreIndicator>();
		var best = Wheel("Best score");
		best.gameObject.AddComponent<IOMaxScoredIndicator>();
		new GameObject("End light").AddComponent<Light>().gameObject.AddComponent<IOHandleGameEndLight>().rate = 20;
		new GameObject("Game end trigger").AddComponent<IOGameEndTrigger>();
		new GameObject("Message").AddComponent<IOFadeInOut>();
		new GameObject("Copy").AddComponent<IOCopyVisibilityStatus>();
		new GameObject("Follow").AddComponent<IOCameraFollow2>();
		new GameObject("Shader").AddComponent<IOShaderAlpha>();

		// The button goes down at the centre, then the mouse is held 80 pixels to the right.
		Host.SetMouse(new Vector3(400, 300, 0), true);
		// NextFrame sees the button held after a frame without it, so only frame 1 reports a
		// button-down, at (400, 300); from frame 2 on, the mouse reads (480, 300).
		for (var frame = 1; frame <= 14; frame++)
		{
			Host.Frame(0.02f);
			Host.SetMouse(new Vector3(480, 300, 0), true);
			if (frame % 2 == 0)
			{
				Console.WriteLine("frame " + frame + ": stage " + engine.currentStage + ", camera " + mainCamera.transform.position
					+ ", minimumDistance " + sensor.minimumDistance.ToString("F2") + ", red " + light.color.r.ToString("F2")
					+ ", score " + Shown(score) + ", best " + Shown(best) + ", playing " + (audioSource.isPlaying ? audioSource.clip.name : "nothing"));
			}
		}

		// Quit sends OnApplicationQuit to every behaviour still registered, before the prefs are
		// read back.
		Application.Quit();
		Console.WriteLine("stored: MaxScore " + PlayerPrefs.GetFloat("MaxScore") + ", IsGameCompleted " + PlayerPrefs.GetInt("IsGameCompleted"));
	}
}
