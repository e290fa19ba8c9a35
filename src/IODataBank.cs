/*
 * Carries the best score and completion flag between scenes through PlayerPrefs. Both are loaded
 * at Start, and the object survives scene loads. In any scene past the first it pushes them into
 * the IOMainGameEngine every frame. While that engine's restarted flag is set, it also writes the
 * engine's values back through SavePrefs, which quitting runs too.
 */
using System;
using UnityEngine;

[Serializable]
public class IODataBank : MonoBehaviour
{
	public float storedMaxScore;
	public int storedGameCompleted;
	public GameObject theGame;

	public virtual void Start()
	{
		DontDestroyOnLoad(gameObject);
		storedMaxScore = PlayerPrefs.GetFloat("MaxScore");
		storedGameCompleted = PlayerPrefs.GetInt("IsGameCompleted");
	}

	public virtual void Update()
	{
		// theGame is only looked up, and the engine only touched, once a scene other than the
		// first is loaded.
		if (Application.loadedLevel > 0)
		{
			theGame = GameObject.FindGameObjectWithTag("TheGame");
			// This only ever raises the engine's best score, so a higher one reached during play
			// is kept and later saved.
			if (((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).maxScore < storedMaxScore)
			{
				((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).maxScore = storedMaxScore;
			}
			if (storedGameCompleted == 1)
			{
				((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).gameCompleted = true;
			}
			if (((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).restarted)
			{
				SavePrefs();
			}
		}
	}

	public virtual void OnApplicationQuit()
	{
		// In scene 0 theGame is not set, and the prefs still hold what Start read.
		if (theGame != null)
		{
			SavePrefs();
		}
	}

	public virtual void SavePrefs()
	{
		PlayerPrefs.SetFloat("MaxScore", ((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).maxScore);
		if (((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).gameCompleted)
		{
			PlayerPrefs.SetInt("IsGameCompleted", 1);
		}
		else
		{
			PlayerPrefs.SetInt("IsGameCompleted", 0);
		}
		// Kept equal to what is saved, so the engine of a reloaded scene gets this run's values.
		storedMaxScore = PlayerPrefs.GetFloat("MaxScore");
		storedGameCompleted = PlayerPrefs.GetInt("IsGameCompleted");
	}

    public virtual void Main()
    {
    }
}
