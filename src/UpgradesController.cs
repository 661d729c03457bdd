/*
 * Assembles the player's vehicle from saved upgrade values in Val when Start runs. It toggles
 * platform and base parts, shifts parts vertically by 0.17 to fit the chosen combination, and
 * instantiates the equipped cannon and an optional extra part under Ancors[0]. Parts and Ancors
 * are read at fixed indices, so the inspector arrays must hold the expected objects in those
 * slots.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class UpgradesController : MonoBehaviour
{
    public GameObject[] Parts;
    private GameObject[] PartsP;
    public GameObject[] Ancors;
    
    public UpgradesController()
    {
        Parts = new GameObject[20];
        PartsP = new GameObject[20];
        Ancors = new GameObject[20];
    }

    public virtual void Start ()
    {
        // Platform 0 shows part 0, platform 1 shows part 1, and platform 2 shows parts 1 and 2.
        if ((Val.platform == 0))
        {
            Parts[0].SetActive(true);
        }
        else
        {
            Parts[0].SetActive(false);
        }
        if (((Val.platform == 1) || (Val.platform == 2)))
        {
            Parts[1].SetActive(true);
        }
        else
        {
            Parts[1].SetActive(false);
        }
        if ((Val.platform == 2))
        {
            Parts[2].SetActive(true);
        }
        else
        {
            Parts[2].SetActive(false);
        }
        if ((Val.EnfC == 1))
        {
            // The part spawns at Ancors[2] and is then parented to Ancors[0]; assigning
            // transform.parent keeps its world position.
            PartsP[3] = UnityEngine.Object.Instantiate(Parts[3], Ancors[2].transform.position, Ancors[2].transform.rotation);
            PartsP[3].transform.parent = Ancors[0].transform;
        }
        // This hides the part only when Ramrod is 0; otherwise the part keeps its scene state.
        if ((Val.Ramrod == 0))
        {
            Parts[4].SetActive(false);
        }
        if ((Val.BaseR != 1))
        {
            Parts[5].SetActive(false);
        }
        else
        {
            Parts[5].SetActive(true);
        }
        if (((Val.platform == 1) || (Val.platform == 2)))
        {
            if ((Val.BaseR == 1))
            {
                // Transform.position returns a Vector3 copy, so it is changed and assigned back.
                Vector3 basePosition = Parts[6].transform.position;
                basePosition.y = basePosition.y - 0.17f;
                Parts[6].transform.position = basePosition;
            }
        }
        // Without the base, platforms 1 and 2 raise part 1 by 0.17; with the base on those
        // platforms, part 6 is lowered by 0.17 instead.
        if ((Val.BaseR == 0))
        {
            if ((Val.platform == 1))
            {
                Vector3 platformPosition = Parts[1].transform.position;
                platformPosition.y = platformPosition.y + 0.17f;
                Parts[1].transform.position = platformPosition;
            }
        }
        if ((Val.BaseR == 0))
        {
            if ((Val.platform == 2))
            {
                Vector3 platformPosition = Parts[1].transform.position;
                platformPosition.y = platformPosition.y + 0.17f;
                Parts[1].transform.position = platformPosition;
            }
        }
        if ((Val.EqippedCann == 0))
        {
            PartsP[0] = UnityEngine.Object.Instantiate(Parts[7], Ancors[1].transform.position, Ancors[1].transform.rotation);
        }
        if ((Val.EqippedCann == 1))
        {
            PartsP[0] = UnityEngine.Object.Instantiate(Parts[8], Ancors[1].transform.position, Ancors[1].transform.rotation);
        }
        if ((Val.EqippedCann == 2))
        {
            PartsP[0] = UnityEngine.Object.Instantiate(Parts[9], Ancors[1].transform.position, Ancors[1].transform.rotation);
        }
        if ((Val.EqippedCann == 3))
        {
            PartsP[0] = UnityEngine.Object.Instantiate(Parts[10], Ancors[1].transform.position, Ancors[1].transform.rotation);
        }
        // EqippedCann must be 0 to 3, otherwise PartsP[0] is still null when this line runs.
        PartsP[0].transform.parent = Ancors[0].transform;
    }

    public virtual void Main ()
    {
    }
}
