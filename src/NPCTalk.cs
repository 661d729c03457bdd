/*
 * Makes an object talkable: Click starts the conversation state set in the inspector, and ShowSign
 * shows the talk sign at the object's position.
 */
using UnityEngine;

public class NPCTalk : MonoBehaviour {
public int ConversationStateIfTalk = 0;
public static int ConSt;
private Transform ThisTransform;
public bool UseTalkSign = true;

void Start () {
// CharacterInteractor finds talkers by the NPC tag, so the tag is forced here.
if (gameObject.tag != "NPC") gameObject.tag = "NPC";
ThisTransform = transform;
}

public void Click() {
ConSt = ConversationStateIfTalk;
ConversationController.ConversationState = ConSt;
Debug.Log("Call talk:"+ConversationController.ConversationState);
}

public void ShowSign() {
if (UseTalkSign == true) SignsController.ShowSign(ThisTransform.position);
}
}
