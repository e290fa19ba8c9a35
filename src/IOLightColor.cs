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
		// Below 0.5 the distance is doubled into 0..1 and inverted: 0.25 gives red 0.5, and 0
		// gives full red.
		if (minDist < 0.5f)
		{
			minDist *= 2;
			var tempCol = 1 - minDist;
			Color col;
			Color tempColor;
			tempColor = ((Light)GetComponent(typeof(Light))).color;
			float tempR;
			tempColor.r = tempR = (float)tempCol;
			col = ((Light)GetComponent(typeof(Light))).color = tempColor;
		}
		else
		{
			// At 0.5 or more red is 0; green, blue and alpha are never changed.
			var tempCol = 0;
			Color col1;
			Color tempColor1;
			tempColor1 = ((Light)GetComponent(typeof(Light))).color;
			float tempR;
			tempColor1.r = tempR = (float)tempCol;
			col1 = ((Light)GetComponent(typeof(Light))).color = tempColor1;
		}
	}

    public virtual void Main()
    {
    }
}
