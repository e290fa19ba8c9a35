/*
 * Pans this object by mouse drag, gated on the stage held by the IOMainGameEngine on the object
 * tagged TheGame. Stage 6 and stage -1 both block panning.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraController : MonoBehaviour
{
	private GameObject theGame;

	public Vector3 dragOrigin;
	public float dragSpeed;

	public IOCameraController()
	{
		dragSpeed = 1;
	}
	
	public virtual void Start()
	{
		theGame = GameObject.FindGameObjectWithTag("TheGame");
	}

	public virtual void Update()
	{
		// While the stage is -1 the drag origin follows the cursor every frame, so a drag held
		// when panning opens starts from the current cursor.
		if (((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).currentStage == - 1)
		{
			dragOrigin = Input.mousePosition;
		}
		if (((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).currentStage != 6 && ((IOMainGameEngine)theGame.GetComponent(typeof(IOMainGameEngine))).currentStage != - 1)
		{
			if (Input.GetMouseButtonDown(0))
			{
				dragOrigin = Input.mousePosition;
			}
			else
			{
				if (!Input.GetMouseButton(0))
				{
					return;
				}
				// The offset is measured from the press point rather than the last frame, so
				// holding the cursor still keeps the camera moving at a steady rate.
				var pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
				var move = new Vector3(pos.x * dragSpeed, pos.y * dragSpeed, 0);
				transform.Translate(move, Space.World);
			}
		}
	}

	public virtual void Main()
	{
	}
}
