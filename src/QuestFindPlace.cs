/*
 * Completes a reach-this-place quest. Each frame until it is done, it measures the distance from
 * this object to the object tagged Player. Under 5 units, it sets the quest through UMQuests and
 * raises the static flag that QuestCheck reports.
 */
using UnityEngine;

[System.Serializable]
public class QuestFindPlace : MonoBehaviour {
	
	public int IDOfQuest;
	public int SetQuestValue;	
	
	[System.NonSerialized]
	public static bool QuestComplited;
	
	private GameObject ThisOb;
	private Transform ThisObT;
	
	private GameObject PlayerOb;	
	private Transform PlayerTr;
	
	private float RangeTO;
	
	// Use this for initialization
	public void Awake () {
		QuestComplited = false;
	}
	
	public void Start () {
		ThisOb = this.gameObject;
		ThisObT = ThisOb.transform;
		
		PlayerOb = GameObject.FindWithTag("Player");
		PlayerTr = PlayerOb.transform;	
	}
	
	// Update is called once per frame
	public void Update () {
	
		if (QuestComplited == false) {		
			RangeTO = Vector3.Distance(ThisObT.position, PlayerTr.position);
			// At exactly 5 units the player is still treated as out of range.
			if (RangeTO >= 5) return;
		

		UMQuests.SetQuest(IDOfQuest, SetQuestValue);
		QuestComplited = true;
		Debug.Log("Quest: Quest complited.");
		
		}
	}
	
	public static bool QuestCheck () {
		return QuestComplited;
	}
}
