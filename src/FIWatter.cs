/*
 * Handles anything that collides with this object. Each collider is deactivated, and SplashSound
 * plays if it has an AudioSource. Objects with recognised names first add to Val.CurLvlScore and
 * advance IGI quest counters chosen by GameStat.mainQuest[0]. Chest_1 and Chest_2 set static flags
 * shared by all instances, and Update sets IGI.cObjHit to 2 once both are true. Start clears the
 * flags and finds the "FF" object as Player.
 */
using System;
using UnityEngine;

[Serializable]
public class FIWatter : MonoBehaviour
{
	public GameObject Player;


	[NonSerialized]
	public static bool chest1Dropped;
	[NonSerialized]
	public static bool chest2Dropped;

	GameObject SplashSound;
	
	void Start()
	{
	Player=GameObject.Find("FF");
	
	FIWatter.chest1Dropped=false;
	FIWatter.chest2Dropped=false;
	SplashSound=GameObject.Find("SplashSound");
	}

	void Update()
	{
	//quest1
	//wait for 2 collisions
	
	if(FIWatter.chest1Dropped==true && FIWatter.chest2Dropped==true) IGI.cObjHit=2;
	}
	

	void OnCollisionEnter (Collision collision)
	{
	
	    // Pooled projectiles score nothing but still fall through to the deactivation below; the
	    // else chain lets each collision take at most one scoring branch.
	    if(collision.gameObject.name=="Proj(Clone)" 
		|| collision.gameObject.name=="Proj1(Clone)"  
		|| collision.gameObject.name=="Proj_uni(Clone)")
		{
		} else
	
		//Level_1 Quest_1, Target
	 	//blocks
		if(collision.gameObject.name=="SBlock" || collision.gameObject.name=="HBlock")
		{
		Val.CurLvlScore+=10;
		} else
		if(collision.gameObject.name=="TBlock" || collision.gameObject.name=="Eave"
				|| collision.gameObject.name=="HalfArk"
		|| collision.gameObject.name=="CrSegment" //level 5
		|| collision.gameObject.name=="TargF" //lvl 10
		)
		{
		Val.CurLvlScore+=15;

		} else
		//crate
		if(collision.gameObject.name=="Crate")
		{
		Val.CurLvlScore+=15;
		if(GameStat.mainQuest[0]==30)IGI.cObjHit++;
		} else
		
		//chests
		if(collision.gameObject.name=="Chest")
		{
		Val.CurLvlScore+=50;
		//Quest 2.0 and Lvl_2 Quest_Treasure
		if(GameStat.mainQuest[0]==10 || GameStat.mainQuest[0]==1 ||GameStat.mainQuest[0]==2
		   ||GameStat.mainQuest[0]==3)IGI.objHit=true;
		if(GameStat.mainQuest[0]==40) IGI.cObjHit++;
		} else
		//
		if(collision.gameObject.name=="Chest_1")
		{
		Val.CurLvlScore+=50;
		//Quest 2.0 and Lvl_6
		FIWatter.chest1Dropped=true;
		} else
		//
		if(collision.gameObject.name=="Chest_2")
		{
		Val.CurLvlScore+=50;
		//Quest 2.0 and Lvl_6
		FIWatter.chest2Dropped=true;
		} else
		//
		if(collision.gameObject.name=="Cpart")
		{
		Val.CurLvlScore+=20;
		} else
		//
		if(collision.gameObject.name=="Barrel" || collision.gameObject.name=="Barrel_a")
		{
		Val.CurLvlScore+=20;
		} else
		//
		//target
		if(collision.gameObject.name=="Target" || collision.gameObject.name=="Target(Clone)")
		{
		Val.CurLvlScore+=50;
		// secretL must rise 0, 1, 2 in quest order, so each message shows once per step.
		if(GameStat.mainQuest[0]==1 && Val.secretL==0) {Val.secretL++;IGI.MessN=10001; IGI.textT=200;}
		//Metro Defence Level_2 Quest_2.0
		if(GameStat.mainQuest[0]==2 && Val.secretL==1) {Val.secretL++;IGI.MessN=10001; IGI.textT=200;}
		//Metro Defence Level_3 Quest_3.0
		if(GameStat.mainQuest[0]==3 && Val.secretL==2) {Val.secretL++;IGI.MessN=11; IGI.textT=200;}
		//Metro Defence Quest_1.01
		if(GameStat.mainQuest[0]==101) {Respawn.resp=true;Player.GetComponent<CannonShooting>().AmmoByTypes[Val.EqippedCann]
			=Player.GetComponent<CannonShooting>().AmmoByTypes[Val.EqippedCann]+1; Val.BalHit++;}
		
		// In quests 5 and 50 a target scores 50 more, 100 in total.
		if(GameStat.mainQuest[0]==5 || GameStat.mainQuest[0]==50)
		{
		Val.CurLvlScore+=50;
		IGI.cObjHit++;
		}
		
		
		}
		
		
		
		if(collision.gameObject!=null)
		{					 
		
		if(SplashSound!=null && SplashSound.GetComponent<AudioSource>()!=null)SplashSound.GetComponent<AudioSource>().Play();
		// This deactivates the collider's object, so pooled projectiles become free to be reused.
		collision.collider.gameObject.SetActive(false);
		}
	}
}
