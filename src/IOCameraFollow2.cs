/*
 * Component with no behaviour; only an empty Main method is defined.
 */
using System;
using UnityEngine;

[Serializable]
public class IOCameraFollow2 : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
