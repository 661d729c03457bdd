/*
 * Drives the adventure kit's characters through a scripted host and checks the results. Each test
 * resets the world with Scene.Fresh, then builds either the village or a small hand-made scene. It
 * advances frames with Host.Step and presses on-screen buttons with Scene.Click. It then reads
 * static state such as ConversationController.ConversationState, UMQuests.QuestState,
 * UMHar.PlayerHP and NPCHandler.NPC_Stats, so tests also reset the quest or NPC slots they read.
 * Loops that wait for movement or damage are bounded by a frame count, so a stalled character
 * fails the next assertion instead of hanging the run.
 */
using UnityEngine;
using Xunit;

/// <summary>The adventure kit's dialogue, quests, monsters and kept characters.</summary>
public class CharacterTests
{
    /// <summary>
    /// Creates the tagged "Player" with a CharacterController and DamageRes. Its collider box is
    /// 0.8 by 1.8 by 0.8 and centred 0.9 up, so the bottom of the box rests at the given position.
    /// </summary>
    static GameObject Player(Vector3 at)
    {
        GameObject player = Scene.Go("Player", at, typeof(CharacterController), typeof(DamageRes));
        player.tag = "Player";
        player.GetComponent<Collider>().size = new Vector3(0.8f, 1.8f, 0.8f);
        player.GetComponent<Collider>().center = new Vector3(0, 0.9f, 0);
        return player;
    }

    /// <summary>
    /// Uses the same body box as Player but tags the object "Monster" and adds an Animator.
    /// Behavior is set here, inside the build callback, before any frame runs.
    /// </summary>
    static Monster Creature(string name, Vector3 at, Beh behaviour)
    {
        GameObject go = Scene.Go(name, at, typeof(CharacterController), typeof(Animator), typeof(Monster));
        go.tag = "Monster";
        go.GetComponent<Collider>().size = new Vector3(0.8f, 1.8f, 0.8f);
        go.GetComponent<Collider>().center = new Vector3(0, 0.9f, 0);
        Monster m = go.GetComponent<Monster>();
        m.Behavior = behaviour;
        return m;
    }

    /// <summary>
    /// Creates a waypoint tagged "AdvansedWaypoint". The escape flag sets EscapePoint; the hit test
    /// sets it on the far waypoint that the deer is expected to run toward.
    /// </summary>
    static GameObject Waypoint(string name, Vector3 at, bool escape = false)
    {
        GameObject wp = Scene.Go(name, at, typeof(AdvansedWaypoint));
        wp.tag = "AdvansedWaypoint";
        wp.GetComponent<AdvansedWaypoint>().EscapePoint = escape;
        return wp;
    }

    // Dialogue
    [Fact]
    public void TalkingRunsTheRepliesAndPausesPlayUntilTheConversationEnds()
    {
        Scene.Fresh();
        Scene.Village();
        // Holding w for 100 frames walks the player into range so a Talk button is offered; the 5
        // extra frames after release let the position settle.
        Host.Hold("w", true);
        Host.Step(100);
        Host.Hold("w", false);
        Host.Step(5);
        Scene.Click("Talk");
        // Opening the talk sets state 1, shows the reply, its numbered options and the "villager"
        // portrait. It also pauses play through both CustomPause and a timeScale of 0.
        Assert.Equal(1, ConversationController.ConversationState);
        Assert.NotNull(Host.Find("Hello, traveller. The mill road is closed."));
        Assert.NotNull(Host.Find("2. Goodbye."));
        Assert.Equal("villager", ConversationController.Portrait.name);
        Assert.True(UMStats.CustomPause);
        Assert.Equal(0, Time.timeScale);
        // Option 1 moves the conversation to state 2, whose reply no longer offers "2. Goodbye.".
        Scene.Click("1. Why is it closed?");
        Assert.Equal(2, ConversationController.ConversationState);
        Assert.Null(Host.Find("2. Goodbye."));
        Scene.Click("1. I will.");
        // Ending the talk returns the state to 0 and must undo both halves of the pause.
        Assert.Equal(0, ConversationController.ConversationState);
        Assert.False(UMStats.CustomPause);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AnActionReplyKeepsTimeRunningAndOffersLeave()
    {
        Scene.Fresh();
        // Adds a reply that starts at state 5, with both button names set to "nan". With
        // UseAutoOptions at 1 and NoPause set, the test expects time to keep running and a "3.
        // Leave" option to appear.
        Scene.Village(() =>
        {
            ReplyAndAnswers reply = Scene.Go("Reply 5", Vector3.zero, typeof(ReplyAndAnswers)).GetComponent<ReplyAndAnswers>();
            reply.StartThisReply = 5;
            reply.ReplyTextLang0 = "Follow me.";
            reply.ButtonName_1 = new[] { "nan", "nan" };
            reply.ButtonName_2 = new[] { "nan", "nan" };
            reply.UseAutoOptions = 1;
            reply.NoPause = true;
        });
        // The conversation is started by writing the state directly; three frames are enough for
        // the reply text to show.
        ConversationController.ConversationState = 5;
        Host.Step(3);
        Assert.NotNull(Host.Find("Follow me."));
        Assert.Equal(1, Time.timeScale);
        Assert.False(UMStats.CustomPause);
        Scene.Click("3. Leave");
        Assert.Equal(0, ConversationController.ConversationState);
    }

    [Fact]
    public void AnimatedInteractionLocksThePlayerWhileItsStateLasts()
    {
        Scene.Fresh();
        GameObject player = null;
        AnimatedInteractions bench = null;
        Scene.Build(() =>
        {
            player = Player(Vector3.zero);
            bench = Scene.Go("Bench", Vector3.zero, typeof(AnimatedInteractions)).GetComponent<AnimatedInteractions>();
            // The child "Seat" at (5, 0, 5) is where the player is expected to be moved when the
            // interaction starts.
            Scenes.Child(bench.gameObject, "Seat", new Vector3(5, 0, 5));
            // Active from conversation state 3 until state 6, playing "Sit" with value 2.
            bench.ActiveIfConversationState = 3;
            bench.AnimationName = "Sit";
            bench.AnimationValue = 2;
            bench.ActiveUntil = true;
            bench.ActiveUntilState = 6;
        });
        ConversationController.ConversationState = 3;
        Host.Step();
        // The first frame must raise no errors; the lock is checked only after a second frame.
        Scene.NoErrors();
        Host.Step();
        Assert.False(player.GetComponent<CharacterController>().enabled);
        // While the interaction holds, the player is snapped to the seat, loses its controller and
        // is put in CutSc, and the animation name and value reach Connector.
        Assert.Equal(new Vector3(5, 0, 5), player.transform.position);
        Assert.True(UMStats.CutSc);
        Assert.Equal("Sit", Connector.AnimName);
        Assert.Equal(2, Connector.AnimationValue);
        // State 4 lies between 3 and 6, so the lock must still hold; reaching 6 releases it and
        // resets AnimationValue to 0.
        ConversationController.ConversationState = 4;
        Host.Step();
        Assert.True(UMStats.CutSc);
        ConversationController.ConversationState = 6;
        Host.Step();
        Assert.False(UMStats.CutSc);
        Assert.True(player.GetComponent<CharacterController>().enabled);
        Assert.Equal(0, Connector.AnimationValue);
    }

    // Quests
    [Fact]
    public void FindItemQuestCompletesOnceAfterThreePickups()
    {
        Scene.Fresh();
        // Quest slot 3 is static and would otherwise carry over from earlier tests.
        UMQuests.QuestState[3] = 0;
        Scene.Village(() =>
        {
            // Three candles tagged "Item" stand at x -20, one unit apart along z from 2 to 4.
            for (int i = 0; i < 3; i++) Scene.Go("Candle", new Vector3(-20, 1, 2 + i), typeof(Collider)).tag = "Item";
            QuestFindItem quest = Scene.Go("Candles quest", Vector3.zero, typeof(QuestFindItem)).GetComponent<QuestFindItem>();
            quest.ItemID = 37;
            quest.NowManyItemsToCollect = 3;
            quest.ActiveAtStart = true;
            quest.QestID = 3;
            quest.SetQestStateIfComplited = 9;
            quest.ItemPortrait = Scenes.Tex("candle");
        });
        // Moving the player beside the candles lets each loop pass wait two frames, then press
        // Take once.
        GameObject.FindWithTag("Player").transform.position = new Vector3(-20, 0, 0);
        for (int i = 0; i < 3; i++)
        {
            Host.Step(2);
            Scene.Click("Take");
        }
        Host.Step();
        // After three pickups, item 37 holds 3, quest 3 jumps to state 9 and the "3/3" counter is
        // shown.
        Assert.Equal(3, UMItems.Item[37]);
        Assert.Equal(9, UMQuests.QuestState[3]);
        Assert.NotNull(Host.Find("3/3"));
        // After clearing the state, signalling item 37 again through BeaconV must not set state 9
        // a second time, so completion is applied once.
        UMQuests.QuestState[3] = 0;
        CharacterInteractor.BeaconV = 37;
        Host.Step();
        Assert.Equal(0, UMQuests.QuestState[3]);
    }

    [Fact]
    public void FindPlaceQuestCompletesWithinFiveUnits()
    {
        Scene.Fresh();
        UMQuests.QuestState[4] = 0;
        GameObject player = null;
        Scene.Build(() =>
        {
            player = Player(Vector3.zero);
            // The mill sits at z 10, so a player at the origin is 10 units away and five frames
            // must leave quest 4 untouched.
            QuestFindPlace place = Scene.Go("Mill", new Vector3(0, 0, 10), typeof(QuestFindPlace)).GetComponent<QuestFindPlace>();
            place.IDOfQuest = 4;
            place.SetQuestValue = 1;
        });
        Host.Step(5);
        Assert.Equal(0, UMQuests.QuestState[4]);
        // At z 5.5 the distance is 4.5, inside the five-unit radius, so one frame sets the quest
        // to 1.
        player.transform.position = new Vector3(0, 0, 5.5f);
        Host.Step();
        Assert.Equal(1, UMQuests.QuestState[4]);
        Assert.True(QuestFindPlace.QuestCheck());
    }

    [Fact]
    public void KillQuestCountsDeadMonstersByNameClonesToo()
    {
        Scene.Fresh();
        UMQuests.QuestState[5] = 0;
        QuestKillMonsters quest = null;
        Monster first = null;
        GameObject prefab = null;
        Scene.Build(() =>
        {
            first = Creature("Zombie", new Vector3(0, 0, 20), Beh.NoReaction);
            // The wolf is already dead but has a different name, so it must not count toward
            // "Zombie".
            Creature("Wolf", new Vector3(0, 0, 30), Beh.NoReaction).MonsterHP = 0;
            prefab = Scenes.Prefab("Zombie", typeof(Collider), typeof(Animator), typeof(Monster));
            prefab.tag = "Monster";
            quest = Scene.Go("Quest", Vector3.zero, typeof(QuestKillMonsters)).GetComponent<QuestKillMonsters>();
            quest.MonsterName = "Zombie";
            quest.NowManyMonstersToKill = 2;
            quest.ActiveAtStart = true;
            quest.QestID = 5;
            quest.SetQestStateIfComplited = 1;
        });
        // Instantiate names the copy "Zombie(Clone)", so the second kill counts only if the name
        // match accepts that suffix.
        GameObject second = (GameObject)Object.Instantiate(prefab, new Vector3(5, 0, 20), Quaternion.identity);
        // 200 damage kills the zombie, and 130 frames give the death time to be processed before
        // the tally is read.
        first.SendMessage("TakeDamage", 200f);
        Host.Step(130);
        // Only the named zombie counts, giving 1 of 2.
        Assert.Equal(1, QuestKillMonsters.KilledMonsters);
        Assert.NotNull(Host.Find("1/2"));
        // The clone's death brings the tally to 2 and sets quest 5 to state 1.
        second.SendMessage("TakeDamage", 200f);
        Host.Step(130);
        Assert.Equal(1, UMQuests.QuestState[5]);

        Scene.Fresh();
        Scene.Build(() =>
        {
            // A zombie that is dead from the start still shows as a count of "1 ".
            Creature("Zombie", new Vector3(0, 0, 20), Beh.NoReaction).MonsterHP = 0;
            QuestKillMonsters counter = Scene.Go("Counter", Vector3.zero, typeof(QuestKillMonsters)).GetComponent<QuestKillMonsters>();
            counter.MonsterName = "Zombie";
            // In counting mode without a completion target, the quest state must stay 0.
            counter.MonsterCountWithoutQuest = true;
            counter.ActiveAtStart = true;
            counter.QestID = 5;
        });
        UMQuests.QuestState[5] = 0;
        Host.Step(3);
        Assert.NotNull(Host.Find("1 "));
        Assert.Equal(0, UMQuests.QuestState[5]);
    }

    // Monsters
    [Fact]
    public void AggressiveMonsterAlarmsChasesAndHitsThePlayer()
    {
        Scene.Fresh();
        Scene.Village();
        GameObject zombie = GameObject.Find("Zombie");
        Vector3 start = zombie.transform.position;
        // With the player far away, the zombie stays at its start for 100 frames.
        Host.Step(100);
        Assert.Equal(start, zombie.transform.position);
        GameObject.FindWithTag("Player").transform.position = new Vector3(4, 0, 4);
        // Placing the player at (4, 0, 4) alarms the zombie; it has up to 300 frames to close
        // within 4.4 units.
        for (int i = 0; i < 300 && Vector3.Distance(zombie.transform.position, new Vector3(4, 0, 4)) > 4.4f; i++) Host.Step();
        Assert.True(Vector3.Distance(zombie.transform.position, new Vector3(4, 0, 4)) < 4.4f);
        // Arriving deals no damage yet; the next loop runs until health falls to 90 or below.
        Assert.Equal(100f, UMHar.PlayerHP, 0);
        for (int i = 0; i < 200 && UMHar.PlayerHP > 90; i++) Host.Step();
        // A single hit takes 20, so health goes from 100 to 80.
        Assert.Equal(80f, UMHar.PlayerHP, 0);
        Vector3 at = zombie.transform.position;
        // Putting the player 5 units behind the zombie forces it to chase again; the next hit
        // brings health from 80 to 60.
        GameObject.FindWithTag("Player").transform.position = new Vector3(at.x, 0, at.z - 5);
        for (int i = 0; i < 300 && UMHar.PlayerHP > 70; i++) Host.Step();
        Assert.Equal(60f, UMHar.PlayerHP, 0);
    }

    [Fact]
    public void FieldOfViewSeesOnlyWhatIsInFront()
    {
        Scene.Fresh();
        Monster watcher = null;
        GameObject player = null;
        Scene.Build(() =>
        {
            // The player starts 8 units behind the watcher, and the test expects it to stay unseen
            // for 200 frames.
            player = Player(new Vector3(0, 0, -8));
            watcher = Creature("Watcher", Vector3.zero, Beh.Agressive);
            watcher.UsingFieldOfView = true;
        });
        Host.Step(200);
        Assert.Equal(Vector3.zero, watcher.transform.position);
        // At z +8 the player is in front, and the watcher must start moving toward it.
        player.transform.position = new Vector3(0, 0, 8);
        for (int i = 0; i < 300 && watcher.transform.position.z < 1; i++) Host.Step();
        Assert.True(watcher.transform.position.z >= 1);
    }

    [Fact]
    public void TwoPointZombieWalksOutWaitsAndComesBackAtItsOwnSpeed()
    {
        Scene.Fresh();
        Monster zombie = null;
        Scene.Build(() =>
        {
            // The player is 50 units away, so this patrol runs without any reaction.
            Player(new Vector3(0, 0, -50));
            zombie = Creature("Walker", Vector3.zero, Beh.NoReaction);
            zombie.Zombie = true;
            zombie.Patrolling = Patrol.TwoPointPatrol;
            Waypoint("Well", new Vector3(0, 0, 6));
        });
        // The wait starts on the first frame of movement. Fifty frames later the zombie should be
        // near z 1.5, compared to one decimal place.
        for (int i = 0; i < 200 && zombie.transform.position.z == 0; i++) Host.Step();
        Host.Step(50);
        Assert.Equal(1.5f, zombie.transform.position.z, 1);
        for (int i = 0; i < 300 && zombie.transform.position.z < 4; i++) Host.Step();
        float there = zombie.transform.position.z;
        // Once near the waypoint at z 6, the zombie must hold still for 90 frames.
        Host.Step(90);
        Assert.Equal(there, zombie.transform.position.z);
        for (int i = 0; i < 100 && zombie.transform.position.z == there; i++) Host.Step();
        float back = zombie.transform.position.z;
        Host.Step(50);
        // On the way back it must cover the same 1.5 units in 50 frames, so its speed matches the
        // outward leg.
        Assert.Equal(back - 1.5f, zombie.transform.position.z, 1);
    }

    [Fact]
    public void WaypointPatrolGoesWhereEachWaypointSendsIt()
    {
        Scene.Fresh();
        Monster guard = null;
        Scene.Build(() =>
        {
            Player(new Vector3(0, 0, -50));
            guard = Creature("Guard", Vector3.zero, Beh.NoReaction);
            guard.Patrolling = Patrol.AdvancedPatrol;
            // B is created before A; the patrol starts at A through WaypointO, and A hands the
            // guard on to B through NextWaypoint.
            GameObject second = Waypoint("B", new Vector3(8, 0, 4));
            GameObject first = Waypoint("A", new Vector3(0, 0, 4));
            first.GetComponent<AdvansedWaypoint>().NextWaypoint = second;
            guard.WaypointO = first;
        });
        for (int i = 0; i < 300 && guard.transform.position.z < 3; i++) Host.Step();
        // The loop stops at z 3, and the 3 to 3.2 range bounds how far one frame can carry the
        // guard.
        Assert.InRange(guard.transform.position.z, 3f, 3.2f);
        for (int i = 0; i < 400 && guard.transform.position.x < 7; i++) Host.Step();
        // Heading to B, the guard reaches x 7 while staying close to z 4, along the line from A to
        // B.
        Assert.InRange(guard.transform.position.x, 7f, 7.2f);
        Assert.InRange(guard.transform.position.z, 3.8f, 4.2f);
    }

    [Fact]
    public void HitsTurnANeutralMonsterHostileAndSendAnEscaperAway()
    {
        Scene.Fresh();
        Monster villager = null, deer = null;
        Scene.Build(() =>
        {
            Player(new Vector3(0, 0, -20));
            villager = Creature("Villager", Vector3.zero, Beh.Neutral);
            deer = Creature("Deer", new Vector3(30, 0, 0), Beh.Escaping);
            // Both creatures get two damage clips, so a sound can play on a hit.
            villager.DamageSound = deer.DamageSound = new[] { new AudioClip(), new AudioClip() };
            deer.Patrolling = Patrol.AdvancedPatrol;
            Waypoint("Meadow", new Vector3(30, 0, 3));
            Waypoint("Forest", new Vector3(60, 0, 0), true);
        });
        Host.Step(3);
        // A single hit of 10 turns the neutral villager hostile and leaves 90 of its health.
        villager.SendMessage("TakeDamage", 10f);
        Assert.Equal(Beh.Agressive, villager.Behavior);
        Assert.Equal(90f, villager.MonsterHP);
        // Further hits must keep a damage sound playing on the villager, while the deer, which is
        // not hit, stays silent.
        for (int i = 0; i < 5; i++) villager.SendMessage("TakeDamage", 1f);
        Assert.True(villager.GetComponent<AudioSource>().isPlaying);
        Assert.False(deer.GetComponent<AudioSource>().isPlaying);
        // After one hit, the deer has 250 frames to leave x 30 and head toward the escape waypoint
        // at x 60.
        deer.SendMessage("TakeDamage", 10f);
        Host.Step(250);
        Assert.True(deer.transform.position.x > 35);
    }

    [Fact]
    public void DeathComesOnceWithExperienceButNeverToTheImmortal()
    {
        Scene.Fresh();
        Monster wolf = null, ghost = null;
        Scene.Build(() =>
        {
            wolf = Creature("Wolf", Vector3.zero, Beh.NoReaction);
            wolf.ExpForKill = 30;
            ghost = Creature("Ghost", new Vector3(10, 0, 0), Beh.NoReaction);
            ghost.Immortal = true;
        });
        // The kill counter is read first because its value carries over between tests.
        int killed = BasicResMod.MaxMonsters;
        wolf.SendMessage("TakeDamage", 150f);
        ghost.SendMessage("TakeDamage", 150f);
        Host.Step(5);
        // Only the wolf dies, adding one kill and its 30 experience and disabling its collider.
        // The immortal ghost still reports 1 from MonsterHPCheck.
        Assert.Equal(killed + 1, BasicResMod.MaxMonsters);
        Assert.Equal(30, UMHar.CurrentExp);
        Assert.False(wolf.GetComponent<Collider>().enabled);
        Assert.Equal(1f, ghost.MonsterHPCheck());
        // After clearing MonsterKilled, a MonsterCheck on both creatures adds exactly 1.
        Connector.MonsterKilled = 0;
        wolf.SendMessage("MonsterCheck");
        ghost.SendMessage("MonsterCheck");
        Assert.Equal(1, Connector.MonsterKilled);
    }

    // Characters kept
    [Fact]
    public void CharactersAreSpawnedOnceSavedAndRestoredInTheirScene()
    {
        Scene.Fresh();
        // Slot 0 is cleared so the village spawns its character again.
        NPCHandler.NPC_Stats[0] = 0;
        Scene.Village();
        Host.Step(5);
        GameObject[] npcs = GameObject.FindGameObjectsWithTag("NPC");
        Assert.Single(npcs);
        // The village places its single NPC at (0, 1, 9).
        Assert.Equal(new Vector3(0, 1, 9), npcs[0].transform.position);
        npcs[0].transform.position = new Vector3(3, 1, 9);
        npcs[0].GetComponent<Monster>().SetStat(1);
        // Saving writes the moved x of 3, the scene name and the stat value to PlayerPrefs under
        // keys indexed by 0.
        NPCHandler.SaveCharecters();
        Assert.Equal(3f, PlayerPrefs.GetFloat("NPC0X"));
        Assert.Equal(Scenes.Adventure, PlayerPrefs.GetString("NPCOnLvl0"));
        Assert.Equal(1, PlayerPrefs.GetInt("NPC0Stats"));

        // The village is rebuilt with slot 0 cleared, and LoadCharacters puts back the saved
        // position and stat.
        NPCHandler.NPC_Stats[0] = 0;
        Scene.Village();
        NPCHandler.LoadCharacters();
        GameObject npc = GameObject.FindWithTag("NPC");
        Assert.Equal(new Vector3(3, 1, 9), npc.transform.position);
        Assert.Equal(1, npc.GetComponent<Monster>().GetStat(1));
    }

    [Fact]
    public void FollowersComeAlongHalfAUnitFromThePlayer()
    {
        Scene.Fresh();
        NPCHandler.NPC_Stats[0] = 0;
        Scene.Village();
        GameObject.FindWithTag("NPC").GetComponent<Monster>().FollowPlayer(true);
        // Moving on while following sets NPC_Stats[0] to 1.
        Connector.NextLevel();
        Assert.Equal(1, NPCHandler.NPC_Stats[0]);
        Scene.Village(() =>
        {
            NPCHandler npcs = GameObject.Find("NPCHandler").GetComponent<NPCHandler>();
            // A second prefab and a second start point are added for the rebuilt village, yet only
            // one object tagged NPC must appear.
            npcs.NPCPrefabs = new[] { npcs.NPCPrefabs[0], Scenes.Prefab("Fence") };
            npcs.NPCStartPonts = new[] { npcs.NPCStartPonts[0], Scene.Go("FenceStart", new Vector3(3, 0, 9)) };
        });
        GameObject follower = GameObject.FindWithTag("NPC");
        Assert.Single(GameObject.FindGameObjectsWithTag("NPC"));
        // With the player at the origin, the follower appears at x 0.5 instead of at its start
        // point, and it keeps stat 1.
        Assert.Equal(0.5f, follower.transform.position.x, 2);
        Assert.Equal(1, follower.GetComponent<Monster>().GetStat(1));
        follower.GetComponent<Monster>().FollowPlayer(false);
        // Once following is turned off, CheckFollovers must return slot 0 to 0.
        NPCHandler.CheckFollovers();
        Assert.Equal(0, NPCHandler.NPC_Stats[0]);
    }

    // Scene glue
    [Fact]
    public void ConnectorSpawnsOnePlayerAndFindsTheSceneParts()
    {
        Scene.Fresh();
        NPCHandler.NPC_Stats[0] = 0;
        // Building with an object named "FPS_Shooting" sets FPSCon; rebuilding without one clears
        // it.
        Scene.Build(() => { Scene.Go("FPS_Shooting", Vector3.zero); Scene.Go("Connector", Vector3.zero, typeof(Connector)); });
        Assert.True(Connector.FPSCon);
        Scene.Village(() => Scene.Go("InventoryUP", Vector3.zero));
        Assert.False(Connector.FPSCon);
        // The village gets exactly one Player, placed at the origin. Connector reports that it
        // found the message line and the inventory, and holds a CahrCont reference.
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.Equal(Vector3.zero, GameObject.FindWithTag("Player").transform.position);
        Assert.True(Connector.MessLineCon);
        Assert.True(Connector.InventUpCon);
        Assert.NotNull(Connector.CahrCont);

        Scene.Fresh();
        // When the village is built with the first argument "men", no Player is spawned even after
        // two frames.
        Host.Build("men", Scenes.Village);
        Host.Step(2);
        Assert.Null(GameObject.FindWithTag("Player"));
    }
}
