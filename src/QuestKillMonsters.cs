/*
 * Tracks a kill quest by polling the scene. It finds objects tagged Monster, sends MonsterCheck to
 * those named MonsterName or MonsterName plus "(Clone)", and reads back the total they leave in
 * Connector.MonsterKilled. When that total equals the target, the quest state is set through
 * UMQuests. With MonsterCountWithoutQuest, polling keeps running after completion and OnGUI shows
 * a bare count instead of count/target.
 */
using UnityEngine;

[System.Serializable]
public class QuestKillMonsters : MonoBehaviour {

	public bool MonsterCountWithoutQuest;
	
	public string MonsterName = "";	
	private GameObject[] Monsters;
	
	public Texture2D MonsterPortrait;
	private Rect MonsterPortraitR;
	private Rect MonsterCounterR;
	
	public int NowManyMonstersToKill;
	[System.NonSerialized]
	public static int KilledMonsters;
		
	public bool ActiveAtStart;
		
	public int QestID;	
	public int SetQestStateIfComplited;
	
	private float MonsterCheck;
	[System.NonSerialized]
	public static bool QestIsActive;
	[System.NonSerialized]
	public static bool QuestComplited;
	
	
	// Use this for initialization
	public void Start () {
	
		// With MonsterCountWithoutQuest the quest is marked complete from the start, so Update
		// skips the completion branch and only keeps polling.
		if (MonsterCountWithoutQuest == false)
			QuestComplited = false;
		else QuestComplited = true;
		
		if (ActiveAtStart == true)
			QestIsActive = true;
		else QestIsActive = false;
		
		MonsterPortraitR = new Rect(Screen.width * 0.8f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f);
		MonsterCounterR = new Rect(Screen.width * 0.9f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f);
	}
	
	// Update is called once per frame
	public void Update () {
	
		if (QuestComplited == false)
		{
			// The timer drains at 0.8 per scaled second from 2, so a poll runs about every 2.5 s.
			// It stops while time scale is 0. MonsterCheck starts at 0, so the first Update polls
			// at once.
			if (MonsterCheck > 0) MonsterCheck -= 0.8f * Time.deltaTime;
			else {CheckMonsters();
				MonsterCheck = 2;}
		
			// Equality test: with a target of 3, the first poll that reads exactly 3 completes the
			// quest.
			if (NowManyMonstersToKill == KilledMonsters)
			{
				QuestComplited = true;
				Debug.Log("Quest: Quest complited.");
				UMQuests.SetQuest(QestID, SetQestStateIfComplited);		
			}
		}
		else if (MonsterCountWithoutQuest == true)		
			if (MonsterCheck > 0) MonsterCheck -= 0.8f * Time.deltaTime;
			else {CheckMonsters();
				  MonsterCheck = 2;}
	}
	
	public void CheckMonsters () {
		Monsters = GameObject.FindGameObjectsWithTag("Monster");
		
		if (Monsters == null)
			{
			Debug.Log("Quest: There is no creachers tagged as Monster.");
			}
		else
		{
			// The counter is zeroed before the messages and read back after. The count is whatever
			// the receivers' MonsterCheck handlers add to it. SendMessage calls the handlers
			// synchronously, so reading right after the loop sees their updates.
			Connector.MonsterKilled = 0;
				for (int i = 0; i < Monsters.Length; i++)
					if (Monsters[i].name == MonsterName || Monsters[i].name == MonsterName + "(Clone)")
						Monsters[i].SendMessage("MonsterCheck");
		
		KilledMonsters = Connector.MonsterKilled;
		Connector.MonsterKilled = 0;
		}
	}
	
	public void OnGUI () {
		if (QestIsActive == true)
		{	GUI.DrawTexture(MonsterPortraitR, MonsterPortrait);
			if (!MonsterCountWithoutQuest)
			GUI.Label(MonsterCounterR, KilledMonsters + "/" + NowManyMonstersToKill, UMStats.IMG);
			else GUI.Label(MonsterCounterR, KilledMonsters + " ", UMStats.IMG);	
		}		 
	}
	
	/// <summary>
	/// Clearing the shared flag hides the portrait and counter once this component is disabled.
	/// </summary>
	public void OnDisable () {
		QestIsActive = false;
	}
	
	public static bool QuestCheck () {
		return QuestComplited;
	}
}
