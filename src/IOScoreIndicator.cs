/*
 * Each frame shows the engine's current score on this object's IONumberWheel, scaled by the
 * engine's scoreConversionFactor and truncated to an int.
 */
using System;
using UnityEngine;

[Serializable]
public class IOScoreIndicator : MonoBehaviour
{
	private GameObject theGame;

	public float factor;

	public IOScoreIndicator()
	{
		factor = 1000;
	}
	
	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		// The constructor's 1000 is overwritten here every frame, so the engine's factor is the
		// one used.
		factor = ((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).scoreConversionFactor;
		((IONumberWheel)GetComponent(typeof(IONumberWheel))).number = (int)(((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).currentScore * factor);
	}

	public virtual void Main()
	{
	}
}
