/*
 * Keeps six stored values in PlayerPrefs under the keys Mesto1N to Mesto6N. It writes them back
 * every frame and shows them on six TextMesh labels numbered from 0.
 */
using UnityEngine;
using System;

[Serializable]
public class Records : MonoBehaviour
{
    public Records()
    {
        this.Mesta = new UnityScript.Lang.Array();
    }

    public void Start()
    {
        // Fills 50, 100 … 300 as the defaults of the saved values.
        for (int J = 0; J < 6; J++)
        {
            // N is a serialized field and keeps accumulating, so an inspector value of 100 gives
            // defaults of 150 to 400 instead.
            this.N += 50;
            this.Mesta[J] = this.N;
        }
        this.Mesta[0] = PlayerPrefs.GetInt("Mesto1N", (int)this.Mesta[0]);
        this.Mesta[1] = PlayerPrefs.GetInt("Mesto2N", (int)this.Mesta[1]);
        this.Mesta[2] = PlayerPrefs.GetInt("Mesto3N", (int)this.Mesta[2]);
        this.Mesta[3] = PlayerPrefs.GetInt("Mesto4N", (int)this.Mesta[3]);
        this.Mesta[4] = PlayerPrefs.GetInt("Mesto5N", (int)this.Mesta[4]);
        this.Mesta[5] = PlayerPrefs.GetInt("Mesto6N", (int)this.Mesta[5]);
    }

    public void Update()
    {
        PlayerPrefs.SetInt("Mesto1N", (int)this.Mesta[0]);
        PlayerPrefs.SetInt("Mesto2N", (int)this.Mesta[1]);
        PlayerPrefs.SetInt("Mesto3N", (int)this.Mesta[2]);
        PlayerPrefs.SetInt("Mesto4N", (int)this.Mesta[3]);
        PlayerPrefs.SetInt("Mesto5N", (int)this.Mesta[4]);
        PlayerPrefs.SetInt("Mesto6N", (int)this.Mesta[5]);
        // Text needs at least six entries, each with a TextMesh; on a fresh install, entry 0 shows
        // "0. 50".
        for (int J = 0; J < 6; J++)
        {
            TextMesh Label = (TextMesh)this.Text[J].GetComponent(typeof(TextMesh));
            Label.text = "" + J + ". " + this.Mesta[J];
        }
    }

    public UnityScript.Lang.Array Mesta;
    public int N;
    public GameObject[]  Text;
}
