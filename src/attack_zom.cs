/*
 * Prints "attack" on any frame where the object's rotation equals one fixed set of Euler angles.
 */
using System;
using UnityEngine;

[Serializable]
public class attack_zom : MonoBehaviour {
    private Vector3 angle_eular = new Vector3(69.6f, 86.3f, 245f);

    public void Start() {
    }

    public void Update() {
        if (transform.eulerAngles == angle_eular) print("attack");
    }
}
