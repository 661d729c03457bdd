using UnityEngine;

/// <summary>
/// A door on an object tagged "OpenDoor": Click opens or closes it by turning it about its y axis.
/// With KeyID set it stays shut until the player holds that key.
/// </summary>
[System.Serializable]
public class OpenDoor : MonoBehaviour
{
	public int KeyID;
	public float OpenAngle = 90;
	[System.NonSerialized] public bool Opened;
	/// <summary>
	/// Frames before the next Click counts, so a ray held on the door does not swing it every frame.
	/// </summary>
	private int CoolDown;

	public virtual void Update()
	{
		if (CoolDown != 0) CoolDown--;
	}

	public virtual void Click()
	{
		if (CoolDown != 0) return;
		CoolDown = 100;
		if (KeyID != 0 && UMItems.CheckKey(KeyID) == 0)
		{
			UMMessageLine.ShowMsg(UMLang.LockedT);
			return;
		}
		Opened = !Opened;
		if (Opened == true) transform.Rotate(Vector3.up, OpenAngle);
		else transform.Rotate(Vector3.up, -OpenAngle);
	}
}
