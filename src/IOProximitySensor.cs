/*
 * Measures how near this object is to anything tagged Boundary. Each frame, Update casts a ray
 * along each of 27 direction vectors, every mix of -1, 0 and 1 on X, Y and Z. The smallest result
 * goes into minimumDistance, which IOLightColor reads. A ray that misses, or first hits a collider
 * without that tag, counts as 100.
 */
using System;
using UnityEngine;

[Serializable]
public class IOProximitySensor : MonoBehaviour
{
	public float minimumDistance;
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		var centralDistance = GetDistance(new Vector3(0, 0, 0));
		var horizontalPosDistance = GetDistance(new Vector3(0, 0, 1));
		var horizontalNegDistance = GetDistance(new Vector3(0, 0, -1));
		var verticalPosDistance = GetDistance(new Vector3(0, 1, 0));
		// Diagonal vectors are not unit length, but Unity's Ray normalizes its direction, so
		// hit.distance is still a world distance along the ray.
		var verticalPosPosDistance = GetDistance(new Vector3(0, 1, 1));
		var verticalPosNegDistance = GetDistance(new Vector3(0, 1, -1));
		var verticalNegDistance = GetDistance(new Vector3(0, -1, 0));
		var verticalNegPosDistance = GetDistance(new Vector3(0, -1, 1));
		var verticalNegNegDistance = GetDistance(new Vector3(0, -1, -1));
		var outBoundPosDistance = GetDistance(new Vector3(1, 0, 0));
		var outBoundHorizontalPosDistance = GetDistance(new Vector3(1, 0, 1));
		var outBoundHorizontalNegDistance = GetDistance(new Vector3(1, 0, -1));
		var outBoundVerticalPosDistance = GetDistance(new Vector3(1, 1, 0));
		var outBoundVerticalPosPosDistance = GetDistance(new Vector3(1, 1, 1));
		var outBoundVerticalPosNegDistance = GetDistance(new Vector3(1, 1, -1));
		var outBoundVerticalNegDistance = GetDistance(new Vector3(1, -1, 0));
		var outBoundVerticalNegPosDistance = GetDistance(new Vector3(1, -1, 1));
		var outBoundVerticalNegNegDistance = GetDistance(new Vector3(1, -1, -1));
		var outBoundNegDistance = GetDistance(new Vector3(-1, 0, 0));
		var outBoundNegHorizontalPosDistance = GetDistance(new Vector3(-1, 0, 1));
		var outBoundNegHorizontalNegDistance = GetDistance(new Vector3(-1, 0, -1));
		var outBoundNegVerticalPosDistance = GetDistance(new Vector3(-1, 1, 0));
		var outBoundNegVerticalPosPosDistance = GetDistance(new Vector3(-1, 1, 1));
		var outBoundNegVerticalPosNegDistance = GetDistance(new Vector3(-1, 1, -1));
		var outBoundNegVerticalNegDistance = GetDistance(new Vector3(-1, -1, 0));
		var outBoundNegVerticalNegPosDistance = GetDistance(new Vector3(-1, -1, 1));
		var outBoundNegVerticalNegNegDistance = GetDistance(new Vector3(-1, -1, -1));
		var distances = new[]{centralDistance, horizontalPosDistance, horizontalNegDistance, verticalPosDistance, verticalPosPosDistance, verticalPosNegDistance,
			verticalNegDistance, verticalNegPosDistance, verticalNegNegDistance, outBoundPosDistance, outBoundHorizontalPosDistance, outBoundHorizontalNegDistance,
			outBoundVerticalPosDistance, outBoundVerticalPosPosDistance, outBoundVerticalPosNegDistance, outBoundVerticalNegDistance, outBoundVerticalNegPosDistance,
			outBoundVerticalNegNegDistance, outBoundNegDistance, outBoundNegHorizontalPosDistance, outBoundNegHorizontalNegDistance, outBoundNegVerticalPosDistance,
			outBoundNegVerticalPosPosDistance, outBoundNegVerticalPosNegDistance, outBoundNegVerticalNegDistance, outBoundNegVerticalNegPosDistance, outBoundNegVerticalNegNegDistance};
		// Seeded with the first entry, so the loop's first pass compares it with itself; if no ray
		// finds a boundary, the result stays 100.
		minimumDistance = distances[0];
		for (var i = 0; i < distances.Length; i++)
		{
			if (distances[i] < minimumDistance)
			{
				minimumDistance = distances[i];
			}
		}
	}

	public virtual float GetDistance(Vector3 orientation)
	{
		// Rays start at this object's world position and use world axes, so the object's rotation
		// does not turn the probe directions.
		var ray = default(Ray);
		ray.origin = transform.position;
		ray.direction = orientation;
		RaycastHit hit;
		// Only the nearest collider along the ray counts. If it is not tagged Boundary, a boundary
		// behind it is ignored and 100 is returned.
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.collider.tag == "Boundary")
			{
				return hit.distance;
			}
		}
		// 100 stands for no boundary found; IOLightColor treats anything at or above 0.5 as no
		// tint.
		return 100;
	}

    public virtual void Main()
    {
    }
}
