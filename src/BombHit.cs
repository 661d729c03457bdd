/*
 * Runs a projectile or hazard whose reactions are chosen by the public It... flags. The flags are
 * not exclusive, so every block whose flag is set runs. Update keeps a player reference and a
 * truncated distance to it, and uses them to apply proximity damage to PlayerHP.d.
 * OnCollisionEnter reacts to what was hit, by tag or name: it plays Effects explosions and
 * splashes, deactivates objects and updates static ammo, score and counter fields keyed on
 * GameStat.mainQuest[0]. The expl and splash latches keep each effect to one play, and OnDisable
 * clears them.
 */
using UnityEngine;

[System.Serializable]
public class BombHit : MonoBehaviour {
    public GameObject Player;
    
	public bool ItsABomb;
	public bool ItsAFallingBarrel;
	public bool ItsAGBall;
	public bool ItsAGBall_1;
    public bool ItsABlock;
    public bool ItsATarget;
    bool expl;
    /// <summary>
    /// Frame countdown for the player retry. It starts at 0, so the first retry happens on the
    /// second frame and then every twelfth frame.
    /// </summary>
    int ReInit;
    bool splash;
    public int distToP;
    Transform ThisTransform;
	
	// Use this for initialization
    public virtual void Start()
    {
        Player = GameObject.Find("FF");
        ThisTransform = transform;
	}
	
	// Update is called once per frame
    public virtual void Update()
    {
        if (ReInit < 0)
        {
            ReInit = 10;
            if (Player == null) Player = GameObject.Find("NetPlayer");
        }
        else ReInit--;

        // Distance is truncated to an int, so "< 3" means under 3 whole units; it stays 0 until a
        // player is found, so the barrel waits for one.
        if (Player != null) distToP = (int)Vector3.Distance(Player.transform.position, gameObject.transform.position);

        // Proximity trigger, for example: at 2.8 units the truncated distance is 2, so the barrel
        // explodes, deactivates and takes 20 from the player's PlayerHP.d.
        if (ItsAFallingBarrel == true)
        {
            if (distToP<3 && expl == false && Player != null)
            {
                expl = true;
                Effects.Explosion(ThisTransform);
                // Deactivating runs OnDisable, which clears expl and splash again, so a re-enabled
                // barrel can explode anew.
                gameObject.SetActive(false);
                    ((PlayerHP)Player.GetComponent(typeof(PlayerHP))).d -= 20;
                IGI.MessN = 131;
                IGI.textT = 200;
            }
        }
	
        // This kind has no latch; deactivating the object is what stops further Update calls and
        // so further damage.
        if (ItsAGBall_1 == true)
        {
            if (distToP < 2 && Player != null)
            {
                ((PlayerHP)Player.GetComponent(typeof(PlayerHP))).d -= 20;
                gameObject.SetActive(false);
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Every collision first sends Damage to the hit object, whatever the flags are; objects
        // without that method ignore it.
        collision.gameObject.SendMessage("Damage", SendMessageOptions.DontRequireReceiver);
		
		
        // A bomb does not deactivate itself here, so the latches are what keep each effect to one
        // play while it keeps bouncing.
        if (ItsABomb == true)
        {
            if ((expl == false) && (collision.gameObject.tag == "Target"))
            {
                expl = true;
                Effects.Explosion(ThisTransform);
            }


            if ((splash == false) && (collision.gameObject.tag == "Water"))
            {
                splash = true;
                Effects.Splash(ThisTransform);
            }
        }

        if (ItsAFallingBarrel == true)
        {
            if ((splash == false) && (collision.gameObject.tag == "Water"))
            {
                splash = true;
                Effects.Splash(ThisTransform);
            }

            // Target, Chest and LevelTarget are separate checks under one expl test. An object
            // matching more than one, such as a Chest tagged Target, runs each matching branch.
            // Chest costs 20 HP and LevelTarget costs 25.
            if (expl == false)
            {
                if (collision.gameObject.tag == "Target")
                {
                    expl = true;
                    Effects.Explosion(ThisTransform);
                    gameObject.SetActive(false);
                }

                if (collision.gameObject.name == "Chest")//если удар по сундуку - взрыв, потеря HP
                {
                    expl = true;
                    Effects.Explosion(ThisTransform);
                    gameObject.SetActive(false);
                    ((PlayerHP)Player.GetComponent(typeof(PlayerHP))).d -= 20;
                    IGI.MessN = 10003;
                    IGI.textT = 200;

                }

                if (collision.gameObject.tag == "LevelTarget")
                {
                    expl = true;
                    Effects.Explosion(ThisTransform);
                    gameObject.SetActive(false);
                    ((PlayerHP)Player.GetComponent(typeof(PlayerHP))).d -= 25;
                }
            }
        }

        if (ItsABlock == true)
        {
            if ((splash == false) && (collision.gameObject.tag == "Water"))
            {
                splash = true;
                Effects.Splash(ThisTransform);
            }
        }
	
		
        if (ItsAGBall == true)
        {
            // The hit Explisive object is deactivated, but the ball itself stays active.
            if ((expl == false) && (collision.gameObject.tag == "Explisive"))
            {
                expl = true;
                Effects.Explosion(ThisTransform);
                collision.collider.gameObject.SetActive(false);

                
                if (GameStat.mainQuest[0] != 30 && GameStat.mainQuest[0] != 40) IGI.cObjHit++;
                if (GameStat.mainQuest[0] == 102 || GameStat.mainQuest[0] == 103 || GameStat.mainQuest[0] == 104)
                {
                    ((CannonShooting)Player.GetComponent(typeof(CannonShooting))).AmmoByTypes[Val.EqippedCann] += 1;
                    Val.BalHit++;
                }
                // Quest 1001 alternates ObjectRespawn.Units: any value other than 10 becomes 10,
                // and 10 becomes 11. Together with the block below, one hit also raises cObjHit,
                // adds one shot of the equipped type, BalHit and 25 score.
                if (GameStat.mainQuest[0] == 1001)
                {
                    if (ObjectRespawn.Units != 10) ObjectRespawn.Units = 10;
                    else ObjectRespawn.Units = 11;
                }

                if (GameStat.mainQuest[0] == 1001)
                {
                    Respawn.resp_static = true;
                    ((CannonShooting)Player.GetComponent(typeof(CannonShooting))).AmmoByTypes[Val.EqippedCann] += 1;//it's a bug, but make a bonus
                    Val.BalHit++;
                    Val.CurLvlScore += 25;
                }

                if (GameStat.mainQuest[0] == 1000)
                {
                    ((CannonShooting)Player.GetComponent(typeof(CannonShooting))).AmmoByTypes[Val.EqippedCann] += 1;//it's a bug, but make a bonus
                    Val.BalHit++;
                    Val.CurLvlScore += 25;
                }

                // Barrel_a and Aerostat return one shot on quests 105, 107 and 108 without
                // counting BalHit. Cristall pays only on 105 and 107.
                if (collision.gameObject.name == "Barrel_a")
                {
                    if (GameStat.mainQuest[0] == 105) ((CannonShooting)Player.GetComponent(typeof(CannonShooting))).AmmoByTypes[Val.EqippedCann] += 1;
                    if (GameStat.mainQuest[0] == 107 || GameStat.mainQuest[0] == 108) ((CannonShooting)Player.GetComponent(typeof(CannonShooting))).AmmoByTypes[Val.EqippedCann] += 1;
                }
                if (collision.gameObject.name == "Aerostat")
                {
                    if (GameStat.mainQuest[0] == 105) ((CannonShooting)Player.GetComponent(typeof(CannonShooting))).AmmoByTypes[Val.EqippedCann] += 1;
                    if (GameStat.mainQuest[0] == 107 || GameStat.mainQuest[0] == 108) ((CannonShooting)Player.GetComponent(typeof(CannonShooting))).AmmoByTypes[Val.EqippedCann] += 1;
                }
                if (collision.gameObject.name == "Cristall")
                {
                    if (GameStat.mainQuest[0] == 105 || GameStat.mainQuest[0] == 107)
                    {
                        ((CannonShooting)Player.GetComponent(typeof(CannonShooting))).AmmoByTypes[Val.EqippedCann] += 1;
                        Val.BalHit++;
                    }
                }
                // CristallTar pays on any quest: BalHit rises by 1 and CurLvlScore by 100.
                if (collision.gameObject.name == "CristallTar")
                {
                    Val.BalHit++;
                    Val.CurLvlScore += 100;
                }
            }
			
        	        
			if ((splash == false) && (collision.gameObject.tag == "Water"))
            {
                splash = true;
                Effects.Splash(ThisTransform);
            }
        }
		
        if (ItsAGBall_1 == true)
        {
            // No latch here, so every water contact plays another splash.
            if (collision.gameObject.tag == "Water")
            {
                splash = true;
                Effects.Splash(ThisTransform);
            }

        }
    }

    public virtual void OnDisable()
    {
        expl = false;
        splash = false;
    }
}
