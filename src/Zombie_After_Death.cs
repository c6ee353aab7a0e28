using System;
using UnityEngine;

/// <summary>
/// zombie_ai_l3 enables this three seconds after death and counts a kill on each physics step
/// that it still runs, so it is switched off here at once and the body removed.
/// </summary>
[Serializable]
public class Zombie_After_Death : MonoBehaviour
{
    public void Start()
    {
        GetComponent<zombie_ai_l3>().enabled = false;
        Destroy(gameObject);
    }
}
