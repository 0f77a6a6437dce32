/*
 * Holds a speed from 1 to 9, saves it under "SpeedOfRotation", mirrors it into Prefences, and
 * shows only the digit object whose name matches it.
 */
using UnityEngine;
using System;

[Serializable]
public class SpeedOfRotation : MonoBehaviour
{
    public SpeedOfRotation()
    {
        this.SpeedRotate = 5;
    }

    public void Start()
    {
        // A missing key gives 0, which is replaced by 5.
        this.SpeedRotate = PlayerPrefs.GetInt("SpeedOfRotation");
        if (this.SpeedRotate == 0)
        {
            this.SpeedRotate = 5;
        }
    }

    public void Update()
    {
        Prefences Prefs = (Prefences)this.transform.Find("/Prefences1").GetComponent("Prefences");
        if (this.SpeedRotate < 1)
        {
            this.SpeedRotate = 1;
        }
        if (this.SpeedRotate > 9)
        {
            this.SpeedRotate = 9;
        }
        // Copied to Prefences after clamping, so only 1 to 9 reaches it.
        Prefs.SpeedOfRotation1 = this.SpeedRotate;
        PlayerPrefs.SetInt("SpeedOfRotation", this.SpeedRotate);
        // Chisla needs ten entries; speed 7 activates the entry named "Ch7" and hides the other
        // nine.
        for (int J = 0; J < 10; J++)
        {
            if (this.Chisla[J].transform.name == "Ch" + this.SpeedRotate)
            {
                this.Chisla[J].active = true;
            }
            else
            {
                this.Chisla[J].active = false;
            }
        }
    }

    public GameObject[]  Chisla;
    public int SpeedRotate;
}
