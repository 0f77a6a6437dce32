/*
 * Passes the fixed string "play.url" to Process.Start when this object is clicked while the
 * pointer is over it; url2 is set in Start, before any Update.
 */
using UnityEngine;
using System;
using System.Diagnostics;

[Serializable]
public class ExitofGame1 : MonoBehaviour
{
    public ExitofGame1()
    {
        this.url1 = "";
        this.url2 = "";
    }

    public void Start()
    {
        this.url2 = "play.url";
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
        Process.Start(this.url2);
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
