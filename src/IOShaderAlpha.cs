/*
 * Component with no behaviour beyond an empty Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class IOShaderAlpha : MonoBehaviour
{

    public virtual void Main()
    {
    }
}
