/*
 * Checks the smaller rules that missions depend on. These cover splash timing, the turn-speed
 * option stored in PlayerPrefs, pickup caps and messages, and the heartbeat health bands. They
 * also cover weapon cycling and empty fire, the evacuation loss, and which page or truck is chosen
 * at random. Gunners are teleported onto pickups, and fields are written directly to reach edge
 * values.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class Rules
{
    [Fact]
    public void SplashSkipsAheadWithAnImageMissingAndAtOnceWithBoth()
    {
        // With the fsdata folder and its splash image present, the menu loads between 5.9 and 6.1
        // s. Without the folder it loads within 1.1 s. Deleting the folder in finally keeps a
        // failed assert from leaving it behind for later tests.
        string Folder = Game.Beside("fsdata", "splash1.jpg");
        try
        {
            Assert.DoesNotContain("level Menu", Game.Play("wait 5.9"));
            Assert.Contains("level Menu", Game.Then("wait 0.2"));
        }
        finally
        {
            Directory.Delete(Folder, true);
        }
        Assert.Contains("level Menu", Game.Play("wait 1.1"));
    }

    [Fact]
    public void TurnSpeedStaysWithinOneToNine()
    {
        // Five Minus clicks stop at 1. Nine Plus clicks from 1 would give 10 but stop at 9, and
        // that value is saved.
        Game.Play("wait 1.5; hover Options; click; hover Speed; click; hover Minus; click; click; click; click; click; wait 0.1");
        Assert.NotNull(Game.Find("Ch1"));
        Game.Then("hover Plus; click; click; click; click; click; click; click; click; click; wait 0.1");
        Assert.NotNull(Game.Find("Ch9"));
        Assert.Equal(9, PlayerPrefs.GetInt("SpeedOfRotation123"));
    }

    [Fact]
    public void AmmoBoxesFillUpToTheirCapsOrSayTheStockIsFull()
    {
        Game.Mission("DefendPoint", "2Player");
        GameObject Gunner = Game.Find("Gunner 1");
        Fire Arms = Gunner.GetComponent<Fire>();
        PlayerHealth Life = Gunner.GetComponent<PlayerHealth>();
        // Values are preset near each cap. 250 rounds plus a box gives 270, not 280. A full
        // shotgun reports Full ammo, 1 grenade rises to 3, and full health reports You are
        // healthy.
        Arms.Bullet762 = 250;
        Arms.Bullet12 = 30;
        Arms.Grenade7 = 1;
        foreach (string Box in new[] { "RifleAmmo", "ShotgunAmmo", "Grenades", "FirstAid" })
        {
            Gunner.transform.position = Game.Find(Box).transform.position;
            // One 0.04 s step per box is enough for the pickup to register.
            Game.Then("wait 0.04");
        }
        Assert.Equal(new[] { 270, 30, 3, 100 }, new[] { Arms.Bullet762, Arms.Bullet12, Arms.Grenade7, Life.Health });
        foreach (string Said in new[] { " Found ammo for the gun", "Full ammo", " Found ammo for the RPG", "You are healthy" })
            Assert.Contains(Said, Engine.Gui);
        Arms.Bullet12 = 25;
        Life.Health = 40;
        foreach (string Box in new[] { "ShotgunAmmo", "FirstAid" })
        {
            // The gunner steps off to z -3 before each box, so he moves onto it again rather than
            // staying in place.
            Game.Put(Gunner, 0, -3);
            Game.Then("wait 0.04");
            Gunner.transform.position = Game.Find(Box).transform.position;
            Game.Then("wait 0.04");
        }
        Assert.Equal(new[] { 30, 100 }, new[] { Arms.Bullet12, Life.Health });
        Assert.Contains(" Found ammo for the shotgun", Engine.Gui);
        Assert.Contains(" Found the first aid kit", Engine.Gui);
    }

    [Fact]
    public void HeartbeatFollowsTheHealthBands()
    {
        Game.Mission("DefendPoint", "1Player");
        PlayerHealth Gunner = Game.Get<PlayerHealth>("Gunner 1"), Bot = Game.Get<PlayerHealth>("Gunner Bot");
        // Each pair straddles a band edge. 66 is Ok and 65 is Norm, then 26 is Norm and 25 is Dam.
        // Substring(10) strips AnimHealth from the second path part, and the gunner's entry is
        // expected before the bot's.
        foreach (int[] Health in new[] { new[] { 66, 65 }, new[] { 26, 25 } })
        {
            Gunner.Health = Health[0];
            Bot.Health = Health[1];
            Game.Then("wait 0.02");
            Assert.Equal(Health[0] == 66 ? new[] { "Ok", "Norm" } : new[] { "Norm", "Dam" },
                Engine.Gui.Where(G => G.StartsWith("[GUI/AnimHealth")).Select(G => G.Split('/')[1].Substring(10)));
        }
    }

    [Fact]
    public void WeaponsCycleForEachGunnerAndAnEmptyWeaponHoldsFire()
    {
        Game.Mission("SearchDocuments", "2Player");
        Fire First = Game.Get<Fire>("Gunner 1"), Second = Game.Get<Fire>("Gunner 2");
        // Gunner 1 starts on weapon 1, and q cycles 2, 3, then back to 1.
        foreach (int Weapon in new[] { 2, 3, 1 })
        {
            Game.Then("press q; wait 0.04; release q; wait 0.04");
            Assert.Equal(Weapon, First.Weapon);
        }
        Game.Then("press right ctrl; wait 0.04");
        Assert.Equal(2, Second.Weapon);
        Second.Bullet12 = 0;
        // With no shotgun rounds, a second of Gunner 2 firing spends nothing and spawns no
        // ShotgunBullet.
        Game.Then("press left ctrl; wait 1");
        Assert.Equal(0, Second.Bullet12);
        Assert.Null(Game.Find("ShotgunBullet"));
    }

    [Fact]
    public void EvacuationIsLostWithFewerThanTwoCivilians()
    {
        Game.Mission("Salvationcivil", "1Player");
        GameObject[] Civilians = GameObject.FindGameObjectsWithTag("Civil");
        // One dead civilian does not end the mission, and a second dead civilian brings the loss
        // screen.
        Civilians[0].GetComponent<PlayerHealth>().Health = 0;
        Game.Then("wait 0.1");
        Assert.Null(Game.Find("BadScreen"));
        Civilians[1].GetComponent<PlayerHealth>().Health = 0;
        Game.Then("wait 0.1");
        Assert.NotNull(Game.Find("BadScreen"));
    }

    [Fact]
    public void AnyPageCanBeAmongTheNineOut()
    {
        // Runs up to 30 missions until Page9 appears. Every run still places exactly nine pages.
        for (int Run = 0; Run < 30 && Game.Find("Page9") == null; Run++)
            Game.Mission("SearchDocuments", "1Player");
        Assert.NotNull(Game.Find("Page9"));
        Assert.Equal(9, GameObject.FindGameObjectsWithTag("Page").Length);
    }

    [Fact]
    public void EitherTruckCanBeTheOneThatStays()
    {
        bool[] Stayed = new bool[2];
        for (int Run = 0; Run < 30 && !Stayed.All(S => S); Run++)
        {
            Game.Mission("Salvationcivil", "1Player");
            // The remaining truck's side of x 0 marks which one stayed. Up to 30 runs are made
            // until both sides have been seen.
            Stayed[GameObject.FindWithTag("Gruzoviki").transform.position.x < 0 ? 0 : 1] = true;
        }
        Assert.All(Stayed, Assert.True);
    }
}
