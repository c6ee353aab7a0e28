using System;
using UnityEngine;

/// <summary>
/// A lamp that a bullet can put out.
/// </summary>
[Serializable]
public class lights : MonoBehaviour
{
    public void Explode()
    {
        GetComponent<Light>().enabled = false;
    }
}
