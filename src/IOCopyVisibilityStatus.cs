/*
 * Holds a reference to another object; Start and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCopyVisibilityStatus : MonoBehaviour
{
	public GameObject objectToBeCopied;
	
	public virtual void Start()
	{
	}

    public virtual void Main()
    {
    }
}
