/*
 * Hides each of three star objects whose threshold in PoitsForStars (x, y, z) exceeds the saved
 * best score of level ShowOnQuest; score 450 against 350, 400, 500 hides only the third.
 */
using System;
using UnityEngine;


[Serializable]
public class Stars : MonoBehaviour
{
    public int ShowOnQuest = 0;
    public Vector3 PoitsForStars = new Vector3();
    
    public GameObject[] c = new GameObject[3];
    
    public virtual void Start()
    {
    if (CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.x)
    {
    c[0].SetActive(false);
    }
    
    if (CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.y)
    {
    c[1].SetActive(false);
    }
    
    if (CoinsHandler.LevelScore[ShowOnQuest] < PoitsForStars.z)
    {
    c[2].SetActive(false);
    }
    }
    
    
}
