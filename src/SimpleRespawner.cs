/*
 * While the static Respawn flag is true, each instance spawns ObjectToRespawn at its own position
 * and rotation, the first time after one second and then every 15 seconds. Between one and two
 * seconds after each spawn, while Timer is between 13 and 14, it sends the new object to SendTo
 * through SimpleMoves.SetWaypoint.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class SimpleRespawner : MonoBehaviour
{
    public static bool Respawn;
    public GameObject ObjectToRespawn;
    public Transform SendTo;
    Transform ThisObject;
    GameObject InstObject;
    float Timer;
    
    public SimpleRespawner()
    {
        Timer = 1f;
    }

    static SimpleRespawner()
    {
        Respawn = false;
    }

    public virtual void Start ()
    {
        ThisObject = transform;
    }

    public virtual void Update ()
    {
        if ((Respawn == true))
        {
            if ((Timer <= 0))
            {
                Timer = 15f;
                InstObject = UnityEngine.Object.Instantiate(ObjectToRespawn, ThisObject.position, ThisObject.rotation);
            }
            else
            {
                Timer -= 1 * Time.deltaTime;
            }
            // This call repeats every frame inside that window, and the prefab must have
            // SimpleMoves. InstObject is already set by then, because it is assigned in the same
            // step that sets Timer to 15.
            if ((((Timer > 13) && (Timer < 14)) && (SendTo != null)))
            {
                ((SimpleMoves)(InstObject.GetComponent(typeof(SimpleMoves)))).SetWaypoint(SendTo);
            }
        }
    }

    public virtual void Main ()
    {
    }
}
