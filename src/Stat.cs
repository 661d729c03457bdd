/*
 * Fills the static MaxStars table for levels 1 to 20 and publishes DontFill as EmptyGUI in Awake,
 * restores a stopped time scale on Start, and sets Portrait each frame when the screen is taller
 * than wide.
 */
using System;
using UnityEngine;


[Serializable]
public class Stat : MonoBehaviour
{
    public static int AP1;
    public static int[] MaxStars = new int[21];
    public GUIStyle DontFill;
    public static GUIStyle EmptyGUI;

    public static int TS;

    public virtual void Awake()
    {
    MaxStars[1] = 350;
    MaxStars[2] = 350;
    MaxStars[3] = 400;
    MaxStars[4] = 400;
    MaxStars[5] = 1000;
    MaxStars[6] = 400;
    MaxStars[7] = 350;
    MaxStars[8] = 400;
    MaxStars[9] = 500;
    MaxStars[10] = 450;
    MaxStars[11] = 1000;
    MaxStars[12] = 1000;
    MaxStars[13] = 1000;
    MaxStars[14] = 1000;
    MaxStars[15] = 4000;
    MaxStars[16] = 1000;
    MaxStars[17] = 550;
    MaxStars[18] = 700;
    MaxStars[19] = 700;
    MaxStars[20] = 700;

        EmptyGUI = DontFill;
    }


    public virtual void Start()
    {
    // Only a fully paused scale of 0 is reset; other scales stay.
    if (Time.timeScale == 0)
    Time.timeScale = 1;
    }

    public static bool Portrait = false;
    public virtual void Update()
    {
    if (Screen.height > Screen.width)
    	Portrait = true;
    else
    	Portrait = false;

    }
    
}
