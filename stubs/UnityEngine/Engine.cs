// Stands in for Unity's engine, which can't run here: animation, sound, resources, particles,
// lights, saved values, input, screen, time, scene loading and the attributes that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        float changed;

        // Stands in for the animator controller asset: the host's function gives the current
        // state's tag from the bools and the seconds since one of them last changed.
        public Func<Animator, float, string> controller;

        public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) == value) return;
            bools[name] = value;
            changed = Time.time;
        }

        /// <summary>
        /// layerIndex is ignored here, and the state comes from the host's function. In Unity it
        /// selects the layer of the controller asset.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { tag = controller == null ? "" : controller(this, Time.time - changed) }; }
    }

    public struct AnimatorStateInfo
    {
        internal string tag;

        public bool IsTag(string tag) { return this.tag == tag; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;

        /// <summary>
        /// This stub only logs the clip name; Unity plays the sound.
        /// </summary>
        public void Play() { Debug.Log("sound: " + (clip ? clip.name : "")); }
    }

    public static class Resources
    {
        public static Object Load(string path) { Object found; return Host.resources.TryGetValue(path, out found) ? found : null; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Light : Behaviour
    {
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("vibrate"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and are cleared by Host.Reset. Unity saves PlayerPrefs
        /// across runs.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue) { int value; return values.TryGetValue(key, out value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? down;

        public static bool GetKeyDown(KeyCode key) { return down == key; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { string name; return Host.sceneNames.TryGetValue(loadedLevel, out name) ? name : ""; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) { Host.nextLevel = index; }
        public static void Quit() { Host.quit = true; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum SendMessageOptions { DontRequireReceiver }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here, so nothing is added. Unity's RequireComponent adds the
        /// required component automatically.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static float parseFloat(float value) { return value; }
    }
}
