/*
 * Serializable enums that give inspector fields a fixed set of options. The only one these files
 * read is Motion, which picks the movement SimpleMoving applies each frame.
 */
using UnityEngine;

[System.Serializable]
public enum ItemT
{
	Sword,
    Pistol,
	Magic,
}

[System.Serializable]
public enum Md
{
	/// <summary>
	/// Md and Mde set explicit values, so each member keeps its stored integer even if members are
	/// reordered or new ones are inserted.
	/// </summary>
	Button = 0,
	Picture = 1,
	Score = 2,
	Link = 3,
	LoadScene = 4,
}

[System.Serializable]
public enum Mde
{
	HideOnWeb = 0,
	HideOnAllMobile = 1,
}

[System.Serializable]
public enum Beh
{
NoReaction,
Agressive,
Neutral,
Escaping,
}

[System.Serializable]
public enum ConstraintAxis
{
X,
Y,
Z
}

[System.Serializable]
public enum ShowR
{
One,
Two,
Four,
}

[System.Serializable]
public enum Mode
{
HP,
CarHP_Gasoline,
HP_MP_Exp,
HP_Food_Water,
}

[System.Serializable]
public enum Mod
{
ClickAndTag,
ClickAndMove,
}

[System.Serializable]
public enum Motion
{
FlyAround,
Popup,
Rotation,
LookAtPlayer,
}

[System.Serializable]
public enum Patrol
{
NoPatrol,
TwoPointPatrol,
AdvancedPatrol,
GuardingPlace,
}

[System.Serializable]
public enum UpgradeSys
{
	Normal,
	Simple,
	ManyLevels,
	VisualEffectOnly,
}

[System.Serializable]
public enum ControlState
{
/// <summary>
/// The members read as the steps of a touch-input state machine, but no shown code switches on
/// them.
/// </summary>
WaitingForFirstTouch,
WaitingForSecondTouch,
MovingCharacter,
WaitingForMovement,
ZoomingCamera,
RotatingCamera,
WaitingForNoFingers
}

[System.Serializable]
public enum ModeC {
MenState,
Always,
}
