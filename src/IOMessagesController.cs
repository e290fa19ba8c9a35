/*
 * Holds the start notes, tutorial and per-stage messages, and their trigger objects. It also keeps
 * a message begin time and a duration that defaults to 5. Awake only looks up the object tagged
 * TheGame.
 */
using System;
using UnityEngine;

[Serializable]
public class IOMessagesController : MonoBehaviour
{

	public GameObject startNote;
	public GameObject startNoteAfterCompletion;
	public GameObject tutorialMessage;
	public GameObject stage0Message;
	public GameObject stage1Message;
	public GameObject stage2Message;
	public GameObject stage3Message;
	public GameObject stage4Message;
	public GameObject stage5Message;
	public GameObject tutorialTrigger;
	public GameObject stage1Trigger;
	public GameObject stage2Trigger;
	public GameObject stage3Trigger;
	public GameObject stage4Trigger;
	public GameObject stage5Trigger;
	public float messageDuration;
	public float messageBeginTime;
	private GameObject theGame;

	public IOMessagesController()
	{
		messageDuration = 5;
	}

	public virtual void Awake()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

    public virtual void Main()
    {
    }
}
