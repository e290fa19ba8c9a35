/*
 * Each frame shows the engine's best score times factor on this object's IONumberWheel, truncated
 * to an int; for example 0.5 with factor 1000 shows 500.
 */
using System;
using UnityEngine;

[Serializable]
public class IOMaxScoredIndicator : MonoBehaviour
{
	private GameObject theGame;

	public float factor;

	public IOMaxScoredIndicator()
	{
		factor = 1000;
	}
	
	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		((IONumberWheel)GetComponent(typeof(IONumberWheel))).number = (int)(((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).maxScore * factor);
	}

	public virtual void Main()
	{
	}
}
