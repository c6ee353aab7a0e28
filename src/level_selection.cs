using System;
using UnityEngine;

/// <summary>
/// The level-selection screen of scene 1; its code is not in this repository.
/// </summary>
[Serializable]
public class level_selection : MonoBehaviour
{
}
