/*
 * Counts pickups of one item for a collect quest. Each frame, when CharacterInteractor.BeaconV
 * matches ItemID, the signal is cleared and a shared static counter rises. Once that counter
 * equals the target, the quest state is set through UMQuests. While the quest is active, OnGUI
 * shows the item portrait and a collected/target counter.
 */
using UnityEngine;

[System.Serializable]
public class QuestFindItem : MonoBehaviour {
	
	public int ItemID;
	public Texture2D ItemPortrait;
	private Rect PortraitR;
	private Rect CounterR;
	
	public int NowManyItemsToCollect;
	[System.NonSerialized]
	public static int CollectedItems;
	
	public bool ActiveAtStart;
		
	public int QestID;	
	public int SetQestStateIfComplited;	
		
	private int ItemsAtBeginning;
	[System.NonSerialized]
	public static bool QestIsActive;
	[System.NonSerialized]
	public static bool QuestComplited;
	
	
	
	
	// Use this for initialization
	public void Start () {
		// Both values are static, so every instance shares them and any Start restarts the count.
		QuestComplited = false;
		CollectedItems = 0;
		
		if (ActiveAtStart == true)
			InitQ();
		else QestIsActive = false;
		
		PortraitR = new Rect(Screen.width * 0.8f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f);
		CounterR = new Rect(Screen.width * 0.9f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f);
	}
	
	// Update is called once per frame
	public void Update () {
	
		// Completion is checked before this frame's pickup is counted, so the quest completes on
		// the frame after the count reaches the target. The test is equality, so a target of 0
		// completes on the first frame.
		if (QuestComplited == false && NowManyItemsToCollect == CollectedItems)
		{
			QuestComplited = true;
			Debug.Log("Quest: Quest complited.");
			UMQuests.SetQuest(QestID, SetQestStateIfComplited);			
		}
		
		if (CharacterInteractor.BeaconV == ItemID)
		{	
			// Clearing BeaconV makes each signal count once. Counting runs whether or not
			// QestIsActive is set.
			CharacterInteractor.BeaconV = 0;		
			CollectedItems++;
		}
	}
	
	public void OnGUI () {
		if (QestIsActive == true)
		{	GUI.DrawTexture(PortraitR, ItemPortrait);
			GUI.Label(CounterR, CollectedItems + "/" + NowManyItemsToCollect, UMStats.IMG);
		}		 
	}
	
	public void InitQ () {
		QestIsActive = true;
		ItemsAtBeginning = UMItems.CheckItem(20);
	}
	
	public static bool QuestCheck () {
		return QuestComplited;
	}
}
