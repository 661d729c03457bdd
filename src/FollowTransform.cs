/*
 * Each frame copies targetTransform's position, and with faceForward its facing, onto this object
 * through the transform cached in Start.
 */
using UnityEngine;
[System.Serializable]
public class FollowTransform : MonoBehaviour
{
public Transform targetTransform;
public bool  faceForward;

private Transform thisTransform;

public virtual void Start () 
{
	thisTransform = transform;
}

public virtual void Update () 
{
	thisTransform.position = targetTransform.position;
	if(faceForward)
		thisTransform.forward = targetTransform.forward;
}

}
