/*
 * Shows a clickable image in the top-left corner that opens a target through the operating system.
 * Two images are read with WWW from a folder next to the game data. Once both load without error,
 * OnGUI draws A normally and B while hovered, and a click passes url to Process.Start.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections;

[Serializable]
public class Click : MonoBehaviour
{
    public Click()
    {
        this.url = "";
        this.Pokaz = 1;
        this.url1Na = "website.url";
        this.url2A = "website.url";
        this.Image1Na = "website.url";
        this.Image2A = "website.url";
    }

    public void Start()
    {
        this.url1Na = "file:///" + Application.dataPath;
        this.f = this.url1Na.ToCharArray();
        // Keeps all but the last 11 characters: a 20-character string keeps its first 9, and one
        // shorter than 11 leaves url1Na empty.
        this.N = this.url1Na.Length - 11;
        this.url1Na = "";
        for (int J = 0; J < this.N; J++)
        {
            this.url1Na = this.url1Na + this.f[J];
        }
        UnityEngine.Debug.Log(this.url1Na);
        this.url2A = this.url1Na;
        this.url1Na = this.url1Na + "/fsdata/" + this.Image1Na;
        this.url2A = this.url2A + "/fsdata/" + this.Image2A;
        this.url = "website.url";
    }

    public void Update()
    {
        // Pokaz stays 1 until a coroutine has finished both downloads, so a new LoadImages
        // coroutine starts each frame until then.
        if (this.Pokaz == 1)
        {
            this.StartCoroutine_Auto(this.LoadImages());
        }
    }

    public void OnGUI()
    {
        this.X = Input.mousePosition.x;
        this.Y = Input.mousePosition.y;
        if (this.AError == 0 && this.BError == 0 && this.Pokaz == 0)
        {
            // Mouse Y counts up from the bottom and GUI rects count down from the top, so X 10 to
            // 219 and Y from height-96 to height-10 cover exactly the 209×86 rect at (10,10).
            if (this.X > 10 && this.X < 219 && this.Y > Screen.height - 96 && this.Y < Screen.height - 10 && Time.time > this.LastTime + 0.5f)
            {
                GUI.DrawTexture(new Rect(10, 10, 209, 86), this.B);
                // For 0.5 s after a click, clicks are ignored, so OnGUI's several calls per frame
                // start the target only once.
                if (Input.GetKeyDown(KeyCode.Mouse0))
                {
                    Process.Start(this.url);
                    this.LastTime = Time.time;
                }
            }
            else
            {
                GUI.DrawTexture(new Rect(10, 10, 209, 86), this.A);
            }
        }
    }

    public IEnumerator LoadImages()
    {
        if (this.Pokaz == 1)
        {
            WWW www = new WWW(this.url1Na);
            WWW www1 = new WWW(this.url2A);
            yield return www1;
            yield return www;
            this.B = www1.texture;
            this.A = www.texture;
            if (www.error != null)
            {
                this.AError = 1;
            }
            if (www1.error != null)
            {
                this.BError = 1;
            }
            this.Pokaz = 0;
        }
    }

    public string url;
    public int Pokaz;
    public string url1Na;
    public string url2A;
    public string Image1Na;
    public string Image2A;
    public char[]  f;
    public int N;
    public int AError;
    public int BError;
    public float X;
    public float Y;
    public Texture2D A;
    public Texture2D B;
    public double LastTime;
}
