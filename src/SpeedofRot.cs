/*
 * Acts as a step control for SpeedOfRotation: hovering shows Replace, and a click adds N to the
 * speed on B1. That component's next Update clamps the result, so N = -1 at speed 1 ends back at
 * 1.
 */
using UnityEngine;
using System;

[Serializable]
public class SpeedofRot : MonoBehaviour
{
    public void Start()
    {
        this.Replace.active = false;
    }

    public void Update()
    {
        if (this.Mouse == 1)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                SpeedOfRotation Speed = (SpeedOfRotation)this.B1.GetComponent("SpeedOfRotation");
                Speed.SpeedRotate = Speed.SpeedRotate + this.N;
            }
        }
    }

    public void OnMouseEnter()
    {
        this.Mouse = 1;
        this.Replace.active = true;
    }

    public void OnMouseExit()
    {
        this.Mouse = 0;
        this.Replace.active = false;
    }

    public int N;
    public Transform B1;
    public int Mouse;
    public GameObject Replace;
}
