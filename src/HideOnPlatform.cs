using System;
using UnityEngine;


/// <summary>
/// Only HideOnAllMobile does anything; other modes leave the object active.
/// </summary>
[Serializable]
public class HideOnPlatform : MonoBehaviour
{
    GameObject ThisObj;
    public Mde Mode;
    
    public virtual void Start()
    {
        ThisObj = gameObject;
    if (Mode == Mde.HideOnAllMobile)
    {
    ThisObj.SetActive(false);
    }
    }
    
}
