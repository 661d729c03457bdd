/*
 * Drives a creature that has a CharacterController and an Animator. Each frame Update finds the
 * Player-tagged object and refreshes the distance and the countdown timers. It then picks a speed
 * and facing from Behavior and Patrolling, moves with SimpleMove and passes the speed to the
 * animator. Shared countdowns steer the choices: AtkRe doubles as the busy flag, AlarmTimer keeps
 * an alarm alive, StandingStill pauses movement and MonsterChill rests the monster at waypoints.
 * An alarm comes from proximity or from a swept field-of-view ray; damage comes in through
 * TakeDamage and can turn a neutral monster aggressive.
 */
using UnityEngine;

[System.Serializable]
public class Monster : MonoBehaviour
{
    public float AlarmRange=10.0f;
    public float AttackRange = 5.5f;
    public float MonsterSpeed = 4.0f;
    float curSpeed;
    float ZombieSpeed = 1.5f;
    public float MonsterHP = 100;
    bool IsDead = false;
    public bool Immortal = false;
    public float MonsterDamage = 20f;
    public int MonsterID;
    public int ExpForKill;
    float AlarmTimer;
    bool Alarm;
    public bool AttackOnRaycast=false;
    public bool UsingFieldOfView = false;
    bool ScanPPong = true;
    int ScanAngle;
    public int FieldOfView = 70;
    RaycastHit hit;
    public bool Zombie = false;
    public bool DoingSomething = false;
    public Patrol Patrolling;
    public Beh Behavior;
    bool Escape = false;
    public float AttackRecharge = 2;
    /// <summary>
    /// Attack recharge countdown. While it is above zero the monster is busy (NotBusy false), which
    /// blocks chasing, new attacks and patrolling.
    /// </summary>
    float AtkRe;
    float MonsterChill = 2;
    [System.NonSerialized]
    public AudioSource[] DS = new AudioSource[2];
    public bool Walking = false;
    float StandingStill=0;
    bool FolPlayer = false;
    public GameObject WaypointO;
    Transform WaypointT;
    GameObject CurrentWaypointO;
    Transform CurrentWaypointT;
    GameObject ScanO;
    Transform ScanT;

    bool TalkingWithPlayer = false;
    public AudioClip[] DamageSound = new AudioClip[2];
    int RandomSound;
    AudioSource ZombieRoar;

    GameObject PlayerObj;
    Transform PlayerObjT;
    Vector3 PlayerObjP;

    CharacterController controller;
    Animator animator;
    GameObject MonsterObj;
    Transform MonsterObjT;
    Vector3 MonsterObjP;

    Vector3 forward;
    Vector3 ScanForward;

    Vector3 MonsterStartPlace;
    float DistToStartPlace;
    float TakeDamageCoolong=0;
    /// <summary>
    /// Starts large so no range test passes before a player has been measured.
    /// </summary>
    float Dist = 10000;
    float WayDist = 10000;
    /// <summary>
    /// Two-point patrol uses states 1 to 4; waypoint patrol uses states 10 and 11.
    /// </summary>
    int PatrolState;

    GameObject[] AdvWay;
    GameObject ClosestAdvWay;

    bool NotBusy=true;
    bool StepSide;

    // Use this for initialization
    public virtual void Start()
    {
        MonsterObj = gameObject;
        MonsterObjT = MonsterObj.transform;
        animator = (Animator)MonsterObj.GetComponent(typeof(Animator));
        MonsterStartPlace = MonsterObjT.position;
        if ((CharacterController)MonsterObj.GetComponent(typeof(CharacterController)) != null) controller = (CharacterController)MonsterObj.GetComponent(typeof(CharacterController));

        
        if (DamageSound[0] != null)
        {
            DS[0] = (AudioSource)MonsterObj.AddComponent(typeof(AudioSource));
            DS[0].clip = DamageSound[0];
        }
        if (DamageSound[1] != null)
        {
            DS[1] = (AudioSource)MonsterObj.AddComponent(typeof(AudioSource));
            DS[1].clip = DamageSound[1];
        }

        // The sweep starts from the centre, so its first leg covers only half the field of view.
        ScanAngle = FieldOfView/2;
        AtkRe = AttackRecharge;
        if (Behavior == Beh.Agressive) AnimSet("Agro", true);
        if (Zombie == true) ZombieInit();
        AnimSet("Attack", false);

        // Parented 1.135 units above the origin, so sight and obstacle rays start there and move
        // with the monster.
        ScanO = new GameObject("ScanObject");
        ScanO.transform.position = new Vector3(MonsterObjT.position.x, MonsterObjT.position.y+1.135f, MonsterObjT.position.z);
        ScanO.transform.rotation = MonsterObjT.rotation;
        ScanT = ScanO.transform;
        ScanO.transform.parent = MonsterObjT;

        if (WaypointO == null)
        {
            // With no waypoint assigned, the nearest tagged waypoint is taken and set up below as
            // an assigned one; if the scene has none, patrolling is switched off so the patrol code
            // never reads a null transform.
            if (Patrolling == Patrol.AdvancedPatrol || Patrolling == Patrol.TwoPointPatrol)
            {
                FindClosestWayPoint();
                if (WaypointO == null)
                {
                    Debug.Log("Can't patrol, don't have a waypoint.");
                    Patrolling = Patrol.NoPatrol;
                }
            }
        }
        if (WaypointO != null)
        {
            WaypointT = WaypointO.transform;
            if (Patrolling == Patrol.TwoPointPatrol) PatrolState = 1;
            if (Patrolling == Patrol.AdvancedPatrol)
            {
                PatrolState = 10;
                CurrentWaypointO = WaypointO;
                CurrentWaypointT = WaypointT;
            }
        }
        
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (!IsDead)
        {
            // Death sets IsDead, so it runs once and Update does nothing afterwards.
            if (MonsterHP <= 0) Death();
            else
            {
                // The player is searched for every frame until found. Only after that are
                // PlayerObjP, MonsterObjP and Dist refreshed, so on the frame the player is found
                // they still hold their old values.
                if (PlayerObj == null) PlayerInit(1);
                else PlayerInit(2);

                forward = MonsterObjT.TransformDirection(Vector3.forward);
                DistToStartPlace = Vector3.Distance(MonsterStartPlace, MonsterObjP);

                // Once the alarm time runs out, Alarm clears and the patrol block below takes over
                // again.
                if (AlarmTimer > 0) AlarmTimer -= 1 * Time.deltaTime; else Alarm = false;
                if (TakeDamageCoolong > 0) TakeDamageCoolong -= 1 * Time.deltaTime; else AnimSet("TakeDamage", false);
                if (AtkRe > 0)
                {
                    AtkRe -= 1 * Time.deltaTime;
                    NotBusy = false;
                }
                else NotBusy = true;

                if (Behavior == Beh.Neutral && Patrolling == Patrol.NoPatrol)
                {
                    if (FolPlayer == false && DoingSomething == false) LookAtPlayer();

                    if (DoingSomething == true) curSpeed = 0;
                    else if (FolPlayer == true)
                    {
                        if (Connector.CahrCont.enabled == true) MovingToPlayer();
                        else curSpeed = 0;
                    }


                }
            
                if (Behavior == Beh.Agressive)
                {
                    if (Alarm == true && NotBusy == true)
                    {
                        // With AttackRange 5.5, the monster closes in while farther than 2.75
                        // units. It attacks within 4.4 units, or, with AttackOnRaycast, when a
                        // 4.4-unit ray straight ahead hits a Player-tagged collider.
                        if (Dist > AttackRange * 0.5f) MovingToPlayer();

                        if (AttackOnRaycast == false)
                        {
                            if (Dist <= AttackRange * 0.8f) StartAttack();
                        }
                        else if (Physics.Raycast(ScanT.position, forward, out hit, AttackRange * 0.8f))
                        {
                            if (hit.collider.tag == "Player") StartAttack();
                        }
                    }
                    // Damage lands halfway through the recharge. StartAttack sets AtkRe to
                    // AttackRecharge (2 by default); once AtkRe falls below 1, the Attack flag
                    // clears and TakeDamage is sent if the player is within the full AttackRange.
                    // Clearing the flag makes this fire once per attack.
                    if (AtkRe < AttackRecharge / 2 && NotBusy == false && animator.GetBool("Attack") == true)
                    {
                        if (Zombie == true) ZombieRoar.Play();
                        AnimSet("Attack", false);
                        if (Dist <= AttackRange) PlayerObj.SendMessage("TakeDamage", MonsterDamage);
                    }

                    if (Alarm == false)
                    {
                        if (Patrolling == Patrol.NoPatrol) curSpeed = 0;
                        if (Patrolling == Patrol.GuardingPlace)
                        {
                            if (DistToStartPlace > 2)
                            {
                                curSpeed = MonsterSpeed;
                                MonsterObjT.LookAt(new Vector3(MonsterStartPlace.x, MonsterObjP.y, MonsterStartPlace.z));
                            }
                        }
                        if (Patrolling == Patrol.AdvancedPatrol)
                        {
                            if (CurrentWaypointO == null) FindClosestWayPoint();
                        }
                    }

                    // The first frame inside AlarmRange raises the alarm; later frames only reset
                    // AlarmTimer to 5, so the alarm lasts 5 seconds after the player leaves.
                    if (Dist < AlarmRange && UsingFieldOfView == false)
                    {
                        if (Alarm == false)
                        {
                            if (UsingFieldOfView == false) StartAlarm(1);
                        }
                        else StartAlarm(2);
                    }
                }//Agressive end
            
                if (UsingFieldOfView == true && Alarm == false)
                {
                    // Ping-pong sweep at 2 degrees per frame. With FieldOfView 70, the first leg
                    // turns 70 degrees over 35 frames, and each later leg turns 140 degrees back
                    // over 70 frames, so the ray swings 70 degrees either side of where it
                    // started.
                    if (ScanPPong == true)
                    {
                        ScanT.Rotate(Vector3.up, 2);
                        if (ScanAngle != 0) ScanAngle--;
                        if (ScanAngle == 0)
                        {
                            ScanAngle = FieldOfView;
                            ScanPPong = false;
                        }
                    }
                    else
                    {
                        ScanT.Rotate(Vector3.up, -2);
                        if (ScanAngle != 0) ScanAngle--;
                        if (ScanAngle == 0)
                        {
                            ScanAngle = FieldOfView;
                            ScanPPong = true;
                        }
                    }

                    ScanForward = ScanT.TransformDirection(Vector3.forward);
                    // The ray stops at the first collider it meets, so walls hide the player. Any
                    // monster locks on to a seen player, but only an aggressive one raises the
                    // alarm.
                    if (Physics.Raycast(ScanT.position, ScanForward, out hit, AlarmRange))
                    {
                        if (hit.collider.tag == "Player")
                        {
                            PlayerObj = hit.collider.gameObject;
                            PlayerObjT = PlayerObj.transform;
                            if (Behavior == Beh.Agressive) StartAlarm(1);
                        }
                    }
                }

                //for checking locks and some bug-feads (monster stuck during locking animation)
                if (Physics.Raycast(ScanT.position, forward, out hit, 3))
                {
                    // Anything within 3 units ahead pauses the monster, and the check repeats
                    // every frame while it stays there. An OpenDoor collider gets Click; a
                    // collider with the monster's own tag makes it step aside.
                    StandingStill = 1;
                    if (hit.collider.tag == "OpenDoor") hit.collider.SendMessage("Click");

                    if (hit.collider.tag == MonsterObj.tag)
                    {
                        StepSide = true;
                        StandingStill = 1;
                    }

                }//for checking locks end
                if (TalkingWithPlayer == false && NotBusy == true && Alarm == false && StepSide == false)
                {
                    if (Patrolling == Patrol.TwoPointPatrol) TwoPointsPatrol();
                    if (Patrolling == Patrol.AdvancedPatrol) WaypointPatroling();
                    if (Patrolling == Patrol.GuardingPlace)
                    {
                        if (DistToStartPlace < 2) curSpeed = 0;
                    }
                    if (Patrolling == Patrol.NoPatrol) curSpeed = 0;
                }

                // StandingStill drains at 0.9 per second, so a value of 1 lasts about 1.1 s.
                // During the pause the monster stops; if it is stepping aside, it keeps its speed
                // and turns 10 degrees per second instead.
                if (StandingStill > 0)
                {
                    StandingStill -= 0.9f * Time.deltaTime;
                    if (StepSide == false) curSpeed = 0;
                    else MonsterObjT.Rotate(Vector3.up, 10 * Time.deltaTime);
                }
                else if (StepSide == true) StepSide = false;

                if (Walking == true)
                {
                    if (Zombie == false)
                    {
                        // The walk animation plays only below 70% of full speed. With MonsterSpeed
                        // 4 that means under 2.8, which the halved waypoint-patrol speed of 2
                        // meets.
                        if (curSpeed > 0 && curSpeed < MonsterSpeed*0.7f) AnimSet("Walk", true); else AnimSet("Walk", false);
                    }
                    else if (curSpeed > 0 && curSpeed < ZombieSpeed * 0.7f) AnimSet("Walk", true); else AnimSet("Walk", false);
                }

                AnimSet("Speed", curSpeed);
                if (controller != null) controller.SimpleMove(forward * curSpeed);
            }
        }
    }// Update end

    public virtual void TakeDamage(float TakenDamage)
    {
        if (Behavior == Beh.Escaping)
        {
            Escape = true;
            Walking = false;
            AnimSet("Walk", false);
            FindClosestWayPoint();
        }

        // The int Random.Range excludes its upper bound, so 6 to 9 (40%) play the first sound and
        // 0 to 5 (60%) play the second.
        RandomSound = Random.Range(0, 10);
        if (RandomSound > 5)
        {
            if (DS[0] != null) DS[0].Play();
        }
        else
        {
            if (DS[1] != null) DS[1].Play();
        }

        // Immortal monsters stop at 1 HP: 30 HP taking 50 ends at 1, while taking 20 leaves 10.
        if (Immortal == false) MonsterHP -= TakenDamage;
        else
        {
            if (MonsterHP - TakenDamage > 0) MonsterHP -= TakenDamage;
            else MonsterHP = 1;
        }
        // Being hit makes a neutral monster aggressive for good, and StartAlarm(1) then keeps it
        // busy for 2 s.
        if (Behavior == Beh.Neutral)
        {
            Behavior = Beh.Agressive;
            AnimSet("Agro", true);
            if (Alarm == false) StartAlarm(1);
        }
        AnimSet("TakeDamage", true);
        AnimSet("HP", MonsterHP);
        TakeDamageCoolong = 1;
        AlarmTimer = 5;
    }

    public virtual void Death()
    {
        // It raises BasicResMod.MaxMonsters, adds ExpForKill to UMHar.CurrentExp and disables a
        // Collider on the controller's object.
        BasicResMod.MaxMonsters++;
        AnimSet("TakeDamage", false);
        AnimSet("Speed", 0f);
        if (controller != null) controller.GetComponent<Collider>().enabled = false;
        IsDead = true;
        UMHar.CurrentExp = UMHar.CurrentExp + ExpForKill;
    }

    // Waypoints

    public virtual void FindNextWaypoint(GameObject WayP)
    {
        
            CurrentWaypointO = WayP;
            CurrentWaypointT = CurrentWaypointO.transform;
    }

    public virtual void FindClosestWayPoint()
    {
        AdvWay = GameObject.FindGameObjectsWithTag("AdvansedWaypoint");

        if (AdvWay.Length > 0)
        {
            ClosestAdvWay = AdvWay[0];

            // Normally this keeps the nearest tagged waypoint. While escaping, it keeps the last
            // escape point after index 0 instead: for [A, B escape, C escape] it picks C, and with
            // none flagged it keeps A.
            for (int i = 1; i < AdvWay.Length; i++)
            {
                if (Escape == false)
                {
                    
                if (Vector3.Distance(AdvWay[i].transform.position, MonsterObjT.position) < Vector3.Distance(ClosestAdvWay.transform.position, MonsterObjT.position))
                    ClosestAdvWay = AdvWay[i];
                }
                else
                {
                    
                    if (((AdvansedWaypoint)AdvWay[i].GetComponent(typeof(AdvansedWaypoint))).EscapePoint==true) ClosestAdvWay = AdvWay[i];
                }
            }


            CurrentWaypointO = ClosestAdvWay;
            CurrentWaypointT = CurrentWaypointO.transform;

            // An assigned WaypointO is kept; the found waypoint only fills an empty one.
            if (WaypointO == null) WaypointO = CurrentWaypointO;

            AnimSet("Attack", false);
        }
        if (Patrolling == Patrol.AdvancedPatrol) PatrolState = 10;
    }
    //Waypoints end

    public virtual void MonsterCheck()
    {
        // Each call adds one while dead, so repeated calls count the same monster again.
        if (IsDead == true) Connector.MonsterKilled += 1;
    }

    public virtual float MonsterHPCheck()
    {
        return MonsterHP;
    }

    public virtual int GetStat(int Mode)
    {
        if (Mode == 1)
        {
            if (FolPlayer == true) return 1;
            else return 0;
        }
        else return 0;
    }

    public virtual void SetStat(int Mode)
    {
        // These only set flags. FollowPlayer(false) clears following, and StartAlarm(1) clears
        // DoingSomething.
        if (Mode == 1) FolPlayer = true;
        if (Mode == 3) DoingSomething = true;
    }

    public virtual void FollowPlayer(bool FP)
    {
        FolPlayer = FP;
    }

    public virtual void ZombieInit()
    {
        animator.SetBool("Zombie", Zombie);
        AnimSet("EatingOnFloor", DoingSomething);
        // This runs after Start adds the damage-sound sources, so on an object without its own
        // AudioSource it can get one of those.
        ZombieRoar = (AudioSource)MonsterObj.GetComponent(typeof(AudioSource));
    }

    //Player Stuff
    public virtual void PlayerInit(int ModeP)
    {
        if (ModeP == 1)
        {
            PlayerObj = GameObject.FindWithTag("Player");
            if (PlayerObj != null) PlayerObjT = PlayerObj.transform;
        }
        if (ModeP == 2)
        {
            // Relies on PlayerObjT from an earlier successful mode 1 search.
            PlayerObjP = PlayerObjT.position;
            MonsterObjP = MonsterObjT.position;
            Dist = Vector3.Distance(PlayerObjP, MonsterObjP);
        }
    }
    //Player Stuff end

    public virtual void AnimSet(string Name, int Val)
    {
        // Each AnimSet overload does nothing when there is no Animator, so the movement logic runs
        // without one.
        if (animator != null) animator.SetInteger(Name, Val);
    }

    public virtual void AnimSet(string Name, bool Val)
    {
        if (animator != null) animator.SetBool(Name, Val);
    }

    public virtual void AnimSet(string Name, float Val)
    {
        if (animator != null) animator.SetFloat(Name, Val);
    }

    public virtual void StartAlarm(int ModeA)
    {
        if (ModeA == 1)
        {
            // Mode 1 starts a fresh alarm: an eating monster stops and pauses about 2.2 s, and
            // AtkRe of 2 keeps it busy. Every mode resets the alarm time.
            if (DoingSomething == true)
            {
                DoingSomething = false;
                StandingStill = 2;
                AnimSet("EatingOnFloor", DoingSomething);
            }
            Alarm = true;
            AtkRe = 2;
        }
        
        AlarmTimer = 5;
    }

    public virtual void StartAttack()
    {
        curSpeed = 0;
        // An attack already running is not restarted, so repeated calls in range do not delay its
        // hit.
        if (!animator.GetBool("Attack"))
        {
            AtkRe = AttackRecharge;
            AnimSet("Attack", true);
        }
    }

    public virtual void WaypointPatroling()
    {
        WayDist = Vector3.Distance(CurrentWaypointT.position, MonsterObjP);

        // After arriving at a waypoint, state 11 rests for 2 s before walking again.
        if (MonsterChill > 0) MonsterChill -= 1 * Time.deltaTime;
        else if (PatrolState == 11) PatrolState = 10;

        if (PatrolState == 10)
        {
            // A waypoint counts as reached within 1 unit, and its WID then receives this monster.
            if (WayDist > 1)
            {
                if (StepSide == false) MonsterObjT.LookAt(new Vector3(CurrentWaypointT.position.x, MonsterObjP.y, CurrentWaypointT.position.z));
                if (Zombie == false) curSpeed = MonsterSpeed;
                else curSpeed = ZombieSpeed;
                if (Walking == true) curSpeed = curSpeed * 0.5f;
            }
            else
            {
                PatrolState = 11;
                MonsterChill = 2;
                curSpeed = 0;
                ((AdvansedWaypoint)CurrentWaypointO.GetComponent(typeof(AdvansedWaypoint))).WID(MonsterObj);
            }
        }
    }

    public virtual void TwoPointsPatrol()
    {
        WayDist = Vector3.Distance(WaypointT.position, MonsterObjP);

        // The cycle goes 1 (walk to the waypoint), 3 (rest), 2 (walk back to the start), 4 (rest),
        // then 1 again. Arrival is within 2 units and each rest lasts 2 s.
        if (MonsterChill > 0) MonsterChill -= 1 * Time.deltaTime;
        else
        {
            if (PatrolState == 3) PatrolState = 2;
            if (PatrolState == 4) PatrolState = 1;
        }

        if (PatrolState == 1)
        {
            if (WayDist > 2)
            {
                if (Zombie == false) curSpeed = MonsterSpeed;
                else curSpeed = ZombieSpeed;
                MonsterObjT.LookAt(new Vector3(WaypointT.position.x, MonsterObjP.y, WaypointT.position.z));
            }
            else
            {
                curSpeed = 0;
                MonsterChill = 2;
                PatrolState = 3;
            }
        }

        if (PatrolState == 2)
        {
            if (DistToStartPlace > 2)
            {
                if (Zombie == false) curSpeed = MonsterSpeed;
                else curSpeed = ZombieSpeed;
                if (StepSide == false) MonsterObjT.LookAt(new Vector3(MonsterStartPlace.x, MonsterObjP.y, MonsterStartPlace.z));
            }
            else
            {
                curSpeed = 0;
                MonsterChill = 2;
                PatrolState = 4;
            }
        }
    }

    public virtual void LookAtPlayer()
    {
        // Within 5 units AtkRe is held at 5, so the monster stays busy for as long as the player
        // is that close.
        if (Dist < 4.0f)
        {
            MonsterObjT.LookAt(new Vector3(PlayerObjP.x, MonsterObjP.y, PlayerObjP.z));
            curSpeed = 0;
        }
        if (Dist < 5.0f) AtkRe = 5;
    }

    public virtual void MovingToPlayer()
    {
        MonsterObjT.LookAt(new Vector3(PlayerObjP.x, MonsterObjP.y, PlayerObjP.z));
        // Inside half the attack range, or while busy, curSpeed is left unchanged.
        if (Dist > AttackRange * 0.5f && NotBusy == true)
        {
            if (Zombie == false) curSpeed = MonsterSpeed;
            else curSpeed = ZombieSpeed;
        }
    }
}
