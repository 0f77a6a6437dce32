/*
 * Scripted play-throughs of the three missions. Each test starts a mission with Game.Mission,
 * passing a player count and a script of key presses and waits. It continues with Game.Then and
 * checks what follows through positions, GUI strings, component fields and tagged scene objects.
 * Later steps run on from the point where the previous script stopped, so waits add up. Z and
 * Shown are the only two readers shared by the tests. Some tests write fields such as Health
 * directly to reach a state without playing up to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The three missions.
/// </summary>
public class MissionJobs
{
    /// <summary>
    /// Returns the named object's z. The gunners in these missions walk along z, so progress and
    /// position checks read this value.
    /// </summary>
    static float Z(string Name)
    {
        return Game.Find(Name).transform.position.z;
    }

    /// <summary>
    /// The result digit or rank placed at one of the result screen's spots.
    /// </summary>
    static string Shown(string Spot)
    {
        // Only x and z are matched, so the digit plane may sit at any height above or below the
        // spot. The match uses exact float equality, so the plane has to be placed at exactly the
        // spot's x and z.
        Vector3 At = Game.Find(Spot).transform.position;
        // Single fails the test when no plane or more than one plane stands at the spot. A missing
        // or doubled digit therefore shows up as an error rather than a wrong value.
        return Engine.Scene.Single(O => O.name.StartsWith("Plane") && O.transform.position.x == At.x && O.transform.position.z == At.z).name;
    }

    [Fact]
    public void GunnersWalkRunBreatheTurnAndLeaveFootprints()
    {
        // w and up are the two gunners' forward keys. The 4.5 to 5.5 range pins how far one second
        // of walking carries each gunner.
        Game.Mission("DefendPoint", "2Player", "press w; press up; wait 1");
        Assert.InRange(Z("Gunner 1"), 4.5f, 5.5f);
        Assert.InRange(Z("Gunner 2"), 4.5f, 5.5f);
        // Footprints must lie behind the gunners, below z 5.
        Assert.Contains(Engine.Scene, O => O.name == "Footprint" && O.transform.position.z < 5);
        // Adding the run keys lifts z from about 5 to about 15 in one more second, so running
        // covers roughly twice the walking distance.
        Game.Then("press left shift; press [0]; wait 1");
        Assert.InRange(Z("Gunner 1"), 14, 16);
        Assert.InRange(Z("Gunner 2"), 14, 16);
        // The breathing sound is absent after one second of running and present after five more,
        // so it needs a sustained run.
        Assert.Null(Game.Find("SoundDihanie"));
        Game.Then("wait 5");
        Assert.NotNull(Game.Find("SoundDihanie"));
        // s and down are the back keys. Only Gunner 1's z is checked after this step.
        Game.Then("release left shift; release w; release up; press s; press down; wait 1");
        Assert.InRange(Z("Gunner 1"), 58, 60);
        // d and keypad 4 turn the gunners in opposite directions. Gunner 1 reaches 25 degrees and
        // Gunner 2 reaches 335, which is minus 25, both within 0.1 s.
        Game.Then("release s; press d; press [4]; wait 0.1");
        Assert.Equal(25, Game.Find("Gunner 1").transform.localEulerAngles.y, 2);
        Assert.Equal(335, Game.Find("Gunner 2").transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void WeaponsSwitchAndFireWithCooldownAndAmmoShownOnTheHud()
    {
        // Gunner 1 starts this mission with 150 rounds. The later bullet-count check depends on
        // that start.
        Game.Mission("SearchDocuments", "2Player", "wait 0.1");
        Assert.Contains("150", Engine.Gui);
        Fire Arms = Game.Get<Fire>("Gunner 1");
        // Holding fire for one second spends 8 to 10 rounds, and the HUD must show the new count.
        Game.Then("press e; wait 1; release e");
        Assert.InRange(Arms.Bullet762, 140, 142);
        Assert.Contains("" + Arms.Bullet762, Engine.Gui);
        // The first q press switches to Vinchester. After one second of firing, its count reads
        // 28.
        Game.Then("press q; wait 0.1; release q; press e; wait 1; release e");
        Assert.Contains("[Vinchester]", Engine.Gui);
        Assert.Contains("28", Engine.Gui);
        Transform Gunner = Game.Find("Gunner 1").transform;
        Assert.True(Gunner.Find("Vinchester").active);
        Assert.False(Gunner.Find("Avtomat").active);
        // Health 50 lies in the Norm band (see HeartbeatFollowsTheHealthBands), so the heartbeat
        // entry switches to the Norm animation.
        Game.Get<PlayerHealth>("Gunner 1").Health = 50;
        Game.Then("press q; wait 0.1");
        Assert.Contains("[RPG7]", Engine.Gui);
        Assert.Contains("5", Engine.Gui);
        Assert.Contains(Engine.Gui, G => G.StartsWith("[GUI/AnimHealthNorm/Cardio"));
    }

    [Fact]
    public void BulletsAndRocketsHitTheDeadTurnToCorpses()
    {
        Game.Mission("SearchDocuments", "2Player");
        GameObject[] Zombies = GameObject.FindGameObjectsWithTag("Zombi");
        // Game.Put sets x and z, with x first, as the x check in the chase test confirms. The
        // zombie is set 6 ahead on the line of fire.
        Game.Put(Zombies[1], 0, 6);
        Game.Then("press e; wait 2; release e");
        // A destroyed Unity object compares false, so this asserts that the zombie was removed.
        Assert.False(Zombies[1]);
        Assert.NotNull(Game.Find("Blood"));
        Assert.NotNull(Game.Find("ZombiDying"));
        // Fewer RifleBullet objects remain than rounds spent since the 150 start, so bullets that
        // hit are gone.
        Assert.True(Engine.Scene.Count(O => O.name == "RifleBullet") < 150 - Game.Get<Fire>("Gunner 1").Bullet762);
        Game.Then("wait 3.1");
        Assert.NotNull(GameObject.FindWithTag("ZombiDead"));
        // The Nemesis stands at z 5, in front of zombie 0 at z 9. Two q presses cycle from the
        // rifle through Vinchester to the RPG7.
        GameObject Nemesis = (GameObject)Object.Instantiate(Game.Get<RespZombi>("RespZombi").ReplaceNemesis, new Vector3(0, 0, 5), Quaternion.identity);
        Game.Put(Zombies[0], 0, 9);
        Game.Then("press q; wait 0.1; release q; press q; wait 0.1; release q; press e; wait 0.5");
        // The rocket leaves the Nemesis at 200 health while the zombie behind it is torn apart.
        Assert.Equal(200, Nemesis.GetComponent<PlayerHealth>().Health);
        Assert.False(Zombies[0]);
        Assert.NotNull(Game.Find("ZombiTorn"));
    }

    [Fact]
    public void WalkingIntoAnAmmoBoxAddsItsAmmoAndSaysSo()
    {
        // 0.8 s of walking reaches the rifle box, which takes the count to 180.
        Game.Mission("DefendPoint", "2Player", "press w; wait 0.8");
        Assert.Contains(" Found ammo for the gun", Engine.Gui);
        Assert.Equal(180, Game.Get<Fire>("Gunner 1").Bullet762);
        Game.Then("wait 1");
        // The box is gone one second after pickup.
        Assert.Null(Game.Find("RifleAmmo"));
    }

    [Fact]
    public void ZombiesAndTheNemesisChaseTheNearestTargetAndStrikeOnceASecond()
    {
        Game.Mission("SearchDocuments", "2Player");
        GameObject[] Zombies = GameObject.FindGameObjectsWithTag("Zombi");
        // Zombie 1 is moved far away, so only zombie 0 takes part in the first strike check.
        Game.Put(Zombies[1], 100, 100);
        PlayerHealth Gunner1 = Game.Get<PlayerHealth>("Gunner 1"), Gunner2 = Game.Get<PlayerHealth>("Gunner 2");
        // The loop advances frame by frame, so Struck is read in the very frame of the first hit.
        // Each strike takes 8 to 11 health.
        while (Gunner1.Health == 100)
            Engine.Frame();
        int Struck = Gunner1.Health;
        Assert.InRange(Struck, 89, 92);
        // No second strike comes at 0.9 s, and one comes by 1.1 s, which pins the one-second
        // interval.
        Game.Then("wait 0.9");
        Assert.Equal(Struck, Gunner1.Health);
        Game.Then("wait 0.2");
        Assert.InRange(Gunner1.Health, Struck - 11, Struck - 8);
        // The zombie set at x 100 has not moved from there.
        Assert.Equal(new Vector3(100, 0, 100).x, Zombies[1].transform.position.x);
        // The Nemesis is placed beside Gunner 2 at x -5 and must strike him within 1.5 s.
        Object.Instantiate(Game.Get<RespZombi>("RespZombi").ReplaceNemesis, new Vector3(-5, 0, 5), Quaternion.identity);
        Game.Then("wait 1.5");
        Assert.InRange(Gunner2.Health, 89, 92);
    }

    [Fact]
    public void ZombiesSpawnEveryFiveSecondsTheNemesisEveryNinetyFiveAndZonesWakeNearAGunner()
    {
        Game.Mission("DefendPoint", "1Player");
        GameObject Gunner = Game.Find("Gunner 1");
        SpawnZone Zone = Game.Get<SpawnZone>("SpawnZone");
        // Standing at x -12, z 6 wakes the zone's Clone, and returning to the origin puts it back
        // to sleep.
        Game.Put(Gunner, -12, 6);
        Game.Then("wait 0.1");
        Assert.True(Zone.Clone.gameObject.active);
        Game.Put(Gunner, 0, 0);
        Game.Then("wait 0.1");
        Assert.False(Zone.Clone.gameObject.active);
        // The waits so far add up to 4.9 s with no zombie beyond z -21, then 5.1 s with one there,
        // so the first spawn falls at 5 s.
        Game.Then("wait 4.7");
        Assert.DoesNotContain(Engine.Scene, O => O.name == "Zombi" && O.transform.position.z < -21);
        Game.Then("wait 0.2");
        Assert.Contains(Engine.Scene, O => O.name == "Zombi" && O.transform.position.z < -21);
        // The total reaches 94.9 s with no Nemesis yet and corpses present. At 95.1 s the Nemesis
        // exists and all ZombiDead objects are cleared.
        Game.Then("wait 89.8");
        Assert.Null(Game.Find("Nemesis"));
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("ZombiDead"));
        Game.Then("wait 0.2");
        Assert.NotNull(Game.Find("Nemesis"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("ZombiDead"));
    }

    [Fact]
    public void BotTurnsToTheNearestZombieFiresByDistanceHoldsForAGunnerAndFollowsItsWaypoint()
    {
        Game.Mission("SearchDocuments", "1Player");
        FriendWeapon Arms = Game.Get<FriendWeapon>("Gunner Bot");
        // At start the bot holds weapon 2, has already fired (a nonzero Lasttime) and shows its
        // line.
        Assert.Equal(2, Arms.Weapon);
        Assert.NotEqual(0, Arms.Lasttime);
        Assert.Contains("the best unit", Engine.Gui);
        GameObject[] Zombies = GameObject.FindGameObjectsWithTag("Zombi");
        Game.Put(Zombies[0], 100, 100);
        // With only zombie 1 near, 10 units to the side, the bot switches to weapon 1.
        Game.Put(Zombies[1], -10, 0);
        Game.Then("wait 0.1");
        Assert.Equal(1, Arms.Weapon);
        // Lasttime does not advance over the next second.
        double Fired = Arms.Lasttime;
        Game.Then("wait 1");
        Assert.Equal(Fired, Arms.Lasttime);
        Game.Put(Zombies[1], 100, 100);
        // With both zombies far off, the bot ends up near z 10 within 3 s.
        Game.Put(Game.Find("Gunner 1"), 0, 10);
        Game.Then("wait 3");
        Assert.InRange(Z("Gunner Bot"), 9, 11);
    }

    [Fact]
    public void CiviliansFollowTheGunnerToTheOneTruckLeftAndWin()
    {
        Game.Mission("Salvationcivil", "1Player", "wait 0.1");
        // Exactly one truck is left in the mission.
        Assert.Single(GameObject.FindGameObjectsWithTag("Gruzoviki"));
        Game.Then("press w; wait 8");
        Assert.NotNull(Game.Find("WinScreen"));
        // Eight seconds of walking wins, with three civilians beyond z 20.
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Civil").Count(O => O.transform.position.z > 20));
    }

    [Fact]
    public void NinePagesOfTenAreOutEachCountsAndNineWin()
    {
        Game.Mission("SearchDocuments", "1Player", "wait 0.1");
        // Nine Page objects are placed, and the first is collected within 2.2 s.
        Assert.Equal(9, GameObject.FindGameObjectsWithTag("Page").Length);
        Game.Then("press w; wait 2.2");
        Assert.Contains("Found page, collected 1/9", Engine.Gui);
        Game.Then("wait 6");
        Assert.NotNull(Game.Find("WinScreen"));
    }

    [Fact]
    public void DefendingThePointWinsAfterFiveMinutesOrWhenTheRadioIsDestroyed()
    {
        // The win screen is absent at 299.5 s and present at 300.5 s, which pins five minutes.
        Game.Mission("DefendPoint", "1Player", "wait 299.5");
        Assert.Null(Game.Find("WinScreen"));
        Game.Then("wait 1");
        Assert.NotNull(Game.Find("WinScreen"));
        Assert.Equal("PlaneB", Shown("RangPos"));
        // A fresh mission is started here. Firing from x 20, z 15 destroys the Radio and ends the
        // mission with a win.
        Game.Mission("DefendPoint", "1Player");
        Game.Put(Game.Find("Gunner 1"), 20, 15);
        Game.Then("press e; wait 2");
        Assert.Null(Game.Find("Radio"));
        Assert.NotNull(Game.Find("WinScreen"));
    }

    [Fact]
    public void EscapePausesAndResumesSpaceGivesUpALostTargetLosesAndEscapeReturnsToTheMenu()
    {
        Game.Mission("SearchDocuments", "2Player", "press escape; wait 0.1");
        Assert.NotNull(Game.Find("PauseScreen"));
        // The pause screen stops time at scale 0, and resuming restores 1.
        Assert.Equal(0, Time.timeScale);
        Game.Then("release escape; press escape; wait 0.1");
        Assert.Null(Game.Find("PauseScreen"));
        Assert.Equal(1, Time.timeScale);
        // N1 is written directly before escape and space are pressed.
        Game.Get<FriendAttack>("Gunner 1").N1 = 99 + GameObject.FindGameObjectsWithTag("Zombi").Length;
        Game.Then("release escape; press escape; wait 0.1; press space; wait 0.1");
        Assert.NotNull(Game.Find("BadScreen"));
        // The loss screen shows rank E, stat digits 0, 9, 9 from StatPos3 down to StatPos1, and
        // zero points.
        Assert.Equal("PlaneE", Shown("RangPos"));
        Assert.Equal(new[] { "Plane0", "Plane9", "Plane9" }, new[] { Shown("StatPos3"), Shown("StatPos2"), Shown("StatPos1") });
        Assert.Equal(new[] { "Plane0", "Plane0", "Plane0" }, new[] { Shown("PointPos3"), Shown("PointPos2"), Shown("PointPos1") });
        // Game.Then returns text that names the loaded level, so escape from the result is seen to
        // load the Menu.
        Assert.Contains("level Menu", Game.Then("release escape; press escape; wait 0.1"));
        Game.Mission("SearchDocuments", "2Player");
        // Losing Gunner 2 alone is enough to lose.
        Game.Get<PlayerHealth>("Gunner 2").Health = 0;
        Game.Then("wait 0.1");
        Assert.NotNull(Game.Find("BadScreen"));
    }

    [Fact]
    public void BriefingShowsForTenSecondsAndTheResultShowsTimeKillsPointsAndRank()
    {
        Game.Mission("DefendPoint", "1Player", "wait 5");
        // The briefing is present at 5 s and gone at 11 s.
        Assert.NotNull(Game.Find("Briefing"));
        Game.Then("wait 6");
        Assert.Null(Game.Find("Briefing"));
        // Game.Play starts from the beginning and goes through the menu, so the mission clock
        // restarts. After 4.4 s one zombie is present.
        Game.Play("wait 301; hover NewGame; click; hover DefendPoint; click; hover 1Player; click; wait 4.4");
        Assert.Single(GameObject.FindGameObjectsWithTag("Zombi"));
        Game.Get<PlayerHealth>("Radio").Health = 0;
        Game.Then("wait 0.1");
        // Destroying the Radio at about 4.5 s shows 0 hours, 00 minutes and 05 seconds, along with
        // kills 003, points 895 and rank A.
        Assert.Equal(new[] { "Plane0", "Plane0", "Plane0", "Plane0", "Plane5" },
            new[] { "HousrPos1", "MinutePos2", "MinutePos1", "SecondPos2", "SecondPos1" }.Select(Shown));
        Assert.Equal(new[] { "Plane0", "Plane0", "Plane3" }, new[] { Shown("StatPos3"), Shown("StatPos2"), Shown("StatPos1") });
        Assert.Equal(new[] { "Plane8", "Plane9", "Plane5" }, new[] { Shown("PointPos3"), Shown("PointPos2"), Shown("PointPos1") });
        Assert.Equal("PlaneA", Shown("RangPos"));
    }
}
