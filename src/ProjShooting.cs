/*
 * Shows as many ConsProj objects as the player's CannonShooting reports ammo for the equipped
 * cannon and hides the rest, refreshed every frame through HideShowCons. Player must be set and
 * must carry a CannonShooting component.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class ProjShooting : MonoBehaviour
{
    public GameObject[] ConsProj;
    public GameObject Player;
    private int CountCons;
    
    public ProjShooting()
    {
        ConsProj = new GameObject[10];
    }

    public virtual void Start ()
    {
    }

    public virtual void Update ()
    {
        HideShowCons();
    }

    public virtual void HideShowCons ()
    {
        CountCons = ConsProj.Length - 1;
        while (CountCons != -1)
        {
            // With an ammo count of 3, indices 0 to 2 are activated and 3 to 9 are deactivated;
            // null slots are skipped by both checks.
            if ((ConsProj[CountCons] != null) && (CountCons >= ((CannonShooting)(Player.GetComponent(typeof(CannonShooting)))).AmmoByTypes[Val.EqippedCann]))
            {
                ConsProj[CountCons].SetActive(false);
            }
            if ((ConsProj[CountCons] != null) && (CountCons < ((CannonShooting)(Player.GetComponent(typeof(CannonShooting)))).AmmoByTypes[Val.EqippedCann]))
            {
                ConsProj[CountCons].SetActive(true);
            }
            CountCons--;
        }
    }

    public virtual void Main ()
    {
    }
}
