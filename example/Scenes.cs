/*
 * Builds in code each scene that the example host can load. Load picks a builder by name and hands
 * it to Host.Build. Each builder creates objects through Go, Child and Prefab and then fills in
 * their components' inspector fields. Program calls Load at start-up and again whenever a frame
 * leaves a name in Host.SceneRequested, so a scene that game code asks for is built between
 * frames. Program finds some of these objects again by name (such as "FF" and "Chest"), so those
 * names must not change.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes that the code loads by name, built as a scene file would hold them: the objects that
/// the components look up or need, with their inspector values. Art is a blank named placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program compares Host.SceneName with this name to decide which figures to print.
    /// </summary>
    public const string Adventure = "Village";

    /// <summary>Clears the old scene and builds the named one; false for a scene this host lacks.</summary>
    public static bool Load(string name)
    {
        // An unknown name returns false before Host.Build is called, and Program then prints that
        // the scene is not built.
        Action build = null;
        if (name == "men") build = Men;
        if (name == "FF_main") build = Level;
        if (name == Adventure) build = Village;
        if (build == null) return false;
        Host.Build(name, build);
        return true;
    }

    public static GameObject Go(string name, Vector3 at, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.position = at;
        // Components are added in the order given, and callers fetch them back with GetComponent
        // right after, so any type they fetch must be listed here.
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static GameObject Child(GameObject parent, string name, Vector3 local, params Type[] components)
    {
        // The rotation is reset to identity after the components are added, so the child's axes
        // line up with its parent's. Level relies on this when it places Muzzle 1.5 along Barrel's
        // local x.
        GameObject go = Host.Child(parent, name);
        foreach (Type t in components) go.AddComponent(t);
        go.transform.localPosition = local;
        go.transform.localRotation = Quaternion.identity;
        return go;
    }

    public static GameObject Prefab(string name, params Type[] components)
    {
        GameObject go = Host.Prefab(name);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static Texture2D Tex(string name) { return new Texture2D(name); }

    static GameObject Text3D(string name)
    {
        // TextRefresh next to the TextMesh lets code that sends "Refresh" with a string set this
        // object's text.
        return Go(name, Vector3.zero, typeof(TextMesh), typeof(TextRefresh));
    }

    static UniButton MenuButton(string text, int at, int toState, float y)
    {
        UniButton b = Go("Button " + text, Vector3.zero, typeof(UniButton)).GetComponent<UniButton>();
        b.ButtonName = text;
        b.AppearIfMenuStatus = at;
        b.MenuStatusIfPressed = toState;
        b.ButtonWidth = 0.3f;
        b.ButtonHigh = 0.1f;
        b.InsertButtonWidth = 0.05f;
        // Men spaces its four buttons from 0.2 to 0.65 in steps of 0.15, which is 0.05 more than
        // the 0.1 button height.
        b.InsertButtonHigh = y;
        return b;
    }

    /// <summary>The cannon game's main menu (demo build for Google).</summary>
    public static void Men()
    {
        Go("Val", Vector3.zero, typeof(Val));
        Go("Stat", Vector3.zero, typeof(Stat));
        // These objects carry only a name.
        foreach (string part in new string[] { "RamR", "PlatM", "Cristall", "BaseR", "Cannon_place" }) Go(part, Vector3.zero);
        Main_Interface menu = Go("Main_Interface", Vector3.zero, typeof(Main_Interface)).GetComponent<Main_Interface>();
        menu.ItsADemo = true;
        menu.Instacl = new bool[] { true, true, true, true, true };
        menu.Platform = Targ.Google;
        menu.Magaz = Go("Magaz", new Vector3(0, 0, 3));
        menu.EnfC = Prefab("CEnf_magaz");
        menu.UnicornO = Prefab("Unicorn_magaz");
        menu.UnicornLarge = Prefab("Unicorn_l_magaz");
        menu.CulO = Prefab("Culevrine_magaz");
        menu.Cannon_ng = Prefab("Naval_cannon");
        menu.Cannon_ng_1 = Prefab("Half_unicorn_cannon");
        menu.Cannon_ng_2 = Prefab("Culverin");
        menu.Cannon_ng_3 = Prefab("Unicorn_cannon");
        // Of the nine Interface3D slots, only index 3 is a text object ("Points") that can take
        // Refresh; the others are empty objects.
        for (int i = 0; i < 9; i++) menu.Interface3D[i] = i == 3 ? Text3D("Points") : Go("Interface3D_" + i, Vector3.zero);
        // The array has 21 slots so that levels 1 to 20 index it directly; slot 0 stays null.
        menu.StarsGameObjects = new GameObject[21];
        for (int level = 1; level <= 20; level++)
        {
            ThreeStars stars = Go("Stars_" + level, Vector3.zero, typeof(ThreeStars)).GetComponent<ThreeStars>();
            stars.Star = Tex("star");
            stars.AppearIfMenState = 3;
            // Lays the stars out in columns of eight, using row (level-1)%8 and column (level-1)/8
            // in integer division. For example, level 1 sits at 0.05, 0.05; level 9 starts the
            // second column at 0.05, 0.30; and level 20 lands at 0.35, 0.55.
            stars.VerticalInsert = 0.1f * ((level - 1) % 8) + 0.05f;
            stars.HorizontalInsert = 0.25f * ((level - 1) / 8) + 0.05f;
            menu.StarsGameObjects[level] = stars.gameObject;
        }
        MenuButton("Levels", 0, 1, 0.2f);
        MenuButton("Shop", 0, 4, 0.35f);
        MenuButton("Stars", 0, 3, 0.5f);
        MenuButton("Cannons", 0, 1000, 0.65f);
    }

    /// <summary>The level scene that Val.NextLevel asks for.</summary>
    public static void Level()
    {
        Go("Val", Vector3.zero, typeof(Val));
        Go("Stat", Vector3.zero, typeof(Stat));
        AudioSource shot = Go("Sounds", Vector3.zero, typeof(AudioSource), typeof(UMSounds)).GetComponent<AudioSource>();
        // The single AudioSource is entry 0 of the sounds array. Because the array has one entry,
        // SoundPlay with any other id fails its length check and plays nothing.
        shot.GetComponent<UMSounds>().Sounds = new AudioSource[] { shot };

        // Program finds the cannon by the name "FF" to read its figures and to aim.
        GameObject cannon = Go("FF", Vector3.zero, typeof(PlayerHP));
        cannon.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Base and Barrel each sit 0.5 higher than their parent, so with FF at the origin the
        // barrel pivot is 1.0 up whatever the turn. Muzzle, 1.5 along the barrel, gives the
        // distance that Program's Aim measures as the barrel length.
        GameObject turn = Child(cannon, "Base", new Vector3(0, 0.5f, 0));
        GameObject barrel = Child(turn, "Barrel", new Vector3(0, 0.5f, 0));
        GameObject muzzle = Child(barrel, "Muzzle", new Vector3(1.5f, 0, 0));
        GameObject recoil = Child(barrel, "Recoil", Vector3.zero, typeof(Animation));
        CannonRotate rotate = cannon.AddComponent<CannonRotate>();
        rotate.Base = turn;
        rotate.Barrel = barrel;
        CannonShooting shooting = cannon.AddComponent<CannonShooting>();
        shooting.ShootEffect = muzzle;
        shooting.AnimationEffect = recoil;
        // Program reads this array at Val.EqippedCann. Only the first four entries are nonzero,
        // matching the four ProjObject slots filled below.
        shooting.ShootPower = new int[] { 20, 20, 22, 22, 0, 0, 0, 0, 0, 0 };
        string[] balls = { "Proj", "Proj1", "Proj1", "Proj_uni" };
        // Each call makes its own prefab, so slots 1 and 2 get two separate "Proj1" objects.
        for (int i = 0; i < 4; i++) shooting.ProjObject[i] = Projectile(balls[i], false);
        shooting.ProjAlt = Projectile("Proj_uni", true);
        UpgradesController upgrades = cannon.AddComponent<UpgradesController>();
        string[] parts = { "Platform_0", "Platform_1", "Platform_2", "Rings", "Ramrod", "Swivel_base", "Carriage" };
        // Slot 3, "Rings", is a free prefab, while the other six parts are children of the cannon;
        // slots 7 to 10 then take the four cannon models.
        for (int i = 0; i < parts.Length; i++) upgrades.Parts[i] = i == 3 ? Prefab(parts[i]) : Child(cannon, parts[i], Vector3.zero);
        for (int i = 7; i < 11; i++) upgrades.Parts[i] = Prefab("Cannon_model_" + (i - 7));
        upgrades.Ancors[0] = barrel;
        upgrades.Ancors[1] = barrel;
        upgrades.Ancors[2] = barrel;
        cannon.AddComponent<CTConnect>().RotateSctipt = cannon;
        Go("Na", Vector3.zero);
        Go("Wheel", Vector3.zero);
        foreach (string star in new string[] { "StarOne", "StarTwo", "StarThree" }) Go(star, Vector3.zero);

        // Only this camera is tagged MainCamera and starts enabled; it looks down toward (0, 0,
        // -20), over the water.
        GameObject view = Go("Camera1", new Vector3(0, 4, 6), typeof(Camera));
        view.tag = "MainCamera";
        view.transform.LookAt(new Vector3(0, 0, -20));
        Camera briefing = Go("Camera2", new Vector3(0, 10, 0), typeof(Camera)).GetComponent<Camera>();
        briefing.enabled = false;
        Camera top = Go("Camera3", new Vector3(0, 30, -15), typeof(Camera)).GetComponent<Camera>();
        top.enabled = false;

        IGI igi = Go("IGI", Vector3.zero, typeof(IGI)).GetComponent<IGI>();
        igi.Player = cannon;
        igi.camera1 = view.GetComponent<Camera>();
        igi.camera2 = briefing;
        igi.camera3 = top;
        igi.arrow_up = Tex("arrow_up");
        igi.arrow_do = Tex("arrow_down");
        igi.Interface3D[0] = Text3D("Level score");
        igi.ScoreStarsObject = Prefab("ScoreStars");
        UniButton heart = Prefab("HeartButton", typeof(UniButton)).GetComponent<UniButton>();
        // Status 10 is one of the play states listed in GameStat.
        heart.AppearIfMenuStatus = 10;
        heart.ButtonWidth = 0.08f;
        heart.ButtonHigh = 0.08f;
        heart.InsertButtonWidth = 0.9f;
        heart.InsertButtonHigh = 0.02f;
        igi.HeartButton = heart.gameObject;

        // The water is a 200 by 1 by 200 slab centred 1.5 below the origin and 20 along -z, in the
        // camera's view.
        GameObject water = Go("Water", new Vector3(0, -1.5f, -20), typeof(Collider), typeof(FIWatter));
        water.tag = "Water";
        water.GetComponent<Collider>().size = new Vector3(200, 1, 200);

        Effects effects = Go("Effects", Vector3.zero, typeof(AudioSource), typeof(Effects)).GetComponent<Effects>();
        effects.WaterSplash = Prefab("Splash", typeof(ParticleSystem));
        effects.ExplosionO = Prefab("Explosion", typeof(ParticleSystem), typeof(ExplosionS));
        effects.CannShotsO = Prefab("CannonSmoke", typeof(ParticleSystem));

        ObjectRespawn layout = Go("ObjectRespawn", Vector3.zero, typeof(ObjectRespawn)).GetComponent<ObjectRespawn>();
        layout.ChestFWA = Prefab("ChestFWA");
        // Program aims at this object by the name "Chest". Gravity is off, so it stays where
        // ObjectRespawn puts it.
        GameObject chest = Child(layout.ChestFWA, "Chest", Vector3.zero, typeof(Collider), typeof(Rigidbody));
        chest.tag = "Target";
        chest.GetComponent<Rigidbody>().useGravity = false;
        layout.Cliff = Prefab("Cliff");
        layout.Small_wall = Prefab("Small_wall");
        layout.Floating_column = Prefab("Floating_column");
        layout.Torch = Prefab("Torch");
        layout.SecretTar = Prefab("Target");
        layout.FlCol = Prefab("FlCol");
        layout.Ark_eve = Prefab("Ark_eve");
        // Fills as many slots as ObjectRespawn provides; the loop below needs at least 11 of them
        // because it uses indices 9 and 10.
        for (int i = 0; i < layout.Objects.Length; i++) layout.Objects[i] = Prefab("Object_" + i);
        foreach (int i in new int[] { 9, 10 })
        {
            RotateAround orbit = layout.Objects[i].AddComponent<RotateAround>();
            // Each orbiting object gets its own pivot child, placed 10 along its local -z.
            orbit.ObjectToRotateAround = Child(layout.Objects[i], "Pivot", new Vector3(0, 0, -10));
            orbit.RotateAroundSpeed = 5;
        }

        Respawn respawn = Go("Respawn", new Vector3(0, 5, -30), typeof(Respawn)).GetComponent<Respawn>();
        respawn.ObjectToRespawn = Prefab("Aerostat", typeof(Collider), typeof(SimpleMoves));
        // One Aerostat prefab fills all three respawn fields.
        respawn.ObjectToRespawn_1 = respawn.ObjectToRespawn;
        respawn.Enemy_1 = respawn.ObjectToRespawn;
    }

    static GameObject Projectile(string name, bool bomb)
    {
        // Every projectile gets a 0.3 cube collider, a Rigidbody and BombHit, and exactly one of
        // the two BombHit flags is set.
        GameObject p = Prefab(name, typeof(Collider), typeof(Rigidbody), typeof(BombHit));
        p.GetComponent<Collider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        if (bomb) p.GetComponent<BombHit>().ItsABomb = true;
        else p.GetComponent<BombHit>().ItsAGBall = true;
        return p;
    }

    /// <summary>The adventure kit's scene: the player is spawned by Connector at the exit of door 0.</summary>
    public static void Village()
    {
        UMStats stats = Go("UMStats", Vector3.zero, typeof(UMStats)).GetComponent<UMStats>();
        stats.ButtonPicture = Tex("button");
        stats.Frame = Tex("frame");
        // UMStats.Awake copies this into UMStats.MMN, so the kit's scripts can name the cannon
        // game's menu scene without a reference.
        stats.MainMenuScene = "men";
        Go("UMLang", Vector3.zero, typeof(UMLang));
        // Item 20 is also what the ammo box below gives, and Program prints it as food.
        Go("UMHar", Vector3.zero, typeof(UMHar)).GetComponent<UMHar>().FoodAndWaterID = new Vector2(20, 38);
        Go("UMItems", Vector3.zero, typeof(UMItems));
        Go("MessageLine", Vector3.zero, typeof(UMMessageLine));
        Go("TimeC", Vector3.zero, typeof(TimeC));
        Go("InGameMen", Vector3.zero, typeof(InGameMen)).GetComponent<InGameMen>().InGameSaveOption = true;
        Go("ConversationController", Vector3.zero, typeof(ConversationController));
        Go("FPSControl", Vector3.zero, typeof(FPSControl));
        Go("CharacterInteractor", Vector3.zero, typeof(CharacterInteractor));
        // SignsController.Awake copies this texture to TalkSignS, which OnGUI draws over SignPlace
        // while SignTimer runs.
        Go("Signs", Vector3.zero, typeof(SignsController)).GetComponent<SignsController>().TalkSign = Tex("talk_sign");
        StatsBars bars = Go("StatsBars", Vector3.zero, typeof(StatsBars)).GetComponent<StatsBars>();
        // In this mode the water texture goes in the MP slot and the food texture in the XP slot.
        bars.Indicators = Mode.HP_Food_Water;
        bars.Score = true;
        bars.BarTexture = Tex("bar");
        bars.HPLineTexture = Tex("hp_line");
        bars.MPLineTexture = Tex("water_line");
        bars.XPLineTexture = Tex("food_line");

        GameObject player = Prefab("Player", typeof(CharacterController), typeof(DamageRes));
        player.tag = "Player";
        player.GetComponent<Collider>().size = new Vector3(0.8f, 1.8f, 0.8f);
        player.GetComponent<Collider>().center = new Vector3(0, 0.9f, 0);
        // SignsController projects sign positions through Camera.main, so this eye-height camera
        // must carry the MainCamera tag.
        Child(player, "PlayerCamera", new Vector3(0, 1.6f, 0), typeof(Camera)).tag = "MainCamera";
        Go("Connector", Vector3.zero, typeof(Connector)).GetComponent<Connector>().PlayerPrefab = player;
        // DoorID is left at 0. WarpExitController.PlacePlayer(0, player) therefore moves the
        // player to this object's position and rotation, and if several exits share the id, the
        // last one visited wins.
        Go("PlayerStart", Vector3.zero, typeof(WarpExitController));

        GameObject villager = Prefab("Villager", typeof(Collider), typeof(Animator), typeof(NPCTalk), typeof(Monster));
        villager.tag = "NPC";
        villager.GetComponent<Collider>().size = new Vector3(1, 2, 1);
        // State 1 matches the StartThisReply of the first Reply below, so talking opens that
        // reply.
        villager.GetComponent<NPCTalk>().ConversationStateIfTalk = 1;
        villager.GetComponent<Monster>().Behavior = Beh.Neutral;
        NPCHandler npcs = Go("NPCHandler", Vector3.zero, typeof(NPCHandler)).GetComponent<NPCHandler>();
        npcs.NPCPrefabs = new GameObject[] { villager };
        npcs.NPCStartPonts = new GameObject[] { Go("VillagerStart", new Vector3(0, 1, 9)) };
        // Reply 1 leads to reply 2 through "Why is it closed?" or to state 0 through "Goodbye.";
        // reply 2 leads to 0 through either answer.
        Reply(1, "Hello, traveller. The mill road is closed.", "Why is it closed?", 2, "Goodbye.", 0);
        Reply(2, "A zombie came from the old mill. Mind yourself.", "I will.", 0, "nan", 0);

        GameObject pickup = Go("Ammo box", new Vector3(0, 1, 6), typeof(Collider), typeof(TakeItem));
        pickup.tag = "TakeItem";
        TakeItem take = pickup.GetComponent<TakeItem>();
        take.ItemName = new string[] { "Bullets", "Пули" };
        // Program prints item 39 as bullets and item 20 as food, so picking up this box changes
        // both figures.
        take.ItemsID = new int[] { 39, 20 };
        take.ItemsQuantity = new int[] { 8, 1 };
        // KeyID is left at 0, so OpenDoor.Click skips the key check; after each counted click, the
        // next 100 Update frames ignore further clicks.
        Go("Door", new Vector3(-5, 1, 0), typeof(Collider), typeof(OpenDoor)).tag = "OpenDoor";
        // The save point has only a collider and the "SaveGame" tag.
        Go("Save point", new Vector3(5, 1, 0), typeof(Collider)).tag = "SaveGame";

        GameObject zombie = Go("Zombie", new Vector3(10, 0, 12), typeof(CharacterController), typeof(Animator), typeof(Monster));
        zombie.tag = "Monster";
        zombie.GetComponent<Collider>().size = new Vector3(0.8f, 1.8f, 0.8f);
        zombie.GetComponent<Collider>().center = new Vector3(0, 0.9f, 0);
        Monster monster = zombie.GetComponent<Monster>();
        monster.Behavior = Beh.Agressive;
        monster.AlarmRange = 12;
        monster.ExpForKill = 50;
        QuestKillMonsters quest = Go("Quest", Vector3.zero, typeof(QuestKillMonsters)).GetComponent<QuestKillMonsters>();
        // This string equals the name given to the zombie object above.
        quest.MonsterName = "Zombie";
        quest.NowManyMonstersToKill = 1;
        quest.ActiveAtStart = true;
        quest.QestID = 1;
        quest.SetQestStateIfComplited = 2;
        quest.MonsterPortrait = Tex("zombie");
    }

    static void Reply(int state, string text, string answer1, int next1, string answer2, int next2)
    {
        ReplyAndAnswers reply = Go("Reply " + state, Vector3.zero, typeof(ReplyAndAnswers)).GetComponent<ReplyAndAnswers>();
        reply.StartThisReply = state;
        // Both language slots get the same portrait, text and answers, so the reply reads the same
        // whichever language is set.
        reply.Portrait = new Texture2D[] { Tex("villager"), Tex("villager") };
        reply.ReplyTextLang0 = text;
        reply.ReplyTextLang1 = text;
        reply.ButtonName_1 = new string[] { answer1, answer1 };
        reply.ReplyIfPressed_1 = next1;
        reply.ButtonName_2 = new string[] { answer2, answer2 };
        reply.ReplyIfPressed_2 = next2;
    }
}
