/*
 * Registers one builder per scene index and the sound resources with Host. On each load, a builder
 * fills the fresh scene with objects wired the way the game's scripts read them: the main menu's
 * textures and skin, or a level's flow, HUD, player with eight weapons, twelve zombies, a bottle
 * and a lamp. Boot must run before any Host.Load. Templates for Instantiate are built on each
 * level load and pulled out of the scene through Host.Prefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds the game's scenes in code, with blank placeholder art, as Unity
/// would load them. Scene 0 is the main menu, scene 1 the level selection (not in this repository)
/// and scenes 2 to 21 are level_1 to level_20.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The name of each custom style, by its index in customStyles. Indices with no entry in the
    /// named list keep "style_N".
    /// </summary>
    static readonly string[] styleNames = new string[32];

    static Scenes()
    {
        // Each entry is "index name". For example, "7 level_clear" puts level_clear at index 7,
        // while 5 and 6 stay style_5 and style_6. Every index must be below 32 or the assignment
        // throws.
        string[] named = { "0 fire", "1 play", "2 FireButton", "3 about", "4 back", "7 level_clear", "8 kill_all", "10 reload", "12 reward", "13 text", "14 restart", "15 next_level", "16 stats", "18 swap", "19 medipack", "21 objectives", "25 headshot", "26 leaderboard", "27 resume", "29 pause", "30 message", "31 cocktail_bomb" };
        for (var i = 0; i < styleNames.Length; ++i) styleNames[i] = "style_" + i;
        foreach (string s in named) styleNames[int.Parse(s.Split(' ')[0])] = s.Split(' ')[1];
    }

    // A fresh engine with the game's scenes and resources registered.
    public static void Boot()
    {
        // Reset clears saved prefs and sets time to 0, so calling Boot again also wipes any pref
        // values set earlier.
        Host.Reset();
        Host.sceneNames[0] = "main_menu";
        Host.builders[0] = MainMenuScene;
        Host.sceneNames[1] = "level_selection";
        Host.builders[1] = () => Console.WriteLine("Scene 1 is the level selection, whose code is not in this repository: load N (2 to 21) starts level_(N-1).");
        // Scene n is level_(n-1). For example, index 4 is level_3, the scene in which Level names
        // its first zombie "mutant".
        for (var n = 2; n <= 21; ++n)
        {
            Host.sceneNames[n] = "level_" + (n - 1);
            Host.builders[n] = Level;
        }
        // Keyed by the path that Resources.Load is given.
        Host.resources["sfx/death"] = Clip("death");
        Host.resources["sfx/attack"] = Clip("attack");
    }

    static Texture Tex(string name, int width, int height) { return new Texture { name = name, width = width, height = height }; }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>
    /// The object is made and then removed from the scene, so it serves only as a template for
    /// Instantiate.
    /// </summary>
    static GameObject Effect(string name) { return Host.Prefab(new GameObject(name)); }

    static GUISkin Skin()
    {
        // Each call makes a new skin with new style objects, but the names are the same in every
        // skin. Styles can therefore be reached either by index or by GetStyle name.
        GUISkin skin = new GUISkin { customStyles = new GUIStyle[styleNames.Length] };
        for (var i = 0; i < styleNames.Length; ++i) skin.customStyles[i] = new GUIStyle { name = styleNames[i] };
        return skin;
    }

    static GameObject Child(string name, Transform parent, Vector3 position)
    {
        GameObject g = new GameObject(name);
        // Callers pass a world position; for example, Part adds its offset to the pivot's
        // position.
        g.transform.parent = parent;
        g.transform.position = position;
        return g;
    }

    static void MainMenuScene()
    {
        GameObject leaderboard = new GameObject("leaderboard");
        leaderboard.SetActive(false);
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.bg = Tex("bg", 1280, 800);
        menu.bg_aboutus = Tex("bg_aboutus", 480, 400);
        menu.play_button = Tex("play_button", 240, 80);
        menu.Leader_board = Tex("Leader_board", 320, 80);
        menu.title_ = Tex("title_", 600, 200);
        menu.back_btn = Tex("back_btn", 200, 80);
        menu.about_us = Tex("about_us", 300, 80);
        menu.guiSkin = Skin();
        menu.showleaderboard = leaderboard;
        // The menu's own AudioSource carries the button sound.
        menu.gameObject.AddComponent<AudioSource>().clip = Clip("button");
    }

    static void Level()
    {
        // One skin object is shared by the flow, the HUD, the objectives, the fire button and the
        // ammo display.
        GUISkin skin = Skin();
        Main_flow flow = new GameObject("Main_flow").AddComponent<Main_flow>();
        flow.gui_skin = skin;
        flow.bg = Tex("bg", 1280, 800);
        flow.dead_blood = Tex("dead_blood", 1280, 800);
        flow.full_red = Tex("full_red", 1280, 800);
        flow.mission_fail = Tex("mission_fail", 1280, 800);
        flow.gameover_tx = Tex("gameover_tx", 400, 100);
        flow.levelclear_tx = Tex("levelclear_tx", 400, 100);
        flow.game_pause_tx = Tex("game_pause_tx", 400, 100);
        flow.money = Tex("money", 40, 40);
        flow.game_pause_btn = Tex("game_pause_btn", 240, 80);
        flow.mission_check_box = new[] { Tex("mission_check_box_0", 40, 40), Tex("mission_check_box_1", 40, 40) };
        flow.restart_button = Tex("restart_button", 240, 80);
        flow.next_level_btn = Tex("next_level_btn", 240, 80);
        flow.stats_btn = Tex("stats_btn", 240, 80);
        flow.obj_btn = Tex("obj_btn", 240, 80);
        flow.box_level_tx = Tex("box_level_tx", 200, 150);

        // The HUD hangs under Main_flow, so it lives and dies with that object.
        Hud hud = Child("hud", flow.transform, Vector3.zero).AddComponent<Hud>();
        hud.gui_skin = skin;
        hud.bullets = Tex("bullets", 12, 24);
        hud.medipack = Tex("medipack", 64, 64);
        hud.pause_tx = Tex("pause_tx", 64, 64);
        hud.cocktail_bomb_tx = Tex("cocktail_bomb_tx", 64, 64);
        // Six textures each, indices 0 to 5, for the health and armor bars.
        hud.health_bar = new Texture[6];
        hud.armor_bar = new Texture[6];
        for (var i = 0; i < 6; ++i)
        {
            hud.health_bar[i] = Tex("health_bar_" + i, 300, 60);
            hud.armor_bar[i] = Tex("armor_bar_" + i, 300, 30);
        }

        Achivements objectives = new GameObject("Objectives").AddComponent<Achivements>();
        objectives.gui_skin = skin;
        objectives.angry_font = new Font { name = "angry_font" };
        objectives.impact_font = new Font { name = "impact_font" };
        new GameObject("Sounds").AddComponent<Sounds>().audioclip = new[] { Clip("button"), Clip("message") };
        new GameObject("zombies_initialze");
        new GameObject("FireButton").AddComponent<FireButton>().guiSkin = skin;
        AmmoDisplay ammo = new GameObject("AmmoDisplay").AddComponent<AmmoDisplay>();
        // The same skin fills both fields.
        ammo.guiStyle = skin;
        ammo.guiSkin = skin;

        // The player at the origin facing +z, holding the weapons.
        GameObject character = new GameObject("Character");
        GameObject managerObject = Child("WeaponManager", character.transform, Vector3.zero);
        // WeaponScript finds this tag on every shot to read index; index 1 is the one counted in
        // Machine_gun_used.
        managerObject.tag = "WeaponManager";
        WeaponManager manager = managerObject.AddComponent<WeaponManager>();
        GameObject blood = Effect("blood_splater");
        // Both the bullet and the knife blade share this blood effect and these two impact
        // templates.
        List<GameObject> impacts = new List<GameObject> { Effect("fat_Z_body"), Effect("glass") };
        GameObject bullet = BulletPrefab("bullet", 500, 3, blood, impacts);
        GameObject knife = BulletPrefab("knife_blade", 50, 0.04f, blood, impacts);
        // The Rigidbody makes WeaponScript give each launched rocket a velocity of launchSpeed
        // along the muzzle's forward direction.
        GameObject rocket = new GameObject("rocket");
        rocket.AddComponent<Rigidbody>();
        rocket.AddComponent<Collider>().radius = 0.2f;
        Projectile projectile = rocket.AddComponent<Projectile>();
        projectile.explosion = Effect("explosion");
        Child("smoke", rocket.transform, Vector3.zero).AddComponent<ParticleEmitter>().emit = true;
        projectile.objectsToDestroy = new[] { Child("flame", rocket.transform, Vector3.zero) };
        // Prefab also pulls the smoke and flame children out of the scene, so they appear only
        // with an instantiated rocket.
        Host.Prefab(rocket);
        // The order fixes the indices: the manager's index defaults to 0, so the Deagle is active
        // at Start, and the MP5 sits at index 1, which WeaponScript counts. The knife is type
        // KNIFE, so machineGunFire matches none of its ammo checks and the knife never runs out
        // despite its 0.
        manager.allWeapons = new List<WeaponScript>
        {
            Weapon("Deagle", manager, WeaponScript.gunType.MACHINE_GUN, bullet, 0.3f, 100),
            Weapon("MP5", manager, WeaponScript.gunType.MACHINE_GUN, bullet, 0.1f, 200),
            Weapon("knife", manager, WeaponScript.gunType.KNIFE, knife, 0.5f, 0),
            Weapon("AK47", manager, WeaponScript.gunType.MACHINE_GUN, bullet, 0.1f, 200),
            Weapon("M4", manager, WeaponScript.gunType.MACHINE_GUN, bullet, 0.1f, 200),
            Weapon("shotgun", manager, WeaponScript.gunType.SHOTGUN, bullet, 0.8f, 40),
            Weapon("rocket_launcher", manager, WeaponScript.gunType.GRENADE_LAUNCHER, rocket, 1, 10),
            Weapon("sniper", manager, WeaponScript.gunType.MACHINE_GUN, bullet, 1, 30),
        };

        // Twelve zombies placed along z at 14, 17, … up to 14 + 3 × 11 = 47. In scene 4 the first
        // one is named "mutant" instead of zombie_0.
        for (var k = 0; k < 12; ++k) Zombie(k == 0 && Application.loadedLevel == 4 ? "mutant" : "zombie_" + k, 14 + 3 * k);

        // The tags "bottle" and "light" are how other scripts can tell these objects apart. The
        // lamp's lights component can switch its Light off.
        GameObject bottle = new GameObject("bottle");
        bottle.tag = "bottle";
        bottle.transform.position = new Vector3(2, 0, 12);
        bottle.AddComponent<Rigidbody>();
        bottle.AddComponent<Collider>().radius = 0.2f;
        GameObject lamp = new GameObject("lamp");
        lamp.tag = "light";
        lamp.transform.position = new Vector3(-2, 1, 12);
        lamp.AddComponent<Light>();
        lamp.AddComponent<lights>();
        lamp.AddComponent<Collider>().radius = 0.2f;
    }

    static GameObject BulletPrefab(string name, int speed, float life, GameObject blood, List<GameObject> impacts)
    {
        Bullet b = new GameObject(name).AddComponent<Bullet>();
        b.speed = speed;
        b.life = life;
        b.blood_splater = blood;
        b.impactObjects = impacts;
        return Host.Prefab(b.gameObject);
    }

    static WeaponScript Weapon(string name, WeaponManager manager, WeaponScript.gunType type, GameObject projectile, float fireRate, int ammo)
    {
        WeaponScript w = Child(name, manager.transform, Vector3.zero).AddComponent<WeaponScript>();
        w.GunType = type;
        w.projectile = projectile;
        w.fireRate = fireRate;
        // All three ammo holders get the same count, but machineGunFire decrements only the one
        // that matches GunType.
        w.machineGun = new WeaponScript.Gun { bulletsLeft = ammo, clips = 3 };
        w.ShotGun = new WeaponScript.Gun { bulletsLeft = ammo, clips = 3 };
        w.grenadeLauncher = new WeaponScript.Launcher { ammoCount = ammo };
        // The muzzle's ParticleEmitter is the flash that WeaponScript switches on when it fires
        // and off once the next shot is due.
        GameObject muzzlePoint = Child("muzzle", w.transform, new Vector3(0, 0, 1));
        muzzlePoint.AddComponent<ParticleEmitter>();
        muzzlePoint.AddComponent<muzzle>().muzzle_flash = Child("muzzle_flash", muzzlePoint.transform, new Vector3(0, 0, 1));
        w.muzzlePoint = muzzlePoint.transform;
        return w;
    }

    // Coming down +z toward the player (a negative moveSpeed), with body parts round the pivot.
    static void Zombie(string name, float z)
    {
        GameObject root = new GameObject(name);
        root.tag = "zombie";
        root.transform.position = new Vector3(0, 0, z);
        // The pivot starts at the root's position. The parts are placed relative to it, and the
        // animator runs on it.
        GameObject pivot = Child("pivot", root.transform, root.transform.position);
        Transform[] parts =
        {
            Part(pivot, "fat_Z_head", new Vector3(0, 0.7f, 0), 0.25f), Part(pivot, "fat_Z_body", Vector3.zero, 0.4f),
            Part(pivot, "fat_Z_arm", new Vector3(0.5f, 0.1f, 0), 0.15f), Part(pivot, "fat_Z_leg", new Vector3(0.2f, -0.7f, 0), 0.2f),
        };
        // attack_zom on the arm watches the angles that the controller sets at the start of each
        // slap.
        parts[2].gameObject.AddComponent<attack_zom>();
        // The controller closes over this zombie's own parts array, so each zombie's animation
        // moves only its own limbs.
        pivot.AddComponent<Animator>().controller = Controller(parts);
        zombie_ai_l3 ai = root.AddComponent<zombie_ai_l3>();
        ai.pivot_ = pivot.transform;
        ai.health = 100;
        ai.moveSpeed = -2;
        ai.explossion = Effect("explossion");
        ai.fire = Effect("fire");
        root.AddComponent<AudioSource>();
        // Host calls Start only on enabled behaviours, so disabling this keeps it from destroying
        // the zombie straight away. zombie_ai_l3 turns it on later.
        root.AddComponent<Zombie_After_Death>().enabled = false;
    }

    static Transform Part(GameObject pivot, string tag, Vector3 offset, float radius)
    {
        // The tag equals the name, so scripts that read tags see which body part was hit.
        GameObject part = Child(tag, pivot.transform, pivot.transform.position + offset);
        part.tag = tag;
        part.AddComponent<Collider>().radius = radius;
        return part.transform;
    }

    // Stands in for the zombie's animator controller: walk; a hit reaction while Single_Hit; walk
    // for 1.5 s after any change, then slap and idle in turn, 1.5 s each, while Slapp; death. Each
    // slap starts with the arm at the angles that attack_zom watches for; in death the body lies
    // on the ground, below the line of fire.
    static Func<Animator, float, string> Controller(Transform[] parts)
    {
        // since is the time since any animator bool last changed. The checks run in priority
        // order: Death, then Single_Hit, then Slapp. For example, with Slapp set and since = 2.0,
        // (int)(2.0 / 1.5) = 1 is odd, so the state is slap. At 3.2 the result is 2, so it is
        // idle, and at 1.0 it is still walk.
        return (animator, since) =>
        {
            string state = "walk";
            if (animator.GetBool("Death")) state = "death";
            else if (animator.GetBool("Single_Hit")) state = "shoot";
            else if (animator.GetBool("Slapp") && since >= 1.5f) state = (int)(since / 1.5f) % 2 == 1 ? "slap" : "idle";
            // The attack angles hold only in the first frame of each slap period. For example, at
            // since = 1.51 with a frame time of 0.02, 1.51 % 1.5 = 0.01 < 0.02, so they are set;
            // at 1.53 the arm is back at zero. The controller runs on every state query, so the
            // arm is reset on each one.
            parts[2].eulerAngles = state == "slap" && since % 1.5f < Host.frameTime ? new Vector3(69.6f, 86.3f, 245f) : Vector3.zero;
            // Dropping every part to y = -1 keeps the body below the line of fire.
            if (state == "death") foreach (Transform part in parts) part.position = new Vector3(part.position.x, -1, part.position.z);
            return state;
        };
    }
}
