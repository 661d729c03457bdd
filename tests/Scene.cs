using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests' scenes: the example's scenes (as the host builds them) with extra objects when a test
/// needs them, and the steps a player takes through them.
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
        Connector.JoyInputX = Connector.JoyInputY = Connector.JoyInputRX = Connector.JoyInputRY = 0;
        ConversationController.ConversationState = ConversationController.ActionConvState = 0;
        UMStats.Paused = UMStats.CutSc = UMStats.CustomPause = false;
        TimeC.TimeSpeedup = 0;
        UMHar.ResetHars();
        Array.Clear(UMItems.Item);
        Array.Clear(UMItems.Key);
    }

    public static void Build(Action build) { Host.Build("Test", build); }

    public static void Men(Action extra = null)
    {
        Host.Build("men", () => { Scenes.Men(); if (extra != null) extra(); });
        Host.Step(10);
    }

    /// <summary>The level scene for the level id, stepped to its briefing.</summary>
    public static GameObject Level(int level, Action extra = null)
    {
        GameStat.mainQuest[0] = level;
        GameStat.MenState = level > 100 && level < 1000 ? 31 : 30;
        Host.Build("FF_main", () => { Scenes.Level(); if (extra != null) extra(); });
        Host.Step(2);
        return GameObject.Find("FF");
    }

    public static void Village(Action extra = null)
    {
        Host.Build(Scenes.Adventure, () => { Scenes.Village(); if (extra != null) extra(); });
        Host.Step(2);
    }

    /// <summary>Clicks the button with this text and steps until the click has shown.</summary>
    public static void Click(string text)
    {
        Assert.True(Host.ClickButton(text), "no button \"" + text + "\"");
        Host.Step(2);
    }

    public static GameObject Go(string name, Vector3 at, params Type[] components) { return Scenes.Go(name, at, components); }

    public static void NoErrors() { Assert.Empty(Host.Errors); }
}
