using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as a player would: taps on what the last frame drew, keys, aim and
/// saved values; and reads what the game drew, printed and stored.
/// </summary>
static class Play
{
    static StringWriter output;

    public static void Start(int scene, params string[] prefs)
    {
        Scenes.Boot();
        for (var i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt(prefs[i], int.Parse(prefs[i + 1]));
        Console.SetOut(output = new StringWriter());
        Host.Load(scene);
        Frames(2);
    }

    public static void Frames(int n) { for (var i = 0; i < n; ++i) Host.Frame(); }

    public static string Printed() { return output.ToString(); }

    public static Host.Draw Drawn(string textOrStyle) { return Host.draws.LastOrDefault(d => d.alpha > 0 && (d.text == textOrStyle || d.style == textOrStyle)); }

    public static bool Shows(string textOrStyle) { return Drawn(textOrStyle).kind != null; }

    public static void Tap(string textOrStyle)
    {
        Host.Draw d = Drawn(textOrStyle);
        Assert.NotNull(d.kind);
        Host.tap = new Vector2(d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2);
        Host.Frame();
    }

    public static void Escape()
    {
        Host.key = KeyCode.Escape;
        Host.Frame();
    }

    public static int Pref(string key) { return PlayerPrefs.GetInt(key, 0); }

    public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    public static Achivements Objectives { get { return Get<Achivements>("Objectives"); } }

    // The player turns to the nearest living zombie's part and fires one shot, which lands within
    // a few frames.
    public static zombie_ai_l3 Shoot(string part)
    {
        zombie_ai_l3 target = GameObject.FindGameObjectsWithTag("zombie").Select(z => z.GetComponent<zombie_ai_l3>())
            .Where(z => z.health > 0).OrderBy(z => z.pivot_.position.z).First();
        Get<Transform>("Character").LookAt(target.pivot_.FindChild(part).position);
        Tap("fire");
        Frames(15);
        return target;
    }
}
