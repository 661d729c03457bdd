/*
 * Draws up to three star textures in a row while GameStat.MenState equals AppearIfMenState;
 * SetStars sets how many and GetStars reads it back.
 */
using System;
using UnityEngine;


[Serializable]
public class ThreeStars : MonoBehaviour
{
    public Texture2D Star;
    public int AppearIfMenState = 0;
    
    public float VerticalInsert = 0;
    public float HorizontalInsert = 0;
    float StarSize = 0.09f;
    
    Rect Star1Rect = new Rect();
    Rect Star2Rect = new Rect();
    Rect Star3Rect = new Rect();
    int ShowStars = 0;
 
    
    public virtual void Start()
    {
    Star1Rect = new Rect(Screen.width * HorizontalInsert, Screen.height * VerticalInsert, Screen.height * StarSize, Screen.height * StarSize);
    // Steps by StarSize times 0.7 as a fraction of width while size follows height:
    // HorizontalInsert 0.1 places stars at 0.1, 0.163 and 0.226 of the width. Start changes the
    // field itself.
    HorizontalInsert += StarSize * 0.7f;
    
    Star2Rect = new Rect(Screen.width * HorizontalInsert, Screen.height * VerticalInsert, Screen.height * StarSize, Screen.height * StarSize);
    HorizontalInsert += StarSize * 0.7f;
    
    Star3Rect = new Rect(Screen.width * HorizontalInsert, Screen.height * VerticalInsert, Screen.height * StarSize, Screen.height * StarSize);
    
    }
    
    
public virtual void Update()
{
}

    public virtual void OnGUI()
    {
    // Depth -10 draws these above GUI with a higher depth, such as UniButton at 2.
    GUI.depth = -10;

    
    if (AppearIfMenState == GameStat.MenState)
    {
        

	if (ShowStars > 0)
    GUI.DrawTexture(Star1Rect, Star);
    
    if (ShowStars > 1)
    GUI.DrawTexture(Star2Rect, Star);
    
    if (ShowStars > 2)
    GUI.DrawTexture(Star3Rect, Star);


    }
    }


    public virtual void SetStars(int Val)
    {
    	ShowStars = Val;
    }

    public virtual int GetStars()
    {
    	return ShowStars;
    }
}
