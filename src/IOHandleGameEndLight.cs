/*
 * Turns the object about X at rate degrees per second of game time, holding Y at -90 and Z at 90.
 */
using System;
using UnityEngine;

[Serializable]
public class IOHandleGameEndLight : MonoBehaviour
{

	public float rate;
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.rotation = Quaternion.Euler(rate * Time.time, -90, 90);
	}

    public virtual void Main()
    {
    }
}
