/*
 * Drives simple motion chosen by inspector flags: spinning, orbiting, frame-timed back-and-forth
 * floating, and homing on a waypoint at 6 units per second. Start picks the waypoint from
 * GameStat.mainQuest[0], and SetWaypoint can replace it later, as SimpleRespawner does. Some
 * quests remove the object when it crosses a line. When VitalObject is deactivated, the object
 * waits hitTimer seconds and then calls Damage, which raises the Respawn flag named by its
 * InitResp tag.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class SimpleMoves : MonoBehaviour
{
    GameObject Player;
    public bool Rotate;
    public int RotateSpeed;
    public bool Floating;
    public bool FloatingAltrenative;
    public bool FloatingLeftRight;
    public int FloatingAltude;
    public float FloatingSpeed = 1f;
    public GameObject ObjectMoveTo;
    Transform ObjectMoveToT;
    public bool RotateAround;
    public float RotateAroundSpeed = 0.1f;
    public GameObject ObjectRotateAround;
    public bool ThisIsBallon;
    public bool ThisIsPlatform;
    public GameObject explosion;
    Vector3 MTo;
    /// <summary>
    /// All three floating modes share this frame counter.
    /// </summary>
    int floatTimer;
    /// <summary>
    /// Sets the delay in seconds between VitalObject going inactive and this object exploding.
    /// </summary>
    float hitTimer = 1f;
    /// <summary>
    /// Stays 0 until InitResp is called, and 0 makes Damage raise no flag.
    /// </summary>
    int RespawnedBy;
    GameObject ThisObject;
    public GameObject VitalObject;
    
    public SimpleMoves()
    {
        RotateSpeed = 1;
        FloatingAltude = 400;
    }

    public virtual void Start ()
    {
        // Looks the player up by the name "FF"; if no object has that name this is null, and quest
        // 108 then gets no target.
        Player = GameObject.Find("FF");
        ThisObject = gameObject;
        if ((GameStat.mainQuest[0] == 102))
        {
            ObjectMoveTo = GameObject.Find("Wall_tar");
        }
        if ((GameStat.mainQuest[0] == 103))
        {
            ObjectMoveTo = GameObject.Find("WayPoint_1");
        }
        if ((GameStat.mainQuest[0] == 108))
        {
            ObjectMoveTo = Player;
        }
        if (((GameStat.mainQuest[0] == 104) && (GameObject.FindWithTag("LevelTarget") != null)))
        {
            ObjectMoveTo = GameObject.FindWithTag("LevelTarget");
        }
        if (((GameStat.mainQuest[0] == 105) && (ThisIsPlatform == true)))
        {
            ObjectMoveTo = GameObject.Find("WayPoint_1");
        }
        if (((GameStat.mainQuest[0] == 105) && (ThisIsBallon == true)))
        {
            ObjectMoveTo = GameObject.Find("WayPoint_2");
        }
        // When several branches match, the later one wins, so in quest 105 an object flagged both
        // as platform and balloon gets WayPoint_2.
        if ((ObjectMoveTo != null))
        {
            SetWaypoint(ObjectMoveTo.transform);
        }
    }

    public virtual void Update ()
    {
        if (((VitalObject != null) && (!VitalObject.active)))
        {
            if ((hitTimer <= 0))
            {
                Damage();
                // Deactivating the object stops its Update, so Damage and the explosion run only
                // once.
                ThisObject.SetActive(false);
                Effects.Explosion(ThisObject.transform);
            }
            else
            {
                hitTimer -= 1 * Time.deltaTime;
            }
        }
        if ((RotateAround == true))
        {
            if (((GameStat.mainQuest[0] != 10) && (ObjectRotateAround != null)))
            {
                // The angle here is in degrees per frame, not scaled by deltaTime, unlike Rotate
                // below.
                transform.RotateAround(ObjectRotateAround.transform.position, Vector3.up, RotateAroundSpeed);
            }
            if ((GameStat.mainQuest[0] == 10))
            {
                transform.RotateAround(new Vector3(0f, 0.34f, -19.7f), Vector3.up, RotateAroundSpeed);
            }
        }
        if ((Rotate == true))
        {
            transform.Rotate(Vector3.up, RotateSpeed * Time.deltaTime);
        }
        if ((Floating == true))
        {
            if ((floatTimer == 0))
            {
                // With FloatingAltude 400 the cycle is 800 frames: the object moves forward while
                // the counter runs 799 to 401, pauses for one frame at 400, then moves back from
                // 399 to 0. The cycle length therefore follows the frame rate.
                floatTimer = FloatingAltude * 2;
            }
            if ((floatTimer != 0))
            {
                floatTimer--;
            }
            if ((floatTimer > FloatingAltude))
            {
                transform.Translate(Vector3.forward * FloatingSpeed * Time.deltaTime);
            }
            if ((floatTimer < FloatingAltude))
            {
                transform.Translate(Vector3.back * FloatingSpeed * Time.deltaTime);
            }
        }
        if ((FloatingAltrenative == true))
        {
            if ((floatTimer == 0))
            {
                floatTimer = 800;
            }
            if ((floatTimer != 0))
            {
                floatTimer--;
            }
            if ((floatTimer > 400))
            {
                transform.Translate(Vector3.up * FloatingSpeed * Time.deltaTime);
            }
            if ((floatTimer < 400))
            {
                transform.Translate(Vector3.down * FloatingSpeed * Time.deltaTime);
            }
        }
        if ((FloatingLeftRight == true))
        {
            if ((floatTimer == 0))
            {
                floatTimer = 800;
            }
            if ((floatTimer != 0))
            {
                floatTimer--;
            }
            if ((floatTimer > 400))
            {
                transform.Translate(Vector3.left * FloatingSpeed * Time.deltaTime);
            }
            if ((floatTimer < 400))
            {
                transform.Translate(Vector3.right * FloatingSpeed * Time.deltaTime);
            }
        }
        if ((ObjectMoveToT != null))
        {
            transform.LookAt(ObjectMoveToT.position);
            // Translate is in own space, where forward is the way LookAt just turned it.
            transform.Translate(Vector3.forward * 6 * Time.deltaTime);
        }
        if ((ThisIsBallon == true))
        {
            if ((GameStat.mainQuest[0] == 102))
            {
                // In quest 102 a balloon explodes once x drops below -11.5; in quest 105 it
                // explodes once z goes above 0.
                if ((gameObject.transform.position.x >= -11.5f))
                {
                }
                else
                {
                    gameObject.SetActive(false);
                    UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
                }
            }
            if ((GameStat.mainQuest[0] == 105))
            {
                if ((gameObject.transform.position.z <= 0))
                {
                }
                else
                {
                    gameObject.SetActive(false);
                    UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
                }
            }
        }
        if (((ThisIsPlatform == true) && (GameStat.mainQuest[0] == 105)))
        {
            if ((gameObject.transform.position.z <= 0))
            {
            }
            else
            {
                // A platform crossing z > 0 in quest 105 requests a new Respawn spawn directly,
                // without going through Damage.
                gameObject.SetActive(false);
                Respawn.resp = true;
            }
        }
    }

    public virtual void SetWaypoint ( Transform WayP  )
    {
        ObjectMoveToT = WayP;
    }

    /// <summary>
    /// Respawn calls this through SendMessage with 1 or 2.
    /// </summary>
    public virtual void InitResp ( int Resp  )
    {
        RespawnedBy = Resp;
    }

    public virtual void Damage ()
    {
        // Any value other than 1 or 2 raises no flag.
        if ((RespawnedBy == 1))
        {
            Respawn.resp = true;
        }
        if ((RespawnedBy == 2))
        {
            Respawn.resp_1 = true;
        }
    }

    public virtual void Main ()
    {
    }
}
