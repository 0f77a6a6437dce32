/*
 * Hides the system cursor and draws mouseTexture at the pointer instead, using GUI coordinates
 * with the origin at the top-left corner.
 */
using UnityEngine;
using System;

[Serializable]
public class Cursor : MonoBehaviour
{
    public void Awake()
    {
        Screen.showCursor = false;
    }

    public void OnGUI()
    {
        Vector2 Pointer = Event.current.mousePosition;
        GUI.depth = 0;
        GUI.Label(new Rect(Pointer.x, Pointer.y, this.mouseTexture.width, this.mouseTexture.height), this.mouseTexture);
    }

    public Texture2D mouseTexture;
}
