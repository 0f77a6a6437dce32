/*
 * Drives one 3D menu button. Hovering swaps its mesh for a child object named after it plus "1".
 * Clicking either stores a choice in the persistent Prefences object, loads "Loading", quits, or
 * switches the visible menu page. A button's submenu is the set of objects tagged with the
 * button's own name, and its current page is the set sharing its tag. Unity's tag search finds
 * only active objects, so each button collects these sets while they are visible, hides them, and
 * keeps the arrays to show them again.
 */
using UnityEngine;
using System;

[Serializable]
public class Button : MonoBehaviour
{
    public Button()
    {
        this.NameOfButton = "";
    }

    public void Start()
    {
        // Time.time stops advancing at a time scale of 0, and the 0.1 s wait in LateUpdate depends
        // on it.
        Time.timeScale = 1;
        this.Lasttime = Time.time;
        if (this.transform.tag == "NewGame")
        {
            this.N2 = this.NewMenu.Length;
            for (int J = 0; J < this.N2; J++)
            {
                this.NewMenu[J].active = false;
            }
        }
        // Back buttons inside a submenu cache the main page (tag "MenuList1") now, while it is
        // still active and findable by tag.
        if (this.transform.name == "Exit" && this.transform.tag != "MenuList1")
        {
            this.OldMenu = GameObject.FindGameObjectsWithTag("MenuList1");
            this.N1 = this.OldMenu.Length;
        }
        this.NameOfButton = this.transform.name;
        // A child named after this object plus "1" must exist (e.g. "Play" → "Play1"); it is the
        // highlighted look.
        this.Replace = this.transform.Find(this.transform.name + "1");
        this.Replace.active = false;
        this.MeshRender = ((MeshRenderer)this.GetComponent(typeof(MeshRenderer)));
    }

    public void LateUpdate()
    {
        // Runs once, on the first LateUpdate, so Options submenus are collected before anything
        // hides them.
        if (this.Smena1 == 0)
        {
            if (this.transform.tag == "Options")
            {
                this.NewMenu = GameObject.FindGameObjectsWithTag(this.transform.name);
                this.N2 = this.NewMenu.Length;
                for (int J = 0; J < this.N2; J++)
                {
                    this.NewMenu[J].active = false;
                }
            }
            this.Smena1 = 1;
        }
        // Main-page buttons hide their submenus once, at least 0.1 s after Start; until then those
        // objects stay active and findable.
        if (this.Smena == 0 && this.Smena1 == 1 && Time.time > this.Lasttime + 0.1f && this.transform.tag == "MenuList1")
        {
            this.NewMenu = GameObject.FindGameObjectsWithTag(this.transform.name);
            this.N2 = this.NewMenu.Length;
            for (int I = 0; I < this.N2; I++)
            {
                this.NewMenu[I].active = false;
            }
            this.Smena = 1;
        }
        // Looked up by absolute path every frame, so a root object "Prefences1" with a Prefences
        // component must exist.
        Prefences Prefs = (Prefences)this.transform.Find("/Prefences1").GetComponent("Prefences");
        if (this.Mouse == 1)
        {
            this.Replace.active = true;
            this.MeshRender.enabled = false;
        }
        if (this.Mouse == 0)
        {
            this.Replace.active = false;
            this.MeshRender.enabled = true;
        }
        if (Input.GetKeyDown(KeyCode.Mouse0) && this.Mouse == 1)
        {
            if (this.transform.name == "DefendPoint")
            {
                Prefs.Level = 1;
            }
            if (this.transform.name == "SearchDocuments")
            {
                Prefs.Level = 3;
            }
            if (this.transform.name == "Salvationcivil")
            {
                Prefs.Level = 2;
            }
            if (this.transform.name == "1Player")
            {
                Prefs.Players = 1;
                Application.LoadLevel("Loading");
            }
            if (this.transform.name == "2Player")
            {
                Prefs.Players = 2;
                Application.LoadLevel("Loading");
            }
            this.Mouse = 0;
            // Opens the submenu first, then hides every active object with this button's tag,
            // including this button itself.
            if (this.transform.name != "Exit")
            {
                for (int J = 0; J < this.N2; J++)
                {
                    this.NewMenu[J].active = true;
                }
                this.OldMenu = GameObject.FindGameObjectsWithTag(this.transform.tag);
                this.N = this.OldMenu.Length;
                for (int K = 0; K < this.N; K++)
                {
                    this.OldMenu[K].active = false;
                }
            }
            if (this.transform.name == "Exit" && this.transform.tag == "MenuList1")
            {
                Application.Quit();
            }
            // Restores the N1 main-page objects cached in Start, then hides the submenu page this
            // button belongs to.
            if (this.transform.name == "Exit" && this.transform.tag != "MenuList1")
            {
                for (int J = 0; J < this.N1; J++)
                {
                    this.OldMenu[J].active = true;
                }
                this.NewMenu = GameObject.FindGameObjectsWithTag(this.transform.tag);
                this.N = this.NewMenu.Length;
                for (int K = 0; K < this.N; K++)
                {
                    this.NewMenu[K].active = false;
                }
            }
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
    public int N1;
    public int N2;
    public int Mouse;
    /// <summary>
    /// Smena and Smena1 are one-shot flags: 0 until their LateUpdate step has run, then 1.
    /// </summary>
    public int Smena;
    public int Smena1;
    public double Lasttime;
}
