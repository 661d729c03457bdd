using System;
using UnityEngine;


/// <summary>
/// Only HideOnAllMobile does anything, on a mobile platform; other modes leave the object active.
/// </summary>
[Serializable]
public class HideOnPlatform : MonoBehaviour
{
    GameObject ThisObj;
    public Mde Mode;
    
    public virtual void Start()
    {
        ThisObj = gameObject;
    if (Mode == Mde.HideOnAllMobile && Application.isMobilePlatform)
    {
    ThisObj.SetActive(false);
    }
    }
    
}
