/*
 * Exposes a weapons transform field; its Start does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class gun_fire : MonoBehaviour {
    public Transform weapons_;

    public void Start() {
    }
}
