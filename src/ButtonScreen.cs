/*
 * Lets a 3D button apply a fixed fullscreen resolution and remember it. On Start, each instance
 * reads the saved index from PlayerPrefs and applies the matching preset, so any scene holding
 * these buttons restores the last choice. A click while hovered picks the preset from the button's
 * own name, applies it and saves its index under the same key.
 */
using UnityEngine;
using System;

[Serializable]
public class ButtonScreen : MonoBehaviour
{
    public ButtonScreen()
    {
        this.NameOfButton = "";
        // Default index 2, the 1024x768 preset.
        this.N = 2;
    }

    public void Start()
    {
        this.NameOfButton = this.transform.name;
        // GetInt returns 0 when the key is missing, so a first run falls back to index 2.
        this.N = PlayerPrefs.GetInt("Screen_Resolution");
        if (this.N == 0)
        {
            this.N = 2;
        }
        this.Replace = this.transform.Find(this.transform.name + "1");
        // An object named "SplashScreen" leaves its replacement child visible from the start.
        if (this.transform.name != "SplashScreen")
        {
            this.Replace.active = false;
        }
        // Index to preset: a saved 4 gives 1280x1024; any value outside 1 to 6 leaves the
        // resolution unchanged.
        if (this.N == 1)
        {
            Screen.SetResolution(800, 600, true);
        }
        if (this.N == 2)
        {
            Screen.SetResolution(1024, 768, true);
        }
        if (this.N == 3)
        {
            Screen.SetResolution(1280, 768, true);
        }
        if (this.N == 4)
        {
            Screen.SetResolution(1280, 1024, true);
        }
        if (this.N == 5)
        {
            Screen.SetResolution(1366, 768, true);
        }
        if (this.N == 6)
        {
            Screen.SetResolution(1960, 1024, true);
        }
        this.MeshRender = ((MeshRenderer)this.GetComponent(typeof(MeshRenderer)));
    }

    public void Update()
    {
        if (this.Mouse == 1)
        {
            this.Replace.active = true;
            this.MeshRender.enabled = false;
        }
        // The "SplashScreen" object never swaps back, so once hovered it keeps the replacement
        // child shown.
        if (this.Mouse == 0 && this.transform.name != "SplashScreen")
        {
            this.Replace.active = false;
            this.MeshRender.enabled = true;
        }
        if (Input.GetKeyDown(KeyCode.Mouse0) && this.Mouse == 1)
        {
            // Every preset passes true, so the resolution is always applied fullscreen.
            if (this.transform.name == "800x600")
            {
                Screen.SetResolution(800, 600, true);
            }
            if (this.transform.name == "1024x768")
            {
                Screen.SetResolution(1024, 768, true);
            }
            if (this.transform.name == "1280x768")
            {
                Screen.SetResolution(1280, 768, true);
            }
            if (this.transform.name == "1280x1024")
            {
                Screen.SetResolution(1280, 1024, true);
            }
            if (this.transform.name == "1366x768")
            {
                Screen.SetResolution(1366, 768, true);
            }
            if (this.transform.name == "1960x1024")
            {
                Screen.SetResolution(1960, 1024, true);
            }
            // The index follows the button name too: Unity changes the screen size only after the
            // frame, so it still holds the old one here. If no preset matches, the previous index
            // is saved.
            if (this.transform.name == "800x600")
            {
                this.N = 1;
            }
            if (this.transform.name == "1024x768")
            {
                this.N = 2;
            }
            if (this.transform.name == "1280x768")
            {
                this.N = 3;
            }
            if (this.transform.name == "1280x1024")
            {
                this.N = 4;
            }
            if (this.transform.name == "1366x768")
            {
                this.N = 5;
            }
            if (this.transform.name == "1960x1024")
            {
                this.N = 6;
            }
            // Saved under the key Start reads, so the next scene with these buttons reapplies it.
            PlayerPrefs.SetInt("Screen_Resolution", this.N);
            // Clears hover, so the next Update shows the plain mesh until OnMouseEnter fires
            // again.
            this.Mouse = 0;
        }
    }

    public void OnMouseEnter()
    {
        this.Mouse = 1;
    }

    public void OnMouseExit()
    {
        this.Mouse = 0;
    }

    public MeshRenderer MeshRender;
    public Transform Replace;
    public string NameOfButton;
    public GameObject[]  OldMenu;
    public GameObject[]  NewMenu;
    public int N;
    public int Mouse;
    public int N1;
}
