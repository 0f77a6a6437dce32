using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: starts it at SplashScreen, runs frames at a fixed step and
/// takes typed commands, one a line, until the input ends, "quit" or Application.Quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader Commands, TextWriter Output)
    {
        Scenes.Register();
        Engine.Start("SplashScreen");
        string Line;
        while (!Engine.Quitting && (Line = Commands.ReadLine()) != null)
            Command(Line, Output);
        Print(Output);
    }

    /// <summary>
    /// Carries out one command line on the running game, after printing what came before it.
    /// </summary>
    public static void Command(string Line, TextWriter Output)
    {
        Print(Output);
        string[] Word = Line.Trim().Split(' ', 2);
        string Rest = Word.Length > 1 ? Word[1] : "";
        switch (Word[0])
        {
            case "":
                break;
            case "wait":
                for (int I = (int)Math.Round(double.Parse(Rest, CultureInfo.InvariantCulture) / Engine.Step); I > 0 && !Engine.Quitting; I--)
                    Engine.Frame();
                Print(Output);
                foreach (string Drawn in Engine.Gui)
                    Output.WriteLine("gui " + Drawn);
                break;
            case "press":
                Engine.Press(Rest);
                break;
            case "release":
                Engine.Release(Rest);
                break;
            case "click":
                Engine.Press("mouse 0");
                Engine.Frame();
                Engine.Release("mouse 0");
                Engine.Frame();
                break;
            case "hover":
                // The pointer moves over the object, and a frame passes so that it hears of it.
                Engine.Hover = Engine.Scene.FirstOrDefault(O => O.name == Rest);
                if (Rest != "" && Engine.Hover == null)
                    Output.WriteLine("no active object " + Rest);
                Engine.Frame();
                break;
            case "mouse":
                string[] At = Rest.Split(' ');
                Engine.Mouse(float.Parse(At[0], CultureInfo.InvariantCulture), float.Parse(At[1], CultureInfo.InvariantCulture));
                break;
            case "look":
                foreach (GameObject O in Engine.Scene)
                {
                    TextMesh Text = O.GetComponent<TextMesh>();
                    Output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} [{1}] {2:0.##} {3:0.##}{4}", O.name, O.tag,
                        O.transform.position.x, O.transform.position.z, Text == null ? "" : " \"" + Text.text + "\""));
                }
                break;
            case "quit":
                Engine.Quitting = true;
                break;
            default:
                Output.WriteLine("unknown command: " + Line);
                break;
        }
    }

    static void Print(TextWriter Output)
    {
        foreach (string Line in Engine.Log)
            Output.WriteLine(Line);
        Engine.Log.Clear();
    }
}
