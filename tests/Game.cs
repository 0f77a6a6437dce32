using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the player's command loop and scenes, as `dotnet run --project player`
/// does; the engine's state is then there to look at.
/// </summary>
static class Game
{
    /// <summary>
    /// Starts the game afresh (no saved settings unless Kept) and plays the commands, split at ";".
    /// </summary>
    public static string Play(string Commands, bool Kept = false)
    {
        if (!Kept)
            File.Delete(Path.Combine(Application.dataPath, "PlayerPrefs.txt"));
        StringWriter Output = new StringWriter();
        Program.Run(new StringReader(Commands.Replace("; ", "\n")), Output);
        return Output.ToString();
    }

    /// <summary>
    /// Plays more commands on the running game.
    /// </summary>
    public static string Then(string Commands)
    {
        StringWriter Output = new StringWriter();
        foreach (string Line in (Commands + "; ").Split("; "))
            Program.Command(Line, Output);
        return Output.ToString();
    }

    /// <summary>
    /// Opens a mission from the menu with its mission and player buttons.
    /// </summary>
    public static string Mission(string Button, string Players, string Then = "")
    {
        return Play("wait 1.5; hover NewGame; click; hover " + Button + "; click; hover " + Players + "; click; wait 0.1; " + Then);
    }

    public static GameObject Find(string Name)
    {
        return Engine.Scene.FirstOrDefault(O => O.name == Name);
    }

    public static T Get<T>(string Name) where T : Component
    {
        return Find(Name).GetComponent<T>();
    }

    public static void Put(GameObject O, float X, float Z)
    {
        O.transform.position = new Vector3(X, 0, Z);
    }

    /// <summary>
    /// A folder beside the program, as the publisher's files are, holding the named files.
    /// </summary>
    public static string Beside(string Folder, params string[] Files)
    {
        string Path = System.IO.Path.Combine(AppContext.BaseDirectory, Folder);
        Directory.CreateDirectory(Path);
        foreach (string Name in Files)
            File.WriteAllText(System.IO.Path.Combine(Path, Name), "");
        return Path;
    }
}
