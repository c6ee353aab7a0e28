/*
 * Makes the muzzle flash object follow the object's particle emitter: hidden at Start, then active
 * only while emit is on.
 */
using System;
using UnityEngine;

[Serializable]
public class muzzle : MonoBehaviour {
    public GameObject muzzle_flash;

    public void Start() {
        muzzle_flash.SetActive(false);
    }

    public void LateUpdate() {
        if (gameObject.particleEmitter.emit) muzzle_flash.SetActive(true); else muzzle_flash.SetActive(false);
    }
}
