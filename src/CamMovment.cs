/*
 * Each frame eases the camera toward the Transform in CamPositions at index GameStat.MenState, so
 * changing that state glides the view to a new viewpoint; Start falls back to the main camera when
 * none is assigned.
 */
using System;
using UnityEngine;


[Serializable]
public class CamMovment : MonoBehaviour
{
    public GameObject Cam = null;
    Transform CamT;
    public Transform[] CamPositions = new Transform[30];
    public int[] MenStat = new int[10];
    
    public virtual void Start()
    {
        if (Cam == null)
            Cam = Camera.main.gameObject;
        CamT = Cam.transform;
    }
    
    public virtual void Update()
    {
    MoveCamTo(GameStat.MenState);
    }
    
    public virtual void MoveCamTo(int Mode)
    {
        if (CamPositions[GameStat.MenState] != null)
        {
            // Lerp by Time.deltaTime covers that fraction of the remaining gap each frame, so
            // motion slows near the target.
            CamT.position = Vector3.Lerp(CamT.position, CamPositions[Mode].position, Time.deltaTime);
            CamT.rotation = Quaternion.Lerp(CamT.rotation, CamPositions[Mode].rotation, Time.deltaTime);
        } 
    }
    
}
