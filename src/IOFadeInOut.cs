/*
 * Fade settings for a message object; only Awake acts, resetting elapsed time to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class IOFadeInOut : MonoBehaviour
{
	public GameObject message;
	public float timePassed;
	public float rate;
	public float amplitude;

	public IOFadeInOut()
	{
		rate = 0.6f;
		amplitude = 1;
	}
	
	public virtual void Awake()
	{
		timePassed = 0;
	}

	public virtual void Main()
	{
	}
}
