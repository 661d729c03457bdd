using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Small scenes for the tests, built the way the host builds a loaded scene: objects and inspector
/// values first, then Awake for all.
/// </summary>
static class Scene
{
    /// <summary>A fresh engine and the shared game state at its start values.</summary>
    public static void Fresh()
    {
        Host.Reset();
        Host.Quiet = true;
        GameStat.MenState = 0;
        GameStat.Lang = 0;
        GameStat.mainQuest[0] = 0;
        GameStat.points = 0;
        GameStat.levelsOpened = 0;
        GameStat.TargPlatform = 0;
    }

    public static GameObject Object(string name, Vector3 at, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.position = at;
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    public static Texture2D Tex(string name)
    {
        return new Texture2D(name);
    }
}
