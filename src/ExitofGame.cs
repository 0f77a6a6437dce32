/*
 * Starts an executable found relative to the game's data folder when this object is clicked while
 * the pointer is over it.
 */
using UnityEngine;
using System;
using System.Diagnostics;

[Serializable]
public class ExitofGame : MonoBehaviour
{
    public ExitofGame()
    {
        this.url1 = "";
        this.url2 = "";
    }

    public void Start()
    {
        this.url1 = "file:///" + Application.dataPath;
        this.f = this.url1.ToCharArray();
        // Drops the last 11 characters of the file URL, then appends a relative path with no
        // leading slash, unlike the "/fsdata/" join in Click.
        this.N = this.url1.Length - 11;
        this.url1 = "";
        for (int J = 0; J < this.N; J++)
        {
            this.url1 = this.url1 + this.f[J];
        }
        this.url1 = this.url1 + "fscommand/wgame.exe";
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0) && this.Mouse == 1)
        {
            this.Exit();
        }
    }

    public void Exit()
    {
        Process.Start(this.url1);
    }

    public void OnMouseEnter()
    {
        this.Mouse = 1;
    }

    public void OnMouseExit()
    {
        this.Mouse = 0;
    }

    public string url1;
    public string url2;
    public char[]  f;
    public int N;
    public int Mouse;
}
