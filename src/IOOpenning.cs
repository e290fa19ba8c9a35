/*
 * Opening-scene settings for credits, title, skip and sound timing; Awake stores the time the
 * scene loaded, and nothing else runs here.
 */
using System;
using UnityEngine;

[Serializable]
public class IOOpenning : MonoBehaviour
{

	public GameObject credits;
	public GameObject title;
	public float creditsActivation;
	public float titleActivation;
	public float timeToSkip;
	public float timePassed;
	private float timeSceneLoaded;
	public float timeToDisappear;
	public AudioClip openningTheme;
	public bool isPlaying;
	public float timeToPlaySound;

	public virtual void Awake()
	{
		timeSceneLoaded = Time.time;
	}

    public virtual void Main()
    {
    }
}
