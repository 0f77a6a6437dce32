using UnityEngine;
using System;

[Serializable]
public class Loading : MonoBehaviour
{
    /// <summary>
    /// Loading only dispatches to the mission chosen in the menu; a Level outside 1 to 3 leaves
    /// this scene showing.
    /// </summary>
    public void Start()
    {
        Prefences A = (Prefences)this.transform.Find("/Prefences1").GetComponent("Prefences");
        if (A.Level == 1)
        {
            Application.LoadLevel("LDefenseaPoint");
        }
        if (A.Level == 2)
        {
            Application.LoadLevel("LSaveCivil");
        }
        if (A.Level == 3)
        {
            Application.LoadLevel("LCity");
        }
    }

    public void Update()
    {
    }
}
