using System;
using UnityEngine;

/// <summary>
/// zombie_ai_l3 enables this three seconds after death, counts the kill and stops; the body is
/// removed here.
/// </summary>
[Serializable]
public class Zombie_After_Death : MonoBehaviour
{
    public void Start()
    {
        Destroy(gameObject);
    }
}
