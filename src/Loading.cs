/*
 * Reads the Level code that menu buttons stored in the persistent Prefences object and loads the
 * matching scene; any value other than 1, 2 or 3 loads nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class Loading : MonoBehaviour
{
    public void Start()
    {
        Prefences Prefs = (Prefences)this.transform.Find("/Prefences1").GetComponent("Prefences");
        if (Prefs.Level == 1)
        {
            Application.LoadLevel("LDefenseaPoint");
        }
        if (Prefs.Level == 2)
        {
            Application.LoadLevel("LSaveCivil");
        }
        if (Prefs.Level == 3)
        {
            Application.LoadLevel("LCity");
        }
    }

    public void Update()
    {
    }
}
