/*
 * Tests the splash screen and the menu by playing command lines through Game.Play, Game.Then and
 * Game.Mission, then checking the engine's GUI list, logged lines, scene objects and saved
 * settings. They share the engine's static state, which is why Game's assembly attribute runs them
 * one at a time. The tests that need publisher images create an fsdata folder beside the program
 * and delete it in finally, so later tests never find those images.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The splash screen and the menu.
/// </summary>
public class MenuJobs
{
    [Fact]
    public void SplashFadesBothImagesInTurnThenLoadsTheMenu()
    {
        string Folder = Game.Beside("fsdata", "splash1.jpg", "splash2.jpg");
        try
        {
            Game.Play("wait 1.5");
            Assert.Contains(Engine.Gui, G => G.StartsWith("[splash1.jpg] alpha 0."));
            Game.Then("wait 6");
            Assert.Contains("[splash2.jpg]", Engine.Gui);
            // At 1.5 + 6 + 3.4 = 10.9 seconds the menu has not loaded yet, and by 11.1 it has, so
            // the splash ends between those two times.
            Assert.DoesNotContain("level Menu", Game.Then("wait 3.4"));
            Assert.Contains("level Menu", Game.Then("wait 0.2"));
        }
        finally
        {
            Directory.Delete(Folder, true);
        }
    }

    [Fact]
    public void MenuButtonHighlightsOpensItsGroupAndExitsReturnOrQuit()
    {
        Game.Play("wait 1.5; hover NewGame; wait 0.1");
        Assert.NotNull(Game.Find("NewGame1"));
        Game.Then("click");
        Assert.NotNull(Game.Find("SearchDocuments"));
        Assert.Null(Game.Find("NewGame"));
        Game.Then("hover Exit; click");
        Assert.NotNull(Game.Find("NewGame"));
        Assert.Null(Game.Find("SearchDocuments"));
        Assert.Contains("quit", Game.Then("hover Exit; click"));
    }

    [Fact]
    public void MissionAndPlayerButtonsLoadTheMissionWithTheBotOrTheSecondGunner()
    {
        Assert.Contains("level Loading\nlevel LDefenseaPoint\n", Game.Mission("DefendPoint", "1Player", "wait 0.1"));
        Assert.NotNull(Game.Find("Gunner Bot"));
        Assert.Null(Game.Find("Gunner 2"));
        Assert.Contains("level LSaveCivil\n", Game.Mission("Salvationcivil", "2Player", "wait 0.1"));
        Assert.NotNull(Game.Find("Gunner 2"));
        Assert.Null(Game.Find("Gunner Bot"));
        Assert.Contains("level LCity\n", Game.Mission("SearchDocuments", "1Player"));
    }

    [Fact]
    public void ResolutionButtonSetsTheScreenAndTheNextStartAppliesIt()
    {
        Assert.Contains("screen 1280x1024\n", Game.Play("wait 1.5; hover Options; click; hover Resolution; click; hover 1280x1024; click"));
        // Passing true keeps PlayerPrefs.txt, so a fresh start applies the saved resolution
        // straight after the splash level is logged.
        Assert.StartsWith("level SplashScreen\nscreen 1280x1024\n", Game.Play("wait 0.1", true));
    }

    [Fact]
    public void TurnSpeedArrowShowsItsDigitIsSavedAndTurnsTheGunner()
    {
        Game.Play("wait 1.5; hover Options; click; hover Speed; click; hover Plus; click; wait 0.1");
        Assert.NotNull(Game.Find("Ch6"));
        Assert.Null(Game.Find("Ch5"));
        Assert.Equal(6, PlayerPrefs.GetInt("SpeedOfRotation123"));
        Game.Then("hover Exit; click; hover NewGame; click; hover DefendPoint; click; hover 1Player; click; wait 0.1; press a; wait 0.1");
        // The expected angle follows from the speed of 6 saved above, and localEulerAngles reports
        // it wrapped into 0 to 360. It is compared to 2 decimal places.
        Assert.Equal(330, Game.Find("Gunner 1").transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void RecordsTableShowsSixSavedScores()
    {
        const string ShowRecords = "wait 1.5; hover Records; click; wait 0.1; look";
        string Table = Game.Play(ShowRecords);
        for (int J = 0; J < 6; J++)
            Assert.Contains("\"" + J + ". " + (J + 1) * 50 + "\"", Table);
        // The value is set before a restart that keeps saved settings, so row 0 shows 999 instead
        // of 50.
        PlayerPrefs.SetInt("Mesto1N", 999);
        Assert.Contains("\"0. 999\"", Game.Play(ShowRecords, true));
    }

    [Fact]
    public void PublisherLinksShowTheWebsiteImageAndOpenTheirLinks()
    {
        string Folder = Game.Beside("fsdata", "website1.jpg", "website2.jpg");
        try
        {
            Game.Play("wait 1.5");
            Assert.Contains("[website1.jpg]", Engine.Gui);
            // With the pointer at 50, 700, the test expects the hover image website2 to be drawn
            // in place of website1.
            Game.Then("mouse 50 700; wait 0.1");
            Assert.Contains("[website2.jpg]", Engine.Gui);
            Assert.Contains("'website.url'", Game.Then("click"));
            Assert.Contains("'play.url'", Game.Then("hover Play; click"));
            string Out = Game.Then("hover Exit; click");
            Assert.Contains("fscommand/wgame.exe'", Out);
            Assert.Contains("quit", Out);
        }
        finally
        {
            Directory.Delete(Folder, true);
        }
    }

    [Fact]
    public void MenuOverlayShowsItsPictureThenFadesIt()
    {
        Game.Play("wait 1.5");
        Assert.Contains("[Overlay]", Engine.Gui);
        Game.Then("wait 1");
        string Overlay = Engine.Gui.Single(G => G.StartsWith("[Overlay]"));
        // The third space-separated field is the alpha that GUI.Draw appends. For example,
        // "[Overlay] alpha 0.5" gives 0.5, which shows the fade is partway through after one
        // second.
        Assert.InRange(float.Parse(Overlay.Split(' ')[2]), 0.1f, 0.9f);
        Game.Then("wait 4");
        Assert.DoesNotContain(Engine.Gui, G => G.StartsWith("[Overlay]"));
    }
}
