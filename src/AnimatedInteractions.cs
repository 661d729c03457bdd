/*
 * Puts the player into a scripted animation while the shared conversation state equals
 * ActiveIfConversationState. Each frame it switches to an optional interaction camera, turns off
 * the player's CharacterController, posts the animation name and value through Connector, and
 * places the player on the first child's transform. DisableInteraction ends it: it restores the
 * camera and controller and posts the same animation with value 0.
 */
using UnityEngine;

public class AnimatedInteractions : MonoBehaviour {

/// <summary>
/// Shared by every instance, so the first instance that finds the tagged player fills it for all of
/// them.
/// </summary>
public static GameObject Player;
public static CharacterController CahrCont;
public Camera InteractionCamera;
private Transform InteractionPlace;
public int ActiveIfConversationState = 0;
public string AnimationName = string.Empty;
public int AnimationValue = 0;
private bool Initialized = false;
private bool IActive = false;
public bool ActiveUntil = false;
public int ActiveUntilState = 0;

void Start () {
  if (InteractionCamera != null) InteractionCamera.enabled = false;
  Initialized = false;
  IActive = false;
}

void Update () {
// Setup takes at least two frames: one frame finds the player and a later frame runs Init. If the
// player has no CharacterController, Init runs again every frame.
if (Initialized == false) {
 if (Player == null) Player = GameObject.FindWithTag("Player");
 else Init();
}
// These writes repeat every frame while active, pinning the player to the child 0 marker; they
// wait for Init.
if (Initialized == true && ConversationController.ConversationState == ActiveIfConversationState) {

 ConversationController.ActionConvState = ActiveIfConversationState;
 if (InteractionCamera != null) {
    InteractionCamera.enabled = true;
    CamControl.DisabledAll = true;
    }
 CahrCont.enabled = false;
 IActive = true;
 UMStats.CutSc = true;
 Connector.AnimIntFlag = 1;
 Connector.AnimName = AnimationName;
 Connector.AnimationValue = AnimationValue;
 Player.transform.position = InteractionPlace.position;
 Player.transform.rotation = InteractionPlace.rotation;
}
// With ActiveUntil off, the interaction ends as soon as the state leaves
// ActiveIfConversationState. With it on, it ends only when the state equals ActiveUntilState, so
// any other state leaves IActive set while the per-frame writes above stop.
if (ActiveUntil == false) {
 if (ConversationController.ConversationState != ActiveIfConversationState && IActive == true) DisableInteraction();
}
else {
 if (ConversationController.ConversationState == ActiveUntilState && IActive == true) DisableInteraction();
} 
}


public void Init () {
CahrCont = Player.GetComponent<CharacterController>();
InteractionPlace = transform.GetChild(0).transform;

if (CahrCont != null) Initialized = true;
}


public void DisableInteraction() {
UMStats.CutSc = false;
IActive = false;
if (InteractionCamera != null) {
  InteractionCamera.enabled = false;
  CamControl.DisabledAll = false;
}
CahrCont.enabled = true;
Connector.AnimIntFlag = 1;
Connector.AnimName = AnimationName;
Connector.AnimationValue = 0;
}
}
