/*
 * Spawns enemies at random positions when static request flags are set, but only while
 * GameStat.MenState is 10 or 11. Start arms resp for quest 101 and resp_static for quest 1001, and
 * SimpleMoves.Damage raises resp or resp_1 to ask for a replacement. Each flag is cleared when
 * used, so one request gives one spawn. Spawned objects receive InitResp with 1 or 2 so they know
 * which flag to raise later.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Respawn : MonoBehaviour
{
    public static bool resp;
    public static bool resp_1;
    public static bool resp_static;
    float rX;
    float rY;
    float rZ;
    public float MinRandomX;
    public float MaxRandomX;
    public float MinRandomY;
    public float MaxRandomY;
    public float MinRandomZ;
    public float MaxRandomZ;
    float rXS;
    float rYS;
    float rZS;
    /// <summary>
    /// These are the shared bounds for the static enemy's spawn box. Update overwrites X and Z in
    /// quest 1001, while the Y bounds are not set in this class and stay at their default of 0
    /// unless assigned.
    /// </summary>
    public static float MinRandomXS;
    public static float MaxRandomXS;
    public static float MinRandomYS;
    public static float MaxRandomYS;
    public static float MinRandomZS;
    public static float MaxRandomZS;
    float rX_1;
    float rY_1;
    float rZ_1;
    public float MinRandomX_1;
    public float MaxRandomX_1;
    public float MinRandomY_1;
    public float MaxRandomY_1;
    public float MinRandomZ_1;
    public float MaxRandomZ_1;
    public GameObject ObjectToRespawn;
    public GameObject ObjectToRespawn_1;
    public GameObject Enemy_1;
    /// <summary>
    /// Holds the most recent spawn, kept only so InitResp can be sent to it.
    /// </summary>
    private GameObject LastResp;
    
    static Respawn()
    {
        resp = false;
        resp_1 = false;
        resp_static = false;
    }

    public virtual void Start ()
    {
        if ((GameStat.mainQuest[0] == 101))
        {
            resp = true;
        }
        // Because the flags are static they keep their values between instances, so resp is reset
        // here for any quest other than 101.
        if ((GameStat.mainQuest[0] != 101))
        {
            resp = false;
        }
        if ((GameStat.mainQuest[0] == 1001))
        {
            resp_static = true;
        }
        resp_1 = false;
    }

    public virtual void Update ()
    {
        // Requests raised in other menu states stay pending until MenState reaches 10 or 11.
        if (((GameStat.MenState == 10) || (GameStat.MenState == 11)))
        {
            if ((resp == true))
            {
                resp = false;
                // The float Random.Range returns a value between the two bounds, and it also works
                // when min is greater than max.
                rX = UnityEngine.Random.Range(MinRandomX, MaxRandomX);
                rY = UnityEngine.Random.Range(MinRandomY, MaxRandomY);
                rZ = UnityEngine.Random.Range(MinRandomZ, MaxRandomZ);
                LastResp = UnityEngine.Object.Instantiate(ObjectToRespawn, new Vector3(rX, rY, rZ), transform.rotation);
                // Tag 1 makes the spawn's SimpleMoves set resp again when damaged, which keeps one
                // enemy of this kind alive at a time. DontRequireReceiver lets prefabs without
                // InitResp spawn without an error.
                LastResp.SendMessage("InitResp", 1, SendMessageOptions.DontRequireReceiver);
            }
            if ((resp_1 == true))
            {
                resp_1 = false;
                rX_1 = UnityEngine.Random.Range(MinRandomX_1, MaxRandomX_1);
                rY_1 = UnityEngine.Random.Range(MinRandomY_1, MaxRandomY_1);
                rZ_1 = UnityEngine.Random.Range(MinRandomZ_1, MaxRandomZ_1);
                LastResp = UnityEngine.Object.Instantiate(ObjectToRespawn_1, new Vector3(rX_1, rY_1, rZ_1), transform.rotation);
                LastResp.SendMessage("InitResp", 2, SendMessageOptions.DontRequireReceiver);
            }
            if ((GameStat.mainQuest[0] == 1001))
            {
                if (((ObjectRespawn.Units == 2) || (ObjectRespawn.Units == 10)))
                {
                    // The Z range is given high to low, and Random.Range still picks between -19
                    // and -17; X is fixed at 20.
                    MinRandomZS = -17f;
                    MaxRandomZS = -19f;
                    MinRandomXS = 20f;
                    MaxRandomXS = 20f;
                }
                if (((ObjectRespawn.Units == 1) || (ObjectRespawn.Units == 11)))
                {
                    MinRandomZS = -21f;
                    MaxRandomZS = -25f;
                    MinRandomXS = -45f;
                    MaxRandomXS = -45f;
                }
            }
            if ((resp_static == true))
            {
                resp_static = false;
                rXS = UnityEngine.Random.Range(MinRandomXS, MaxRandomXS);
                rYS = UnityEngine.Random.Range(MinRandomYS, MaxRandomYS);
                rZS = UnityEngine.Random.Range(MinRandomZS, MaxRandomZS);
                UnityEngine.Object.Instantiate(Enemy_1, new Vector3(rXS, rYS, rZS), transform.rotation);
                // When Units is 2, the flag is re-armed and Units set to 1. On the next frame the
                // Units-1 bounds apply (X -45, Z -21 to -25), and a second enemy spawns there,
                // after which resp_static stays cleared.
                if ((ObjectRespawn.Units == 2))
                {
                    resp_static = true;
                    ObjectRespawn.Units = 1;
                }
            }
        }
    }

    public virtual void Main ()
    {
    }
}
