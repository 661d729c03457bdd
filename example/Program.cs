using System;
using UnityEngine;

/// <summary>
/// The start: does the engine host's part. It builds the scenes that the code asks for, plays
/// scripted input (keys, GUI clicks) through the demo build's cannon game and the adventure kit,
/// and prints what the GUI drew whenever it changes, with the figures that matter.
/// </summary>
public static class Program
{
    static string shown = "";

    public static void Main()
    {
        Host.Quiet = true;
        // A saved game on the device: 150 points from earlier play.
        PlayerPrefs.SetFloat("currentScore", 150);

        Console.WriteLine("=== Cannon game, demo build ===");
        Open("men");
        Frames(10);
        Click("Levels");
        Click("1");
        Click("Buy a bomb(100 pts)");
        Click("Play");
        Drawn bomb = Wait(() => Host.Find(Val.BombT));
        Host.HoldPointer(Center(bomb.Rect));
        Frames(1);
        Host.HoldPointer(null);
        Aim(GameObject.Find("Chest").transform.position);
        for (int shot = 0; shot < 20 && GameStat.MenState != 20; shot++)
        {
            Say("press space");
            Host.Press("space");
            Frames(100);
        }
        Click("Back");

        Console.WriteLine();
        Console.WriteLine("=== Adventure kit ===");
        Open(Scenes.Adventure);
        Frames(5);
        Walk(() => Host.Find(UMLang.TakeT) != null);
        Say("press E");
        Host.Press("e");
        Frames(5);
        Walk(() => Host.Find(UMLang.TalkT) != null);
        Click(UMLang.TalkT);
        Click("1. Why is it closed?");
        Click("1. I will.");
        Say("press Escape");
        Host.Press(KeyCode.Escape);
        Frames(3);
        Click(UMLang.SaveGame);
        int start = steps;
        Walk(() => steps - start > 60);
        Say("wait");
        Wait(() => UMHar.PlayerHP < 100 ? "" : null);
        foreach (string error in Host.Errors) Console.WriteLine("engine error: " + error);
    }

    static int steps;

    static void Open(string scene)
    {
        if (Scenes.Load(scene)) Console.WriteLine("-- scene " + scene + " --");
        else Console.WriteLine("-- scene " + scene + " is not built by this example --");
    }

    static void Say(string what) { Console.WriteLine("> " + what); }

    static Vector2 Center(Rect r) { return new Vector2(r.x + r.width / 2, r.y + r.height / 2); }

    /// <summary>Steps frames, builds any scene the code asks for and prints the screen when it changes.</summary>
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Host.Step();
            steps++;
            if (Host.SceneRequested != null)
            {
                string scene = Host.SceneRequested;
                Host.SceneRequested = null;
                Open(scene);
            }
            string screen = Figures() + Environment.NewLine + Host.ScreenText();
            if (screen != shown) Console.Write(screen);
            shown = screen;
        }
    }

    static string Figures()
    {
        GameObject cannon = GameObject.Find("FF");
        if (cannon != null)
            return "[state " + GameStat.MenState + " | points " + GameStat.points + " | ammo " + cannon.GetComponent<CannonShooting>().AmmoByTypes[Val.EqippedCann]
                + " | bombs " + IGI.allBombs + " | level score " + Val.CurLvlScore + " | HP " + cannon.GetComponent<PlayerHP>().d
                + (GameStat.MenState == 20 ? " | stars " + Array.FindAll(IGI.StarsPoints, s => s.activeSelf).Length : "") + "]";
        if (Host.SceneName == Scenes.Adventure)
            return "[HP " + UMHar.PlayerHP.ToString("0") + " | bullets " + UMItems.Item[39] + " | food " + UMItems.Item[20] + " | time scale " + Time.timeScale + "]";
        return "[state " + GameStat.MenState + " | points " + GameStat.points + "]";
    }

    /// <summary>Steps until the condition gives something, for at most 300 frames.</summary>
    static T Wait<T>(Func<T> found) where T : class
    {
        for (int i = 0; i < 300 && found() == null; i++) Frames(1);
        return found();
    }

    static void Click(string text)
    {
        if (Wait(() => Host.Find(text)) == null) throw new InvalidOperationException("no button \"" + text + "\" on the screen");
        Say("click \"" + text + "\"");
        Host.ClickButton(text);
        Frames(2);
    }

    /// <summary>Holds W until the condition holds.</summary>
    static void Walk(Func<bool> until)
    {
        Say("walk forward (W)");
        Host.Hold("w", true);
        for (int i = 0; i < 600 && !until(); i++) Frames(1);
        Host.Hold("w", false);
        Frames(5);
    }

    /// <summary>Turns the base with A/D and raises the barrel with W/S until the shot's path meets the target.</summary>
    static void Aim(Vector3 target)
    {
        GameObject cannon = GameObject.Find("FF");
        CannonRotate rotate = cannon.GetComponent<CannonRotate>();
        Transform muzzle = cannon.GetComponent<CannonShooting>().ShootEffect.transform;
        Vector3 pivot = rotate.Barrel.transform.position;
        float yaw = Mathf.Rad2Deg * (float)Math.Atan2(-(target.x - pivot.x), -(target.z - pivot.z));
        Turn(rotate.Base.transform, 1, yaw < 0 ? yaw + 360 : yaw, "a", "d");
        float speed = cannon.GetComponent<CannonShooting>().ShootPower[Val.EqippedCann];
        float reach = (float)Math.Sqrt((target.x - pivot.x) * (target.x - pivot.x) + (target.z - pivot.z) * (target.z - pivot.z));
        float best = 0, miss = float.MaxValue;
        for (float pitch = 0; pitch < 40; pitch += 0.1f)
        {
            float m = Math.Abs(Drop(pitch, speed, reach, Vector3.Distance(muzzle.position, pivot)) + pivot.y - target.y);
            if (m < miss) { miss = m; best = pitch; }
        }
        Turn(rotate.Barrel.transform, 2, best, "s", "w");
    }

    /// <summary>The height over the pivot at which a shot at this pitch passes the given reach.</summary>
    static float Drop(float pitch, float speed, float reach, float barrel)
    {
        float a = pitch * Mathf.Deg2Rad, dt = Host.FrameTime;
        float x = barrel * (float)Math.Cos(a), y = barrel * (float)Math.Sin(a);
        float vx = speed * (float)Math.Cos(a), vy = speed * (float)Math.Sin(a);
        while (x < reach && y > -50)
        {
            vy -= Physics.Gravity * dt;
            x += vx * dt;
            y += vy * dt;
        }
        return y;
    }

    static float Delta(float from, float to)
    {
        float d = (to - from) % 360;
        return d > 180 ? d - 360 : (d < -180 ? d + 360 : d);
    }

    /// <summary>Holds the key that moves the angle toward the goal until it is reached.</summary>
    static void Turn(Transform part, int axis, float goal, string lessKey, string moreKey)
    {
        Func<float> angle = () => axis == 1 ? part.localEulerAngles.y : part.localEulerAngles.z;
        Func<float> off = () => Math.Abs(Delta(angle(), goal));
        string key = Delta(angle(), goal) > 0 ? moreKey : lessKey;
        Say("hold " + key.ToUpper() + " to aim");
        Host.Hold(key, true);
        for (int i = 0; i < 2000 && off() > 0.3f; i++) Frames(1);
        Host.Hold(key, false);
        Frames(3);
    }
}
