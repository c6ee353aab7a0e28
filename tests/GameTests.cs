/*
 * Plays the game's scenes through the Play helper, using taps on drawn elements, the Escape key,
 * aim and saved values, and checks what the game draws, prints to the console, saves in
 * PlayerPrefs and leaves in the scene. Each test begins with Play.Start, which calls Scenes.Boot,
 * writes the given key and value pairs into PlayerPrefs, redirects console output to a new writer
 * and loads a scene before running two frames. As a result, Printed holds only what was printed
 * since the test's own start. The tests share static state in Host, Screen and PlayerPrefs, so
 * Play's assembly attribute turns off parallel runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each part of the game, played through the example's scenes.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Counts the entries in Host.draws whose text is "bullets"; the tests read this count as the
    /// ammo left, 100 after start and 99 after one shot.
    /// </summary>
    static int BulletsInRow() { return Host.draws.Count(d => d.text == "bullets"); }

    // Shoots every zombie of level_1 in the head and waits for the level to end.
    static void ClearLevel1(System.Action<int> eachFrame)
    {
        // "level1" is saved as -1 before scene 2 loads; after twelve head shots, the loop steps
        // one frame at a time while game_state stays 1, for at most 300 frames, and calls
        // eachFrame after each one.
        Play.Start(2, "level1", "-1");
        for (var i = 0; i < 12; ++i) Play.Shoot("fat_Z_head");
        for (var i = 0; i < 300 && Main_flow.game_state == 1; ++i)
        {
            Play.Frames(1);
            eachFrame(i);
        }
        Play.Frames(1);
    }

    [Fact]
    public void MainMenuOpensLeaderboardAboutAndLevelSelection()
    {
        Play.Start(0);
        Play.Tap("leaderboard");
        Assert.NotNull(GameObject.Find("leaderboard"));
        Play.Tap("about");
        Assert.True(Play.Shows("bg_aboutus"));
        // Escape on the about panel must not quit; the same key on the main menu of a fresh start
        // sets Host.quit.
        Play.Escape();
        Assert.False(Host.quit);
        Play.Tap("about");
        Play.Tap("back");
        Play.Tap("play");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("sound: button", Play.Printed());
        Play.Start(0);
        Play.Escape();
        Assert.True(Host.quit);
    }

    [Theory]
    [InlineData(1, 50, 140)]
    [InlineData(2, 50, 160)]
    [InlineData(3, 50, 200)]
    [InlineData(0, 50, 100)]
    [InlineData(0, 140, 140)]
    public void LevelStartAppliesSavedArmourOnce(int armour, int before, int after)
    {
        // Each row gives the saved Armor_Type, the saved health before the level and the health
        // expected after it. Armor_Type must read 0 afterwards, so the armour is applied once;
        // with no armour, 50 becomes 100 while 140 stays.
        Play.Start(2, "Armor_Type", armour.ToString(), "health_player", before.ToString());
        Assert.Equal(after, Play.Pref("health_player"));
        Assert.Equal(0, Play.Pref("Armor_Type"));
    }

    [Fact]
    public void ZombieClosesInHitsThePlayerAndIsCountedOnceAfterDeath()
    {
        Play.Start(2);
        // Waits, for up to 1000 frames, until health_player is first saved; the value is expected
        // to be 80 after the zombie's hit.
        for (var i = 0; i < 1000 && !PlayerPrefs.HasKey("health_player"); ++i) Play.Frames(1);
        Assert.Equal(80, Play.Pref("health_player"));
        Assert.True(Play.Drawn("bg").alpha > 0.9f);
        Assert.Contains("vibrate", Play.Printed());
        Play.Frames(30);
        Assert.False(Play.Shows("bg"));
        zombie_ai_l3 zombie = Play.Shoot("fat_Z_head");
        Assert.True(zombie.gameObject.activeInHierarchy);
        Play.Frames(200);
        // After 200 frames the zombie is destroyed, and the stub's == makes a destroyed object
        // equal null; the kill must be counted exactly once.
        Assert.True(zombie == null);
        Assert.Equal(1, Play.Objectives.local_zombies_killed);
    }

    [Fact]
    public void DeathShowsTheFailedPanelRemovesZombiesAndRestarts()
    {
        Play.Start(3);
        // Setting health to 0 directly ends the game; after 200 frames, state 2, the game over
        // text and a mission text must show, and no object may keep the zombie tag.
        PlayerPrefs.SetInt("health_player", 0);
        Play.Frames(200);
        Assert.Equal(2, Main_flow.game_state);
        Assert.True(Play.Shows("gameover_tx"));
        Assert.True(Play.Shows("KILL 25 ZOMBIES"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("zombie"));
        Play.Tap("stats");
        Assert.True(Play.Shows("Zombies Killed\t\t0"));
        Play.Tap("restart");
        Assert.Equal(3, Application.loadedLevel);
        Play.Frames(1);
        Assert.Equal(1, Main_flow.game_state);
        Assert.Equal(100, Play.Pref("health_player"));
        Assert.Equal(12, GameObject.FindGameObjectsWithTag("zombie").Length);
    }

    [Fact]
    public void PauseFreezesTimeUntilResumed()
    {
        Play.Start(2);
        Transform zombie = GameObject.Find("zombie_0").transform;
        Play.Escape();
        // The z is read after pausing, so ten paused frames must leave it unchanged, and ten
        // frames after resuming must lower it.
        float z = zombie.position.z;
        Play.Frames(10);
        Assert.Equal(11, Main_flow.game_state);
        Assert.True(Play.Shows("game_pause_tx"));
        Assert.Equal(z, zombie.position.z);
        Play.Escape();
        Play.Tap("resume");
        Play.Frames(10);
        Assert.Equal(1, Main_flow.game_state);
        Assert.True(zombie.position.z < z);
        Play.Tap("pause");
        Play.Frames(1);
        Assert.Equal(11, Main_flow.game_state);
    }

    [Fact]
    public void FiringSpendsAmmoFlashesAndHitsTheZombie()
    {
        Play.Start(2);
        Assert.Equal(100, BulletsInRow());
        // Aiming straight at zombie_0 makes the single tap of fire hit; the flash exists one frame
        // later and is gone twenty frames after that, and the hit adds 20 to the score.
        Play.Get<Transform>("Character").LookAt(GameObject.Find("zombie_0").transform.position);
        Play.Tap("fire");
        Play.Frames(1);
        Assert.NotNull(GameObject.Find("muzzle_flash"));
        Play.Frames(20);
        Assert.Equal(99, BulletsInRow());
        Assert.Null(GameObject.Find("muzzle_flash"));
        Assert.Equal(20, Play.Objectives.local_score);
    }

    [Fact]
    public void BulletsHitHeadsBottlesAndLamps()
    {
        Play.Start(2);
        zombie_ai_l3 zombie = Play.Shoot("fat_Z_head");
        Assert.Equal(1, Play.Objectives.local_headshots);
        Assert.True(Play.Shows("HEAD\nSHOT"));
        Assert.True(zombie.health <= 0);
        Assert.NotNull(GameObject.Find("blood_splater"));
        // A bottle hit adds one to Total_bottles_shoot, spawns "glass" and pushes the bottle
        // toward positive z; a lamp hit turns its Light off.
        Play.Get<Transform>("Character").LookAt(GameObject.Find("bottle").transform.position);
        Play.Tap("fire");
        Play.Frames(15);
        Assert.Equal(1, Play.Pref("Total_bottles_shoot"));
        Assert.NotNull(GameObject.Find("glass"));
        Assert.True(Play.Get<Rigidbody>("bottle").velocity.z > 0);
        Play.Get<Transform>("Character").LookAt(GameObject.Find("lamp").transform.position);
        Play.Tap("fire");
        Play.Frames(15);
        Assert.False(Play.Get<Light>("lamp").enabled);
    }

    [Fact]
    public void SwapCyclesDeagleSavedWeaponAndKnife()
    {
        Play.Start(2);
        WeaponManager manager = Play.Get<WeaponManager>("WeaponManager");
        Assert.Equal("Deagle", manager.SelectedWeapon.name);
        Play.Tap("swap");
        Assert.Equal("MP5", manager.SelectedWeapon.name);
        Assert.Null(GameObject.Find("Deagle"));
        Play.Tap("swap");
        Assert.Equal("knife", manager.SelectedWeapon.name);
        Play.Tap("swap");
        Assert.Equal("Deagle", manager.SelectedWeapon.name);
        Assert.NotNull(GameObject.Find("Deagle"));
    }

    [Fact]
    public void RocketKillsEveryZombieWithinTenUnits()
    {
        // With Equiqqed saved as 6, one swap and one body shot must kill exactly four zombies,
        // each adding 100 to the score and one to killedbyRPG. Zombie_Killed objects are gathered
        // too, so the dead are found under either tag.
        Play.Start(2, "Equiqqed", "6");
        Play.Tap("swap");
        Play.Shoot("fat_Z_body");
        Play.Frames(20);
        var zombies = GameObject.FindGameObjectsWithTag("zombie").Concat(GameObject.FindGameObjectsWithTag("Zombie_Killed")).Select(z => z.GetComponent<zombie_ai_l3>()).ToList();
        int dead = zombies.Count(z => z.health < 0);
        Assert.Equal(4, dead);
        Assert.Equal(100 * dead, Play.Objectives.local_score);
        Assert.Equal(dead, Play.Pref("killedbyRPG"));
        Assert.NotNull(GameObject.Find("explosion"));
        Assert.Null(GameObject.Find("rocket") ?? GameObject.Find("smoke") ?? GameObject.Find("flame"));
    }

    [Fact]
    public void CocktailBombKillsEveryZombie()
    {
        Play.Start(2);
        GameObject shot = Play.Shoot("fat_Z_head").gameObject;
        Play.Tap("cocktail_bomb");
        Assert.Equal(new[] { shot }, GameObject.FindGameObjectsWithTag("zombie"));
        // The zombie shot dead before the bomb is not killed and counted again.
        Assert.Equal(100 + 110, Play.Objectives.local_score);
        // All twelve kills count under killedbyDeagle, CocktailBomb reads 0 and CocktailBombUsed
        // reads 1, and a 0 is drawn one frame later.
        Assert.Equal(12, Play.Pref("killedbyDeagle"));
        Assert.Equal(0, Play.Pref("CocktailBomb"));
        Assert.Equal(1, Play.Pref("CocktailBombUsed"));
        Play.Frames(1);
        Assert.True(Play.Shows("0"));
    }

    [Fact]
    public void ClearingLevel1ShowsObjectivesBannerAndLevelClear()
    {
        bool completed = false, banner = false, levelClear = false, spawnerOff = false;
        ClearLevel1(i =>
        {
            // Each flag is ORed over every frame, because these texts and the spawner's removal
            // need only appear at some frame, not at the end.
            completed |= Play.Shows("OBJECTIVE COMPLETED");
            banner |= Play.Shows("Kill all the zombies to clear the level");
            levelClear |= Play.Shows("LEVEL CLEAR");
            spawnerOff |= GameObject.Find("zombies_initialze") == null;
        });
        Assert.True(completed && banner && levelClear && spawnerOff);
        Assert.Equal(3, Main_flow.game_state);
        Assert.Equal(1, Play.Pref("mission1"));
    }

    [Fact]
    public void LevelClearedGrantsTheRewardOnceAndUnlocks()
    {
        ClearLevel1(i => { });
        // Ten frames after the level ends, the clear panel shows the ticked box and a reward of
        // 50, Money is 50, "level1" has gone from -1 to 1, and next_level returns to scene 1.
        Play.Frames(10);
        Assert.True(Play.Shows("levelclear_tx"));
        Assert.True(Play.Shows("mission_check_box_1"));
        Assert.True(Play.Shows("50"));
        Assert.Equal(50, Play.Pref("Money"));
        Assert.Equal(1, Play.Pref("level1"));
        Play.Tap("next_level");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MissionTextsOfALevel()
    {
        Play.Start(2);
        Main_flow flow = Play.Get<Main_flow>("Main_flow");
        // Clearing Host.draws leaves only what Show_Missions_Levels(3) draws, so the labels are
        // compared in the order they are drawn.
        Host.draws.Clear();
        flow.Show_Missions_Levels(3);
        Assert.Equal(new[] { "KILL 25 ZOMBIES", "USE MP5", "USE ATLEAST 1 MEDIPACK", "REWARD:  100" }, Host.draws.Where(d => d.kind == "Label").Select(d => d.text));
        Levels_discriptions texts = new Levels_discriptions();
        Assert.Equal("DOCKS", texts.Missions_Title(2));
        Assert.StartsWith("We might find some resources", texts.Missions_Discription(2));
    }

    [Fact]
    public void ButtonsAndNoticesPlayTheirSounds()
    {
        Play.Start(2, "Medipack", "0");
        PlayerPrefs.SetInt("health_player", 60);
        Play.Tap("medipack");
        Assert.Contains("sound: message", Play.Printed());
        Play.Tap("pause");
        Assert.Contains("sound: button", Play.Printed());
    }

    [Fact]
    public void FireButtonIsScaledFromTheLayoutToTheScreen()
    {
        try
        {
            // At 1920 by 1200 the fire button must sit at x 0, y 900 and be 300 square; finally
            // puts back 1280 by 800 so later tests see that size.
            Screen.width = 1920;
            Screen.height = 1200;
            Play.Start(2);
            Host.Draw fire = Play.Drawn("FIRE");
            Assert.Equal(new[] { 0f, 900, 300, 300 }, new[] { fire.rect.x, fire.rect.y, fire.rect.width, fire.rect.height });
        }
        finally
        {
            Screen.width = 1280;
            Screen.height = 800;
        }
    }

    [Fact]
    public void AttackIsPrintedWhenTheArmSwings()
    {
        Play.Start(2);
        // Four hundred frames give a zombie time to swing; removing each "sound: attack" line
        // first means only a separate "attack" line satisfies the assertion.
        Play.Frames(400);
        Assert.Contains("attack\n", Play.Printed().Replace("sound: attack\n", ""));
    }
}
