/*
 * Holds only empty Unity callbacks, so attaching it changes nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class Menu : MonoBehaviour
{
    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnGUI()
    {
    }
}
