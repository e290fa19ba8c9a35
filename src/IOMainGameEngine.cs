/*
 * Central game state that other components read and write through the object tagged TheGame:
 * stage, scores, completion and restart flags. Start records the main camera's position and plays
 * the start theme through this object's AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class IOMainGameEngine : MonoBehaviour
{
	private Vector3 dragOrigin;
	public float dragSpeed;
	public Vector3 initialPosition;
	public float moveBackVelocity;
	public float smoothTime;
	public bool movingBack;
	public float failThresholdDistance;
	public float v0;
	public float acceleration;
	public float currentSpeed;
	public float currentTravelTime;
	public float currentTime;
	public int currentStage;
	public float currentScore;
	public float scoreConversionFactor;
	public float maxScore;
	private GameObject mainCamera;
	public bool restarted;
	public AudioClip gameTheme;
	public AudioClip hitEffect;
	public AudioClip startTheme;
	public bool isGameThemePlaying;
	public bool isHitEffectPlaying;
	public bool isStartThemePlaying;
	public bool gameCompleted;

	public IOMainGameEngine()
	{
		dragSpeed = 1;
		failThresholdDistance = 0.1f;
		// At stage -1, IOCameraController blocks panning and pins its drag origin to the cursor.
		currentStage = - 1;
		// IOScoreIndicator reads this multiplier every frame; at 10000, a score of 0.05 shows as
		// 500 on the wheels.
		scoreConversionFactor = 1000 * 10;
		// Starts true, so IODataBank saves prefs every frame while this stays set.
		restarted = true;
	}

	public virtual void Start()
	{
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		initialPosition = mainCamera.transform.position;
		PlayAudio(startTheme);
	}

	/// <summary>
	/// Stopping first lets the one AudioSource swap clips.
	/// </summary>
	public virtual void PlayAudio(AudioClip audioClip)
	{
		((AudioSource)GetComponent(typeof(AudioSource))).Stop();
		((AudioSource)GetComponent(typeof(AudioSource))).clip = audioClip;
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
	}

    public virtual void Main()
    {
    }
}
