/*
 * Keeps a persistent win and loss tally in PlayerPrefs: Awake loads it, PlayerWin and PlayerFail
 * increment and save it, and Winrate formats the win percentage.
 */
using UnityEngine;
using System;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Utility : MonoBehaviour
{
    public static int Win;
    public static int Fail;
    public static string WinT = string.Empty;
    public static int WinR;
    
    public virtual void Awake ()
    {
        // Keys that are missing read as 0.
        Utility.Win = UnityEngine.PlayerPrefs.GetInt("Win");
        Utility.Fail = UnityEngine.PlayerPrefs.GetInt("Fail");
    }

    public virtual void Start ()
    {
    }

    public virtual void Update ()
    {
    }

    public static void PlayerWin ()
    {
        Utility.Win += 1;
        UnityEngine.PlayerPrefs.SetInt("Win", Utility.Win);
    }

    public static void PlayerFail ()
    {
        Utility.Fail += 1;
        UnityEngine.PlayerPrefs.SetInt("Fail", Utility.Fail);
    }

    public static string Winrate ()
    {
        Utility.WinR = (Utility.Win + Utility.Fail);
        // The percentage uses integer division and rounds down: 2 wins and 1 fail give 200 / 3 =
        // 66%. With no games played it gives 0% instead of dividing by zero.
        Utility.WinR = (Utility.WinR == 0) ? 0 : ((Utility.Win * 100) / Utility.WinR);
        WinT = (Utility.WinR + "%");
        return WinT;
    }

    public virtual void Main ()
    {
    }
}
