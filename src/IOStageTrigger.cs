/*
 * Sets the engine's current stage to this trigger's stage when the main camera leaves its
 * collider.
 */
using System;
using UnityEngine;

[Serializable]
public class IOStageTrigger : MonoBehaviour
{
	private GameObject theGame;
	public int stage;
	public bool triggered;

	public IOStageTrigger()
	{
		stage = 1;
	}

	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		// Fires on exit, not entry, and again on every later exit, so leaving an earlier trigger
		// can set the stage back.
		if (collider.tag == "MainCamera")
		{
			((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).currentStage = stage;
			triggered = true;
		}
	}

	public virtual void Main()
	{
	}
}
