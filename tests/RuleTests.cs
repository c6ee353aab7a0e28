/*
 * Plays game scenes through the Play helper and checks the game's rules by reading zombie state,
 * PlayerPrefs counters, the Main_flow objective array and the draws that Host records. Each
 * scenario calls Play.Start first. It then acts through taps, shots, pref writes or objective
 * fields, advances frames so the game reacts, and asserts. Survive changes the static
 * Host.frameTime and restores it afterwards, so later tests run at the normal step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the game rests on: damage, kill counters, objectives, the HUD and the rocket.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// The index is the objective number, as the level-14 test shows by pairing text 40 with slot
    /// 40; a 1 marks the objective cleared and a 0 marks it open.
    /// </summary>
    static int[] Missions() { return Play.Get<Main_flow>("Main_flow").local_missions; }

    /// <summary>
    /// For example, a head shot gives health 100 - 100 = 0, a score of 100 and one headshot, while
    /// a leg shot leaves health 90, a score of 10 and no headshot.
    /// </summary>
    [Theory]
    [InlineData("fat_Z_leg", 10)]
    [InlineData("fat_Z_arm", 10)]
    [InlineData("fat_Z_body", 20)]
    [InlineData("fat_Z_head", 100)]
    public void BodyPartsTakeTheirDamage(string part, int damage)
    {
        Play.Start(2);
        zombie_ai_l3 zombie = Play.Shoot(part);
        float z = zombie.pivot_.position.z;
        // After three frames the hit zombie has not moved.
        Play.Frames(3);
        Assert.Equal(z, zombie.pivot_.position.z);
        Assert.Equal(100 - damage, zombie.health);
        Assert.Equal(damage, Play.Objectives.local_score);
        Assert.Equal(damage == 100 ? 1 : 0, Play.Objectives.local_headshots);
        Play.Frames(60);
        // Sixty frames later only a surviving zombie has moved toward lower z; a zombie killed by
        // a head shot stays where it fell.
        Assert.Equal(damage < 100, zombie.pivot_.position.z < z);
    }

    /// <summary>
    /// The equipped value and the number of swaps pick the weapon, so "1" counts for the Deagle,
    /// the SMG or the knife after 0, 1 or 2 swaps; "3" with one swap must leave all six counters at
    /// 0.
    /// </summary>
    [Theory]
    [InlineData("1", 0, "killedbyDeagle")]
    [InlineData("1", 1, "killedbySMG")]
    [InlineData("5", 1, "killedbySGUN")]
    [InlineData("7", 1, "killedbySniper")]
    [InlineData("1", 2, "killedbyKnife")]
    [InlineData("3", 1, null)]
    public void KillsAreCountedForTheSelectedWeapon(string equipped, int swaps, string counter)
    {
        Play.Start(2, "Equiqqed", equipped);
        for (var i = 0; i < swaps; ++i) Play.Tap("swap");
        // The knife reaches only a zombie that has closed in.
        if (swaps == 2) Play.Frames(330);
        // The head shot must kill, or no counter would move.
        Assert.True(Play.Shoot("fat_Z_head").health <= 0);
        foreach (string key in new[] { "killedbyDeagle", "killedbySMG", "killedbyKnife", "killedbySGUN", "killedbySniper", "killedbyRPG" })
            Assert.Equal(key == counter ? 1 : 0, Play.Pref(key));
    }

    [Fact]
    public void WeaponKillObjectivesCountFromTheBaselineAtStart()
    {
        // The Deagle counter starts at 50, and the frames at 59 and 60 show the objective needs
        // ten kills beyond that starting value.
        Play.Start(6, "killedbyDeagle", "50");
        PlayerPrefs.SetInt("killedbyDeagle", 59);
        Play.Frames(1);
        Assert.Equal(0, Missions()[14]);
        PlayerPrefs.SetInt("killedbyDeagle", 60);
        Play.Frames(1);
        Assert.Equal(1, Missions()[14]);
    }

    [Theory]
    [InlineData(249, 0)]
    [InlineData(250, 1)]
    public void Level14NeedsTheTwoHundredFiftyKillsItShows(int kills, int cleared)
    {
        // 249 kills leaves objective 40 open and 250 clears it, matching the number in its text.
        Play.Start(15);
        Play.Objectives.local_zombies_killed = kills;
        Play.Frames(1);
        Assert.Equal("KILL 250 ZOMBIES", Play.Get<Main_flow>("Main_flow").Missions_Discription(40));
        Assert.Equal(cleared, Missions()[40]);
    }

    [Fact]
    public void OnlyAShotOfTheMp5ClearsUseMp5()
    {
        Play.Start(3);
        // A body shot with the starting weapon leaves objective 5 open; the same shot after one
        // swap clears it.
        Play.Shoot("fat_Z_body");
        Assert.Equal(0, Missions()[5]);
        Play.Tap("swap");
        Play.Shoot("fat_Z_body");
        Assert.Equal(1, Missions()[5]);
    }

    [Fact]
    public void NoHeadshotAndNoMedipackObjectivesWaitForTheOtherTwo()
    {
        Play.Start(8);
        // Objective 21 starts open and only clears once objectives 19 and 20 do.
        Assert.Equal(0, Missions()[21]);
        PlayerPrefs.SetInt("killedbySMG", 30);
        Play.Objectives.local_score = 7500;
        Play.Frames(2);
        Assert.Equal(new[] { 1, 1, 1 }, Missions().Skip(19).Take(3));

        Play.Start(11, "Medipack", "1");
        PlayerPrefs.SetInt("health_player", 60);
        // Using the medipack keeps objective 30 open, even after objectives 28 and 29 clear.
        Play.Tap("medipack");
        Play.Objectives.local_zombies_killed = 100;
        Play.Objectives.local_score = 12000;
        Play.Frames(2);
        Assert.Equal(new[] { 1, 1, 0 }, Missions().Skip(28).Take(3));
    }

    // One frame a second; the cocktail bomb clears the zombies so that the player lives on.
    static void Survive(int scene, int seconds)
    {
        try
        {
            Play.Start(scene);
            Play.Tap("cocktail_bomb");
            // With one second per frame, the frame count equals the seconds of play.
            Host.frameTime = 1;
            Play.Frames(seconds);
        }
        finally
        {
            // Restored even when Start or a frame throws, because frameTime is shared by every
            // later test.
            Host.frameTime = 0.02f;
        }
    }

    [Theory]
    [InlineData(55, 0)]
    [InlineData(62, 1)]
    public void Level3NeedsAMinuteAndTheMutant(int seconds, int survived)
    {
        // 55 seconds leaves objective 7 open and 62 clears it, while objective 8 clears in both
        // cases.
        Survive(4, seconds);
        Assert.Equal(survived, Missions()[7]);
        Assert.Equal(1, Missions()[8]);
    }

    [Theory]
    [InlineData(290, 1)]
    [InlineData(302, 0)]
    public void Level12ScoreCountsOnlyWithinFiveMinutes(int seconds, int cleared)
    {
        // The score is set only after the timed frames, so it clears objective 35 after 290
        // seconds but not after 302.
        Survive(13, seconds);
        Play.Objectives.local_score = 8000;
        Play.Frames(1);
        Assert.Equal(cleared, Missions()[35]);
    }

    [Fact]
    public void CocktailBombClearsUseGrenade()
    {
        Play.Start(17);
        Play.Tap("cocktail_bomb");
        Play.Frames(1);
        Assert.Equal(1, Missions()[46]);
    }

    [Theory]
    [InlineData(1, 60, 100, 0, "Health full")]
    [InlineData(0, 60, 60, 0, "No Medipack")]
    [InlineData(1, 100, 100, 1, null)]
    public void MedipackHealsOnlyWhenInStockAndHurt(int stock, int health, int healthAfter, int stockAfter, string notice)
    {
        Play.Start(2, "Medipack", stock.ToString());
        PlayerPrefs.SetInt("health_player", health);
        Play.Tap("medipack");
        Play.Frames(1);
        Assert.Equal(healthAfter, Play.Pref("health_player"));
        Assert.Equal(stockAfter, Play.Pref("Medipack"));
        // Skip(1) passes over the first message draw and compares the second; FirstOrDefault
        // yields null when no second message is drawn.
        Assert.Equal(notice, Host.draws.Where(d => d.style == "message").Select(d => d.text).Skip(1).FirstOrDefault());
    }

    [Theory]
    [InlineData(140, "health_bar_5", "armor_bar_2")]
    [InlineData(60, "health_bar_3", "armor_bar_0")]
    public void HealthAboveOneHundredFillsTheArmourBar(int health, string healthBar, string armourBar)
    {
        // For example, 140 health shows health_bar_5 with armor_bar_2, and 60 shows health_bar_3
        // with an empty armour bar.
        Play.Start(2);
        PlayerPrefs.SetInt("health_player", health);
        Play.Frames(1);
        Assert.True(Play.Shows(healthBar) && Play.Shows(armourBar));
    }

    [Fact]
    public void NoticesStackInSlotsAndAreRemovedAfterTheirTime()
    {
        Play.Start(2, "Medipack", "0");
        // The bomb kills the zombies, so the player lives through the notices' ten seconds.
        Play.Tap("cocktail_bomb");
        Play.Tap("medipack");
        Play.Frames(30);
        // With the one earlier tap, nine empty-stock notices are drawn at the same time.
        for (var i = 0; i < 8; ++i) Play.Tap("medipack");
        Play.Frames(30);
        Assert.Equal(9, Host.draws.Count(d => d.text == "No Medipack"));
        // The kill objective's notice finds the queue full and is dropped; then every notice goes.
        Play.Frames(540);
        Assert.DoesNotContain(Host.draws, d => d.style == "message");
    }

    [Fact]
    public void SpawnerIsOnWhilePlayingAndOffAfterDeath()
    {
        Play.Start(2);
        GameObject spawner = GameObject.Find("zombies_initialze");
        // The spawner is switched off by hand so that the next frame can show the game turns it
        // back on while the player lives.
        spawner.SetActive(false);
        Play.Frames(1);
        Assert.True(spawner.activeInHierarchy);
        PlayerPrefs.SetInt("health_player", 0);
        Play.Frames(2);
        Assert.False(spawner.activeInHierarchy);
    }

    [Fact]
    public void MissionTextsCoverObjectivesOneToSixty()
    {
        // Both text sources are built with new, outside any scene.
        Main_flow flow = new Main_flow();
        Levels_discriptions texts = new Levels_discriptions();
        Assert.Equal("KILL 10 ZOMBIES", flow.Missions_Discription(1));
        Assert.Equal("NO HEADSHOTS FOR 5 MINUTES", flow.Missions_Discription(60));
        // Objectives 0 and 61 give empty text from all three lookups.
        Assert.All(new[] { 0, 61 }, i => Assert.Empty(flow.Missions_Discription(i) + texts.Missions_Discription(i) + texts.Missions_Title(i)));
        Assert.Equal(texts.Missions_Discription(1), texts.Missions_Discription(16));
        // Range(21, 40) covers objectives 21 to 60, whose title and description are the same.
        Assert.All(Enumerable.Range(21, 40), i => Assert.Equal(texts.Missions_Title(i), texts.Missions_Discription(i)));
    }

    [Theory]
    [InlineData(0, true, true)]
    [InlineData(2, false, false)]
    public void RocketExplodesOnHitUnlessItHasADelay(float destroyDelay, bool trigger, bool explodesOnHit)
    {
        Play.Start(2, "Equiqqed", "6");
        GameObject rocket = Play.Get<WeaponManager>("WeaponManager").allWeapons[6].projectile;
        // The delay and trigger flag are set on the projectile before the swap to the rocket
        // launcher.
        rocket.GetComponent<Projectile>().destroyDelay = destroyDelay;
        rocket.GetComponent<Collider>().isTrigger = trigger;
        Play.Tap("swap");
        zombie_ai_l3 zombie = Play.Shoot("fat_Z_body");
        Play.Frames(15);
        Assert.True(zombie.health < 0);
        // With no delay and a trigger collider, the explosion exists within 15 frames; with a
        // two-second delay it does not.
        Assert.Equal(explodesOnHit, GameObject.Find("explosion") != null);
        Play.Frames(100);
        // Either way, an explosion exists by frame 115.
        Assert.NotNull(GameObject.Find("explosion"));
        // Only the first hit deals damage, however many colliders the rocket touches after it.
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Zombie_Killed").Length);
    }

    [Fact]
    public void RocketThatHitsNothingExplodesAfterItsTimeOut()
    {
        Play.Start(2, "Equiqqed", "6");
        Play.Tap("swap");
        // Aiming up at (0, 10, 1) sends the rocket past every zombie.
        Play.Get<Transform>("Character").LookAt(new Vector3(0, 10, 1));
        Play.Tap("fire");
        Play.Frames(140);
        // After 140 frames there is no explosion yet, but by frame 160 the rocket has exploded and
        // been removed.
        Assert.Null(GameObject.Find("explosion"));
        Play.Frames(20);
        Assert.NotNull(GameObject.Find("explosion"));
        Assert.Null(GameObject.Find("rocket"));
    }
}
