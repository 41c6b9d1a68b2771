/*
 * Publishes itself as the static Obj. On Awake it hides every assigned level, then shows the one
 * chosen by 1-based UIcontrol.Levelselected.
 */
using System.Collections.Generic;
using UnityEngine;

public class Levelshandler : MonoBehaviour
{
    public List<GameObject> Alllevels;
    public int LevelNo = 1;
    public static Levelshandler Obj;
    public GameObject Level1players;

    void Awake()
    {
        Obj = this;
        for (int i = 0; i < Alllevels.Count; i++)
        {
            if (Alllevels[i] != null)
            {
                Alllevels[i].SetActive(false);
            }
        }

        // Levelselected 1 maps to index 0.
        Alllevels[UIcontrol.Levelselected - 1].SetActive(true);
    }


}
