/*
 * Shows a menu element only while the global GameStat.MenState matches one of ShowAtStates, hiding
 * it otherwise by scaling it to zero; Click switches MenState to SetVal and can hand the object
 * over to physics.
 */
using UnityEngine;

public class ElementInterface : MonoBehaviour {
	/// <summary>
	/// Unfilled entries are 0, so the element is also shown in state 0.
	/// </summary>
	public int[] ShowAtStates = new int[10];
	public bool ActivateGravity = false;
	public int SetVal;
	public bool PinObject = false;
	public Vector2 PinPoint;
	private Transform ThisObject;
	private Vector3 StartScale;
	private int Count = 0;
	private bool Show = false;
	public virtual void Start () {
		ThisObject = gameObject.transform;
		StartScale = ThisObject.localScale;
	}
	
	public virtual void Update () {
		Count = ShowAtStates.Length-1;
		Show = false;
		while(Count > -1){
			if(ShowAtStates[Count] == GameStat.MenState)Show = true;
			Count--;
		}
		if(Show == true)	ThisObject.localScale = StartScale; else ThisObject.localScale = new Vector3(0,0,0);
	}
	public virtual void Click() {
		GameStat.MenState = SetVal;
		if(ActivateGravity == true){
			((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).useGravity = true;
			((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
		}
	}
	public virtual void Main () {}
}
