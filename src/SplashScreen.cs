/*
 * Plays two full-screen splash images in turn, then loads the "Menu" scene. Start builds file URLs
 * for two images beside the game data, and LoadImages downloads them once and flags failures.
 * OnGUI times the fades against Lasttime and falls back when an image failed to load.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class SplashScreen : MonoBehaviour
{
    public SplashScreen()
    {
        this.Pokaz = 1;
        this.url1 = "website.url";
        this.url2 = "website.url";
    }

    public void Start()
    {
        this.Lasttime = Time.time;
        this.url1 = "file:///" + Application.dataPath;
        this.f = this.url1.ToCharArray();
        // Drops the last 11 characters, as Click and ExitofGame do, then appends a path with no
        // leading slash.
        this.N = this.url1.Length - 11;
        this.url1 = "";
        for (int J = 0; J < this.N; J++)
        {
            this.url1 = this.url1 + this.f[J];
        }
        this.url2 = this.url1;
        this.url1 = this.url1 + "fsdata/splash1.jpg";
        this.url2 = this.url2 + "fsdata/splash2.jpg";
    }

    public void Awake()
    {
        Screen.showCursor = false;
    }

    public void OnGUI()
    {
        // Called on each GUI pass; once a finished download sets Pokaz to 0, later coroutines end
        // at once.
        this.StartCoroutine_Auto(this.LoadImages());
        Color Tint = GUI.color;
        Tint.a = this.Alpha;
        GUI.color = Tint;
        // From 1 s to 5 s it shows image 1; if image 1 failed it shows image 2, and if both
        // failed, texture C. Alpha rises 0.1 every 0.1 s until 3 s, is held at 1 from 2 s to 3 s,
        // and falls after 4 s.
        if (Time.time > this.Lasttime + 1 && Time.time < this.Lasttime + 5)
        {
            if (this.AError == 0)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.A);
            }
            else
            {
                if (this.BError == 0)
                {
                    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.B);
                }
                else
                {
                    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.C);
                }
            }
            if (Time.time > this.Lasttime1 + 0.1f && this.Alpha < 1 && Time.time < this.Lasttime + 3)
            {
                this.Alpha = this.Alpha + 0.1f;
                this.Lasttime1 = Time.time;
            }
            if (Time.time > this.Lasttime + 2 && Time.time < this.Lasttime + 3)
            {
                this.Alpha = 1;
            }
            if (Time.time > this.Lasttime1 + 0.1f && this.Alpha > 0 && Time.time > this.Lasttime + 4)
            {
                this.Alpha = this.Alpha - 0.1f;
                this.Lasttime1 = Time.time;
            }
        }
        // Forces full transparency in this gap so the second image fades in from 0.
        if (Time.time > this.Lasttime + 5 && Time.time < this.Lasttime + 6)
        {
            this.Alpha = 0;
        }
        // From 6 s to 10 s it shows image 2, but only when both images loaded, with the same fade
        // pattern shifted by 5 s.
        if (Time.time > this.Lasttime + 6 && Time.time < this.Lasttime + 10 && this.AError == 0 && this.BError == 0)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.B);
            if (Time.time > this.Lasttime1 + 0.1f && this.Alpha < 1 && Time.time < this.Lasttime + 8)
            {
                this.Alpha = this.Alpha + 0.1f;
                this.Lasttime1 = Time.time;
            }
            if (Time.time > this.Lasttime + 7 && Time.time < this.Lasttime + 8)
            {
                this.Alpha = 1;
            }
            if (Time.time > this.Lasttime1 + 0.1f && this.Alpha > 0 && Time.time > this.Lasttime + 9)
            {
                this.Alpha = this.Alpha - 0.1f;
                this.Lasttime1 = Time.time;
            }
        }
        // Scene changes: any single failure ends at 6 s, two failures at 1 s, and a full run at 11
        // s.
        if (this.AError == 1 || this.BError == 1)
        {
            if (Time.time > this.Lasttime + 6)
            {
                Application.LoadLevel("Menu");
            }
        }
        if (this.AError == 1 && this.BError == 1 && Time.time > this.Lasttime + 1)
        {
            Application.LoadLevel("Menu");
        }
        if (Time.time > this.Lasttime + 11)
        {
            Application.LoadLevel("Menu");
        }
    }

    public IEnumerator LoadImages()
    {
        if (this.Pokaz == 1)
        {
            WWW www1 = new WWW(this.url1);
            WWW www2 = new WWW(this.url2);
            yield return www1;
            yield return www2;
            this.A = www1.texture;
            this.B = www2.texture;
            if (www1.error != null)
            {
                this.AError = 1;
            }
            if (www2.error != null)
            {
                this.BError = 1;
            }
            this.Pokaz = 0;
        }
    }

    public int Mouse;
    public int Pokaz;
    public string url1;
    public string url2;
    public char[]  f;
    public int N;
    public double Lasttime;
    public double Lasttime1;
    public Texture2D A;
    public Texture2D B;
    public Texture2D C;
    /// <summary>
    /// Starts at 0, so the first image fades in from transparent.
    /// </summary>
    public float Alpha;
    public int AError;
    public int BError;
}
