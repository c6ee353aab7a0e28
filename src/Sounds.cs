/*
 * Plays interface sounds through an AudioSource added in Start: clip 0 for buttons, clip 1 for
 * messages.
 */
using System;
using UnityEngine;

[Serializable]
public class Sounds : MonoBehaviour {
    private AudioSource audiosource;
    public AudioClip[] audioclip;

    public void Start() {
        audiosource = gameObject.AddComponent<AudioSource>();
        audiosource.loop = false;
        audiosource.playOnAwake = false;
    }

    public void Update() {
    }

    public void Button_Sound() {
        // Swapping the clip and calling Play restarts the source.
        audiosource.clip = audioclip[0];
        audiosource.Play();
    }

    public void Message_Sound() {
        audiosource.clip = audioclip[1];
        audiosource.Play();
    }
}
