/*
 * Tints this object's Light red as the main camera nears a boundary, using the minimum distance
 * from the camera's IOProximitySensor.
 */
using System;
using UnityEngine;

[Serializable]
public class IOLightColor : MonoBehaviour
{
	private GameObject mainCamera;

	public virtual void Start()
	{
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	public virtual void Update()
	{
		var minDist = ((IOProximitySensor)mainCamera.GetComponent(typeof(IOProximitySensor))).minimumDistance;
		if (minDist < 0.5f)
		{
			// Distances below 0.5 are doubled into 0..1, so red runs from 0 at 0.5 to 1 at
			// contact; for example 0.2 gives r = 0.6. Other channels are left untouched.
			minDist *= 2;
			var color = ((Light)GetComponent(typeof(Light))).color;
			color.r = 1 - minDist;
			((Light)GetComponent(typeof(Light))).color = color;
		}
		else
		{
			var color = ((Light)GetComponent(typeof(Light))).color;
			color.r = 0;
			((Light)GetComponent(typeof(Light))).color = color;
		}
	}

    public virtual void Main()
    {
    }
}
