/*
 * Builds pools of projectiles. Start fills up to five static arrays of five instances each, one
 * array for each non-null prefab among the first five AvalibleAmmo slots. Each instance is parked
 * at height 100 with a kinematic body so physics does not move it. Shoot only cycles a per-type
 * counter in ShootedProj and does not touch the pooled objects. The arrays and counters are
 * static, so every PrShooting instance shares them.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class PrShooting : MonoBehaviour
{
    /// <summary>
    /// The constructor makes six slots, and Start reads indices 0 to 4; each non-null slot fills
    /// the AmmoArr with the same number plus one.
    /// </summary>
    public GameObject[] AvalibleAmmo;
    public static GameObject[] AmmoArr1 = new GameObject[5];
    public static GameObject[] AmmoArr2 = new GameObject[5];
    public static GameObject[] AmmoArr3 = new GameObject[5];
    public static GameObject[] AmmoArr4 = new GameObject[5];
    public static GameObject[] AmmoArr5 = new GameObject[5];
    /// <summary>
    /// Holds one counter per ammo type, indexed by Shoot's Type, so Type must be 0 to 4 or the
    /// index throws.
    /// </summary>
    public static int[] ShootedProj = new int[5];
    /// <summary>
    /// The five fill loops in Start share this counter; each loop resets it to Length - 1 and
    /// counts down to -1.
    /// </summary>
    int RespCount;
    
    public PrShooting()
    {
        AvalibleAmmo = new GameObject[6];
    }

    public virtual void Start ()
    {
        if ((AvalibleAmmo[0] != null))
        {
            RespCount = AmmoArr1.Length - 1;
            while (RespCount != -1)
            {
                // Slots fill from index 4 down to 0. The prefab needs a Rigidbody, or GetComponent
                // returns null and the next line throws.
                AmmoArr1[RespCount] = UnityEngine.Object.Instantiate(AvalibleAmmo[0], new Vector3(0f, 100f, 0f), Quaternion.Euler(-90f, 0f, 0f));
                AmmoArr1[RespCount].GetComponent<Rigidbody>().isKinematic = true;
                RespCount--;
            }
        }
        if ((AvalibleAmmo[1] != null))
        {
            RespCount = AmmoArr2.Length - 1;
            while (RespCount != -1)
            {
                AmmoArr2[RespCount] = UnityEngine.Object.Instantiate(AvalibleAmmo[1], new Vector3(0f, 100f, 0f), Quaternion.Euler(-90f, 0f, 0f));
                AmmoArr2[RespCount].GetComponent<Rigidbody>().isKinematic = true;
                RespCount--;
            }
        }
        if ((AvalibleAmmo[2] != null))
        {
            RespCount = AmmoArr3.Length - 1;
            while (RespCount != -1)
            {
                AmmoArr3[RespCount] = UnityEngine.Object.Instantiate(AvalibleAmmo[2], new Vector3(0f, 100f, 0f), Quaternion.Euler(-90f, 0f, 0f));
                AmmoArr3[RespCount].GetComponent<Rigidbody>().isKinematic = true;
                RespCount--;
            }
        }
        if ((AvalibleAmmo[3] != null))
        {
            RespCount = AmmoArr4.Length - 1;
            while (RespCount != -1)
            {
                AmmoArr4[RespCount] = UnityEngine.Object.Instantiate(AvalibleAmmo[3], new Vector3(0f, 100f, 0f), Quaternion.Euler(-90f, 0f, 0f));
                AmmoArr4[RespCount].GetComponent<Rigidbody>().isKinematic = true;
                RespCount--;
            }
        }
        if ((AvalibleAmmo[4] != null))
        {
            RespCount = AmmoArr5.Length - 1;
            while (RespCount != -1)
            {
                AmmoArr5[RespCount] = UnityEngine.Object.Instantiate(AvalibleAmmo[4], new Vector3(0f, 100f, 0f), Quaternion.Euler(-90f, 0f, 0f));
                AmmoArr5[RespCount].GetComponent<Rigidbody>().isKinematic = true;
                RespCount--;
            }
        }
    }

    public virtual void Shoot ( int Type , int ShootPower , GameObject ShootFrom  )
    {
        // The counter wraps: from 0 it jumps to 4, otherwise it goes down by one, so repeated
        // calls on one type give 4, 3, 2, 1, 0, 4, and so on, which matches the five slots in each
        // AmmoArr.
        if ((ShootedProj[Type] == 0))
        {
            ShootedProj[Type] = 4;
        }
        else
        {
            ShootedProj[Type] = (ShootedProj[Type] - 1);
        }
    }

    public virtual void Main ()
    {
    }
}
