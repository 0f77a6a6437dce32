/*
 * Keeps a settings object across scene loads, so Level and Players set in the menu reach Loading.
 * Over the first seconds after Start, it fades a full-screen texture out.
 */
using UnityEngine;
using System;

[Serializable]
public class Prefences : MonoBehaviour
{
    public Prefences()
    {
        this.Alpha = 1;
    }

    public void Start()
    {
        // A missing key reads as 0, which becomes the default speed 5.
        this.SpeedOfRotation1 = PlayerPrefs.GetInt("SpeedOfRotation123");
        if (this.SpeedOfRotation1 == 0)
        {
            this.SpeedOfRotation1 = 5;
        }
        QualitySettings.SetQualityLevel(0, true);
        this.Lasttime = Time.time;
    }

    public void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
    }

    public void OnGUI()
    {
        PlayerPrefs.SetInt("SpeedOfRotation123", this.SpeedOfRotation1);
        Color Tint = GUI.color;
        Tint.a = this.Alpha;
        GUI.color = Tint;
        // Texture A is drawn for 5 s; from 1 s on, alpha drops 0.1 every 0.1 s, reaching about 0
        // near 2 s.
        if (Time.time < this.Lasttime + 5)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.A);
            if (Time.time > this.Lasttime1 + 0.1f && this.Alpha > 0 && Time.time > this.Lasttime + 1)
            {
                this.Alpha = this.Alpha - 0.1f;
                this.Lasttime1 = Time.time;
            }
        }
    }

    public int Players;
    public int Map;
    public int Level;
    public float Alpha;
    public double Lasttime;
    public double Lasttime1;
    public Texture2D A;
    public int SpeedOfRotation1;
}
