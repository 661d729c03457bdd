/*
 * Drives the adventure kit through the stub host: each test begins with Scene.Fresh, builds a
 * scene with the Scene helpers, runs frames with Host.Step, feeds keys and clicks, and then checks
 * static game values, saved PlayerPrefs, the requested scene and the text or textures drawn.
 * Facing is the shared setup for the interaction tests. It adds one object with a box collider to
 * the village scene, straight ahead of the player along z, and runs two frames so the button it
 * offers is already on screen.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The adventure kit's player, items, interaction and menus.</summary>
public class AdventureTests
{
    /// <summary>The adventure scene with one more object, tagged, in front of the player at the given distance.</summary>
    static GameObject Facing(string name, string tag, float distance, params Type[] components)
    {
        // Same as the overload below with no setup callback.
        return Facing(name, tag, distance, null, components);
    }

    /// <summary>
    /// Worked example: the object sits at x -20, the same as the player, with its centre at z =
    /// distance + 0.5. The stub collider's default size is 1, so the near face is exactly at the
    /// given distance. Facing at 2 therefore puts the face at z 2 and the centre at 2.5.
    /// </summary>
    static GameObject Facing(string name, string tag, float distance, Action<GameObject> setup, params Type[] components)
    {
        GameObject thing = null;
        Scene.Village(() =>
        {
            Type[] all = new Type[components.Length + 1];
            // The Collider goes first and the caller's types follow it, so every faced object has
            // a box whatever components are listed.
            all[0] = typeof(Collider);
            components.CopyTo(all, 1);
            thing = Scene.Go(name, new Vector3(-20, 1, distance + 0.5f), all);
            thing.tag = tag;
            // setup runs inside the build callback, before the frames below, so the values it sets
            // are already in place when those frames run.
            if (setup != null) setup(thing);
        });
        // The player is placed after the build, at the object's x, so nothing stands between them
        // along z.
        GameObject.FindWithTag("Player").transform.position = new Vector3(-20, 0, 0);
        // Two frames run so the button or sign the object offers is drawn by the time the caller
        // looks for it, as the checks that follow Facing rely on.
        Host.Step(2);
        return thing;
    }

    // Language
    [Fact]
    public void RussianSystemLanguagePicksRussianTexts()
    {
        Scene.Fresh();
        // The system language is set before the build so that a UMLang with Auto set can pick it
        // up on the first frame.
        Host.SystemLanguage = SystemLanguage.Russian;
        Scene.Build(() =>
        {
            Scene.Go("Lang", Vector3.zero, typeof(UMLang)).GetComponent<UMLang>().Auto = true;
            Scene.Go("Val", Vector3.zero, typeof(Val));
            Scene.Go("Stat", Vector3.zero, typeof(Stat));
        });
        Host.Step();
        // Lang 1 stands for the Russian texts, and both UMLang and Val are expected to have
        // switched their strings.
        Assert.Equal(1, GameStat.Lang);
        Assert.Equal("Говорить", UMLang.TalkT);
        Assert.Equal("Снарядить", Val.eqip);

        // The second scene never sets a language and expects Lang 0 with English texts, so the
        // Russian choice must not carry over through Scene.Fresh.
        Scene.Fresh();
        Scene.Build(() => Scene.Go("Lang", Vector3.zero, typeof(UMLang)).GetComponent<UMLang>().Auto = true);
        Host.Step();
        Assert.Equal(0, GameStat.Lang);
        Assert.Equal("Talk", UMLang.TalkT);
    }

    [Fact]
    public void MenuAndLevelTextsFollowTheLanguage()
    {
        Scene.Fresh();
        // The language is set directly here, without UMLang, and both the menu and level 1 are
        // expected to show Russian texts.
        GameStat.Lang = 1;
        Scene.Men();
        Assert.NotNull(Host.Find("Выход"));
        Scene.Level(1);
        Assert.NotNull(Host.Find("Сбейте сундук в воду!"));
        Assert.NotNull(Host.Find("Играть"));
    }

    // Player stats
    [Fact]
    public void FoodAndWaterDrainRefillFromStockThenCostHealth()
    {
        Scene.Fresh();
        UMItems.Item[20] = 1;
        // FoodAndWaterID names item 20 as the food stock, and one unit of it is in stock.
        Scene.Build(() => Scene.Go("Stats", Vector3.zero, typeof(UMItems), typeof(UMHar)).GetComponent<UMHar>().FoodAndWaterID = new Vector2(20, 38));
        Host.Step(50);
        // Over 50 frames food falls by 0.1 and water by 0.2, so water drains twice as fast as
        // food.
        Assert.Equal(99.9f, UMHar.PlayerFood, 2);
        Assert.Equal(99.8f, UMHar.PlayerWater, 2);
        UMHar.PlayerFood = 0;
        Host.Step();
        // Empty food refills to 100 and uses up the single unit of item 20.
        Assert.Equal(100f, UMHar.PlayerFood);
        Assert.Equal(0, UMItems.Item[20]);
        UMHar.PlayerFood = 0;
        Host.Step(50);
        // With food empty again and no stock left, 50 frames cost 0.2 health.
        Assert.Equal(99.8f, UMHar.PlayerHP, 2);
    }

    [Fact]
    public void ExperienceLevelsUpHealingAndDamageChangeHealth()
    {
        Scene.Fresh();
        GameObject player = null;
        Scene.Build(() =>
        {
            Scene.Go("Stats", Vector3.zero, typeof(UMItems), typeof(UMHar));
            player = Scene.Go("Player", Vector3.zero, typeof(DamageRes));
        });
        // 100 experience is expected to give level 2 with 125 needed for the next level, one free
        // skill point, and full health and mana.
        UMHar.CurrentExp = 100;
        UMHar.PlayerHP = 40;
        UMHar.PlayerMP = 10;
        Host.Step();
        Assert.Equal(2, UMHar.PlayerLevel);
        Assert.Equal(125f, UMHar.ExpToNextLevel);
        Assert.Equal(1, UMHar.FreeSkillPoints);
        Assert.Equal(100f, UMHar.PlayerHP);
        Assert.Equal(100f, UMHar.PlayerMP);

        UMHar.Heal(25, true);
        // Healing at full health changes nothing and only shows a message.
        Assert.Equal("You have a maximum health.", UMMessageLine.Message);
        UMHar.PlayerHP = 90;
        UMItems.Item[20] = 2;
        // From 90 health, healing by 25 is capped at 100 and still uses one unit of item 20,
        // taking the stock from 2 to 1.
        UMHar.Heal(25, true);
        Assert.Equal(100f, UMHar.PlayerHP);
        Assert.Equal(1, UMItems.Item[20]);
        Assert.Equal("Health + 25", UMMessageLine.Message);

        player.SendMessage("TakeDamage", 20f);
        Assert.Equal(80f, UMHar.PlayerHP);
        player.GetComponent<DamageRes>().Car = true;
        // In car mode the damage goes to the car's health, so 105 leaves -5, which means the car
        // started at 100. The next frame is expected to bring the player's own health to 0.
        player.SendMessage("TakeDamage", 105f);
        Assert.Equal(-5f, UMHar.PlayerCarHP);
        Host.Step();
        Assert.Equal(0f, UMHar.PlayerHP);
    }

    [Fact]
    public void StatsAndLevelsSurviveASaveAndLoad()
    {
        Scene.Fresh();
        UMHar.PlayerHP = 55;
        UMHar.PlayerLevel = 3;
        UMHar.Skills[4] = 2;
        UMHar.TopScore = 90;
        UMHar.LevelsOpened = 4;
        UMHar.LevelPoints_2 = 300;
        UMHar.SaveHar();
        UMHar.SaveLevels();
        UMHar.ResetHars();
        // These are zeroed by hand so the values read back must come from the saved prefs and not
        // from what is left in memory.
        UMHar.Skills[4] = 0;
        UMHar.TopScore = 0;
        UMHar.LevelsOpened = 0;
        UMHar.LevelPoints_2 = 0;
        UMHar.LoadHar();
        UMHar.LoadLevels();
        Assert.Equal(55f, UMHar.PlayerHP);
        Assert.Equal(3, UMHar.PlayerLevel);
        Assert.Equal(2, UMHar.Skills[4]);
        Assert.Equal(90, UMHar.TopScore);
        Assert.Equal(4, UMHar.LevelsOpened);
        Assert.Equal(300, UMHar.LevelPoints_2);
    }

    [Fact]
    public void StatsBarsFollowTheValuesAndRegenerateInFoodAndWaterMode()
    {
        Scene.Fresh();
        Scene.Village();
        UMHar.PlayerHP = 50;
        Host.Step(50);
        // 0.2 health is regained over 50 frames. The bar width is Screen.width × health × 0.002,
        // so 50.2 health gives 0.1004 of the screen width, and 100 health gives half of it.
        Assert.Equal(50.2f, UMHar.PlayerHP, 2);
        Drawn hp = Host.Drawn.Find(d => d.Texture == "hp_line");
        Assert.Equal(Screen.width * 50.2f * 0.002f, hp.Rect.width, 1);
        Assert.NotNull(Host.Find("Score: 0"));

        // The scene is rebuilt with LargeIndicators set, which is expected to add the water bar.
        Scene.Village(() => GameObject.Find("StatsBars").GetComponent<StatsBars>().LargeIndicators = true);
        Assert.NotNull(Host.Drawn.Find(d => d.Texture == "water_line"));
    }

    // Inventory
    [Fact]
    public void InventoryGivesKeepsKeysAndSavesLoadsAndResets()
    {
        Scene.Fresh();
        Scene.Village();
        UMItems.GiveItem(2, 39);
        Assert.Equal(2, UMItems.Item[39]);
        Assert.Equal("Bullets + 2", UMMessageLine.Message);
        UMItems.GiveKey(3);
        Assert.Equal(1, UMItems.CheckKey(3));
        Assert.Equal(0, UMItems.CheckKey(4));
        UMItems.VisitedLocations[0] = 1;
        UMItems.SaveItems();
        // A weapon is put in the right hand so the reset can be seen clearing it along with the
        // items and keys.
        WItem.ItemInRightHand = 7;
        UMStats.ResetItems = true;
        Host.Step();
        // The ResetItems flag is expected to clear itself after one frame.
        Assert.False(UMStats.ResetItems);
        Assert.Equal(0, UMItems.Item[39]);
        Assert.Equal(0, UMItems.CheckKey(3));
        Assert.Equal(0, WItem.ItemInRightHand);
        UMItems.LoadItems();
        Assert.Equal(2, UMItems.Item[39]);
        Assert.Equal(1, UMItems.CheckKey(3));
        Assert.Equal(1, UMItems.VisitedLocations[0]);

        // With the inventory size set to 50, slot 50 must also survive a save, reset and load.
        Scene.Village(() => GameObject.Find("UMItems").GetComponent<UMItems>().InventorySize = 50);
        UMItems.GiveItem(3, 50);
        UMItems.SaveItems();
        UMStats.ResetItems = true;
        Host.Step();
        UMItems.LoadItems();
        Assert.Equal(3, UMItems.Item[50]);
    }

    [Fact]
    public void InventoryCodesHealOrRestoreManaOncePerPress()
    {
        Scene.Fresh();
        Scene.Village();
        UMItems.Item[20] = 2;
        UMItems.Item[21] = 1;
        UMItems.Item[22] = 1;
        UMHar.PlayerHP = 20;
        UMHar.PlayerMP = 10;
        // A single press is held through two frames, yet only one of the two units of item 20
        // goes. The ranges allow for a little regeneration. Item 20 heals 25 (20 to 45), item 21
        // heals 50 (45 to 95), and item 22 restores 50 mana (10 to 60).
        Connector.PressedItemInInventory = 20;
        Host.Step(2);
        Assert.Equal(1, UMItems.Item[20]);
        Assert.InRange(UMHar.PlayerHP, 45f, 45.1f);
        Connector.PressedItemInInventory = 21;
        Host.Step();
        Assert.InRange(UMHar.PlayerHP, 95f, 95.1f);
        Assert.Equal(0, UMItems.Item[21]);
        Connector.PressedItemInInventory = 22;
        Host.Step();
        Assert.Equal(60f, UMHar.PlayerMP);
        Assert.Equal(0, UMItems.Item[22]);
    }

    // Interaction
    [Fact]
    public void WalkingUpToThePickupOffersTakeAndETakesIt()
    {
        Scene.Fresh();
        Scene.Village();
        Assert.Null(Host.Find("Take"));
        // About 40 frames of walking forward bring the player up to the scene's pickup. A few
        // frames after letting go, Take is offered.
        Host.Hold("w", true);
        Host.Step(40);
        Host.Hold("w", false);
        Host.Step(6);
        Assert.NotNull(Host.Find("Take"));
        Host.Press("e");
        Host.Step();
        Assert.Equal(8, UMItems.Item[39]);
        // Uses the engine's == so the check also treats a destroyed villager as null. Taking the
        // pickup must leave the villager in place.
        Assert.False(GameObject.Find("Villager(Clone)") == null);
        Scene.NoErrors();
    }

    [Fact]
    public void TakeAndOpenActOnTheObjectThatOfferedThemAfterTheRayMovesOn()
    {
        Scene.Fresh();
        GameObject candle = Facing("Candle", "Item", 2);
        Scene.Click("Take");
        Assert.Equal(1, UMItems.Item[37]);
        Assert.Equal(37, CharacterInteractor.BeaconV);
        // The object's name decides what is given: Candle gives item 37 and Heal_item gives item
        // 20. Each is destroyed once taken.
        Assert.True(candle == null);

        Scene.Fresh();
        GameObject heal = Facing("Heal_item", "Item", 2);
        // The item is moved out of the ray and a frame runs before Take is clicked, so the click
        // must still act on the object that made the offer.
        heal.transform.position = new Vector3(-30, 1, 2);
        Host.Step();
        Scene.Click("Take");
        Assert.Equal(1, UMItems.Item[20]);
        Assert.Equal(20, CharacterInteractor.BeaconV);
        Assert.True(heal == null);

        Scene.Fresh();
        GameObject door = Facing("Door", "OpenDoor", 2, typeof(OpenDoor));
        // The player turns away from the door before E is pressed, and the door is still expected
        // to open to 90 degrees.
        GameObject.FindWithTag("Player").transform.rotation = Quaternion.Euler(0, 180, 0);
        Host.Step(2);
        Host.Press("e");
        Host.Step();
        Assert.Equal(90f, door.transform.localEulerAngles.y, 2);
        Scene.NoErrors();
    }

    [Fact]
    public void TalkingToAnNpcShowsTheSignAndStartsItsConversation()
    {
        Scene.Fresh();
        GameObject npc = Facing("Guard", "NPC", 2, typeof(NPCTalk));
        npc.GetComponent<NPCTalk>().ConversationStateIfTalk = 4;
        Drawn sign = Host.Drawn.Find(d => d.Texture == "talk_sign");
        Assert.NotNull(sign);
        Scene.Click("Talk");
        Assert.Equal(4, ConversationController.ConversationState);
    }

    [Fact]
    public void SavePointWarpCommentAndMessageBoxActOnTheirButtons()
    {
        Scene.Fresh();
        Facing("Save point", "SaveGame", 2);
        UMHar.PlayerHP = 77;
        Scene.Click("Save Game");
        Assert.InRange(PlayerPrefs.GetFloat("PlayerHP"), 77f, 77.1f);
        Assert.Equal("Game saved", UMMessageLine.Message);

        Scene.Fresh();
        Facing("Save point", "SaveGame", 2);
        // With AlternativeSave set, the Save Game button is expected to disappear after one frame.
        GameObject.Find("CharacterInteractor").GetComponent<CharacterInteractor>().AlternativeSave = true;
        Host.Step();
        Assert.Null(Host.Find("Save Game"));

        Scene.Fresh();
        Facing("Well", "Comment", 2, well => well.GetComponent<Comment>().CommentLang0 = "An old well.", typeof(Comment));
        Scene.Click("Look");
        Assert.NotNull(Host.Find("An old well."));

        Scene.Fresh();
        Facing("Notice", "MessBox", 2, notice => notice.GetComponent<MessBox>().CommentLang0 = "The mill is closed.", typeof(MessBox));
        Scene.Click("Look");
        Assert.NotNull(Host.Find("The mill is closed."));
        Scene.Click("Close");
        Assert.Null(Host.Find("The mill is closed."));
    }

    [Fact]
    public void NothingIsOfferedBeyondFourUnitsOrOnLayerTen()
    {
        Scene.Fresh();
        Facing("Far box", "TakeItem", 4.5f, typeof(TakeItem));
        // The box's near face is 4.5 away, past the four-unit reach.
        Assert.Null(Host.Find("Take"));

        Scene.Fresh();
        GameObject hidden = Facing("Hidden box", "TakeItem", 2, typeof(TakeItem));
        Assert.NotNull(Host.Find("Take"));
        hidden.layer = 10;
        // After the move to layer 10, the Take offer is expected to be gone within seven frames.
        Host.Step(7);
        Assert.Null(Host.Find("Take"));
    }

    // Messages
    [Fact]
    public void MessageLineShowsForAWhileAndTheYesNoBoxLoadsItsLevel()
    {
        Scene.Fresh();
        Scene.Village();
        UMMessageLine.ShowMsg("Hello");
        Host.Step(100);
        // The line is still shown after 100 frames and gone after 200.
        Assert.NotNull(Host.Find("Hello"));
        Host.Step(100);
        Assert.Null(Host.Find("Hello"));

        Scene.Fresh();
        MessBox box = Facing("Gate", "MessBox", 2, gate => gate.GetComponent<MessBox>().CommentLang0 = "Go to the menu?", typeof(MessBox)).GetComponent<MessBox>();
        box.TwoOptions = true;
        box.LevelToLoad = "men";
        Scene.Click("Look");
        // No loads nothing. Yes then requests the level named in LevelToLoad.
        Scene.Click("No");
        Assert.Null(Host.SceneRequested);
        Scene.Click("Look");
        Scene.Click("Yes");
        Assert.Equal("men", Host.SceneRequested);

        Host.SceneRequested = null;
        // An empty LevelToLoad makes Yes request no scene but still close the box.
        box.LevelToLoad = "";
        Scene.Click("Look");
        Scene.Click("Yes");
        Assert.Null(Host.SceneRequested);
        Assert.Null(Host.Find("Go to the menu?"));
    }

    [Fact]
    public void FloatingTextShowsOnlyWhileItsObjectIsInView()
    {
        Scene.Fresh();
        GameObject sign = null;
        Scene.Build(() =>
        {
            // The camera stands at the origin with the default rotation, so the sign at z 5 is in
            // front of it and at z -5 behind it.
            Scene.Go("Camera", Vector3.zero, typeof(Camera)).tag = "MainCamera";
            sign = Scene.Go("Sign", new Vector3(0, 0, 5), typeof(FloatingTxt));
            sign.GetComponent<FloatingTxt>().FloatingTextENG = "Mill";
        });
        Host.Step();
        Assert.NotNull(Host.Find("Mill"));
        sign.transform.position = new Vector3(0, 0, -5);
        Host.Step();
        Assert.Null(Host.Find("Mill"));
    }

    // Pause and death menu
    [Fact]
    public void EscapePausesAndTheMenuContinuesSavesAndExits()
    {
        Scene.Fresh();
        Scene.Village();
        Host.Press(KeyCode.Escape);
        // Escape stops time, and Continue and Save Game both set the time scale back to 1. The 50
        // frames between the presses let the pause be reopened each time.
        Host.Step(2);
        Assert.Equal(0, Time.timeScale);
        foreach (string text in new[] { "Pause", "Continue", "Save Game", "Exit" }) Assert.NotNull(Host.Find(text));
        Scene.Click("Continue");
        Assert.Equal(1, Time.timeScale);
        Host.Step(50);
        Host.Press(KeyCode.Escape);
        Host.Step(2);
        UMHar.PlayerMP = 33;
        Scene.Click("Save Game");
        Assert.Equal(33f, PlayerPrefs.GetFloat("PlayerMP"));
        Assert.Equal(1, Time.timeScale);
        Host.Step(50);
        Host.Press(KeyCode.Escape);
        Host.Step(2);
        Scene.Click("Exit");
        Assert.Equal("men", Host.SceneRequested);
    }

    [Fact]
    public void DeathScreenOffersExitAndKeepsTheBestScore()
    {
        Scene.Fresh();
        // The best score of 50 is loaded from prefs first. A score of 30 must leave it as it is,
        // while 70 must replace it both in prefs and in UMHar.TopScore.
        PlayerPrefs.SetFloat("TopScore", 50);
        UMHar.LoadHar();
        UMHar.ResetHars();
        Scene.Village();
        UMHar.CurrScore = 30;
        UMHar.PlayerHP = 0;
        Host.Step(3);
        Assert.NotNull(Host.Find("Death"));
        Assert.NotNull(Host.Find("Exit"));
        Assert.Null(Host.Find("Continue"));
        Assert.Equal(50f, PlayerPrefs.GetFloat("TopScore"));
        UMHar.CurrScore = 70;
        Host.Step();
        Assert.Equal(70f, PlayerPrefs.GetFloat("TopScore"));
        Assert.Equal(70, UMHar.TopScore);
    }

    // Fade
    [Fact]
    public void FadeHoldsTheStartThenFadesInAndAFadeOutEndsTheLevel()
    {
        Scene.Fresh();
        Scene.Build(() =>
        {
            Scene.Go("Stats", Vector3.zero, typeof(UMStats), typeof(UMLang));
            FadeIn fade = Scene.Go("Fade", Vector3.zero, typeof(FadeIn)).GetComponent<FadeIn>();
            fade.LevelToLoadAfterFadeout = "Cemetery";
            fade.background = Scenes.Tex("black");
        });
        // Worked times: after 100 frames the screen is still fully black and the game paused, by
        // 120 frames the pause ends, at 170 the fade is partway, and by 570 it is clear.
        Host.Step(100);
        Assert.True(UMStats.Paused);
        Assert.Equal(1f, FadeIn.alpha);
        Host.Step(20);
        Assert.False(UMStats.Paused);
        Host.Step(50);
        Assert.InRange(FadeIn.alpha, 0.1f, 0.99f);
        Host.Step(400);
        Assert.Equal(0f, FadeIn.alpha);
        Assert.Null(Host.Find("Continue"));
        // Fading out over 300 frames reaches full black, marks a cut scene and offers Continue,
        // which requests LevelToLoadAfterFadeout.
        FadeIn.FadeInOut(1);
        Host.Step(300);
        Assert.Equal(1f, FadeIn.alpha);
        Assert.True(UMStats.CutSc);
        Scene.Click("Continue");
        Assert.Equal("Cemetery", Host.SceneRequested);
    }

    // Skills panel
    [Fact]
    public void SkillsButtonOpensThePanelAndEscapeClosesIt()
    {
        Scene.Fresh();
        Scene.Build(() =>
        {
            Scene.Go("Stats", Vector3.zero, typeof(UMStats), typeof(UMLang));
            Scene.Go("Skills", Vector3.zero, typeof(Skills)).GetComponent<Skills>().CharacterPortrait = Scenes.Tex("hero");
        });
        Host.Step(12);
        // The portrait button's rect is kept from a frame where it was drawn, because it is hidden
        // while the conversation state is 2.
        Drawn button = Host.Drawn.Find(d => d.Texture == "hero");
        ConversationController.ConversationState = 2;
        Host.Step();
        Assert.Null(Host.Drawn.Find(d => d.Texture == "hero"));
        ConversationController.ConversationState = 0;
        Host.Click(button.Rect);
        Host.Step(2);
        Assert.True(Skills.Shown);
        Assert.NotNull(Host.Find("Stats"));
        // Time is stopped by hand to show that Escape closing the panel sets the time scale back
        // to 1.
        Time.timeScale = 0;
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.False(Skills.Shown);
        Assert.Equal(1, Time.timeScale);
    }

    // Doors and warps
    [Fact]
    public void DoorOpensAndClosesAndALockedOneWaitsForItsKey()
    {
        Scene.Fresh();
        GameObject door = Facing("Door", "OpenDoor", 2, typeof(OpenDoor));
        Assert.NotNull(Host.Find("Open/Close"));
        Scene.Click("Open/Close");
        Assert.Equal(90f, door.transform.localEulerAngles.y, 2);
        // 100 frames pass between clicks before each new Open/Close is expected to take effect.
        Host.Step(100);
        Scene.Click("Open/Close");
        Assert.Equal(0f, door.transform.localEulerAngles.y, 2);

        // KeyID 2 locks the door: a click leaves it shut and shows "Its locked" until key 2 is
        // given.
        door.GetComponent<OpenDoor>().KeyID = 2;
        Host.Step(100);
        Scene.Click("Open/Close");
        Assert.Equal(0f, door.transform.localEulerAngles.y, 2);
        Assert.NotNull(Host.Find("Its locked"));
        UMItems.GiveKey(2);
        Host.Step(100);
        Scene.Click("Open/Close");
        Assert.Equal(90f, door.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void MonsterWalkingIntoADoorOpensIt()
    {
        Scene.Fresh();
        GameObject door = null;
        Scene.Build(() =>
        {
            door = Scene.Go("Door", new Vector3(0, 1, 2), typeof(Collider), typeof(OpenDoor));
            door.tag = "OpenDoor";
            // The zombie starts at the origin, 2 units behind the door's centre along z. One frame
            // is expected to open the door.
            Scene.Go("Zombie", Vector3.zero, typeof(Animator), typeof(Monster));
        });
        Host.Step();
        Assert.True(door.GetComponent<OpenDoor>().Opened);
    }

    [Fact]
    public void WarpZoneLoadsItsSceneWhereThePlayerStartsAtTheMatchingExit()
    {
        Scene.Fresh();
        WarpZone warp = Facing("Mill door", "WarpZone", 2, typeof(WarpZone)).GetComponent<WarpZone>();
        warp.DoorID = 2;
        warp.SceneToLoad = Scenes.Adventure;
        Scene.Click("Open/Close");
        // The warp stores its DoorID in UMStats.UsedWarpDoor, and the rebuilt scene places the
        // player at the exit whose DoorID matches.
        Assert.Equal(2, UMStats.UsedWarpDoor);
        Assert.Equal(Scenes.Adventure, Host.SceneRequested);
        Scene.Village(() => Scene.Go("Mill exit", new Vector3(30, 0, 30), typeof(WarpExitController)).GetComponent<WarpExitController>().DoorID = 2);
        Assert.Equal(new Vector3(30, 0, 30), GameObject.FindWithTag("Player").transform.position);
    }
}
