/*
 * Orbits ThisTransform around the vertical axis through ObjectToRotateAround's position at
 * RotateAroundSpeed degrees per second. Start caches the centre and falls back to this object's
 * transform, and Init can redirect the orbit to another transform.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class RotateAround : MonoBehaviour
{
    public GameObject ObjectToRotateAround;
    Transform OTRAT;
    public Transform ThisTransform;
    public float RotateAroundSpeed;
    
    public virtual void Start ()
    {
        // ObjectToRotateAround must be set before Start or this line throws. The centre's
        // transform is cached once, but its position is read fresh every frame.
        OTRAT = ObjectToRotateAround.transform;
        if ((ThisTransform == null))
        {
            ThisTransform = transform;
        }
    }

    public virtual void Update ()
    {
        ThisTransform.RotateAround(OTRAT.position, Vector3.up, RotateAroundSpeed * Time.deltaTime);
    }

    public virtual void Init ( Transform ThisT  )
    {
        ThisTransform = ThisT;
    }

    public virtual void Main ()
    {
    }
}
