/*
 * Plays levels of the cannon game through the briefing, the aiming and firing controls, hits and
 * scoring, enemies, the end of a level, the effect pools and the time control. Upgrades writes the
 * bought upgrades both to Val statics and to PlayerPrefs, because the level reads some values
 * again from the prefs. Scene.Level builds a level by its number and returns the cannon. Play
 * clicks Play and steps long enough for play to begin. GameStat.MenState tracks the phase: 10 and
 * 11 are in play and 20 is the end of a level.
 */
using UnityEngine;
using Xunit;

/// <summary>A level of the cannon game.</summary>
public class LevelTests
{
    /// <summary>The bought upgrades as the menu leaves them: statics, and the prefs that Val reads again.</summary>
    static void Upgrades(int cannon = 0, int ammo = 0, int ramrod = 0, int platform = 0, int baseR = 0, int rings = 0)
    {
        // The equipped cannon is written to both places, since the static and the pref are read at
        // different points.
        Val.EqippedCann = cannon;
        PlayerPrefs.SetFloat("EqippedCann", cannon);
        PlayerPrefs.SetFloat("Ammo", ammo);
        PlayerPrefs.SetFloat("Ramrod", ramrod);
        Val.platform = platform;
        Val.BaseR = baseR;
        Val.EnfC = rings;
    }

    static CannonShooting Gun(GameObject cannon) { return cannon.GetComponent<CannonShooting>(); }

    static void Play(GameObject cannon)
    {
        Scene.Click("Play");
        // Eighty steps let the level settle into play after the click. The firing tests also wait
        // 80 steps between shots to cover the reload.
        Host.Step(80);
    }

    static GameObject Falling(string name, Vector3 at, string tag = "Untagged")
    {
        // Gives the object a collider and a rigidbody so it can fall, collide and be pushed.
        // Callers turn gravity off where only a blast may move it.
        GameObject go = Scene.Go(name, at, typeof(Collider), typeof(Rigidbody));
        go.tag = tag;
        return go;
    }

    // Briefing
    [Fact]
    public void BriefingShowsTheMissionSellsABombAndPlayStartsTheLevel()
    {
        Scene.Fresh();
        Upgrades();
        // Starting with 150 points allows exactly one 100-point bomb. The second click leaves both
        // the bomb count and the points unchanged.
        PlayerPrefs.SetFloat("currentScore", 150);
        Scene.Level(1);
        Assert.NotNull(Host.Find("Drop that chest into water!"));
        // The powder charge is offered only with rings bought, and this level has none.
        Assert.Null(Host.Find("Buy a powder charge(100 pts)"));
        Scene.Click("Buy a bomb(100 pts)");
        Assert.Equal(1, IGI.allBombs);
        Assert.Equal(50, GameStat.points);
        Scene.Click("Buy a bomb(100 pts)");
        Assert.Equal(1, IGI.allBombs);
        Assert.Equal(50, GameStat.points);
        Scene.Click("Play");
        // Play on this mission sets MenState 10, while the defence level below sets 11.
        Assert.Equal(10, GameStat.MenState);
        Scene.NoErrors();
    }

    [Fact]
    public void RingsAddThePowderChargeAndDefencePlaySetsTheRespawnFlags()
    {
        Scene.Fresh();
        Upgrades(rings: 1);
        PlayerPrefs.SetFloat("currentScore", 100);
        Scene.Level(105);
        Scene.Click("Buy a powder charge(100 pts)");
        Assert.Equal(1, Val.allPowder);
        Assert.NotNull(Host.Find("Destroy 10 transport platforms and protect yourself against balloons."));
        Scene.Click("Play");
        Assert.Equal(11, GameStat.MenState);
        // Starting the defence level spawns two moving enemies.
        Assert.Equal(2, Object.FindObjectsOfType(typeof(SimpleMoves)).Length);
    }

    // Level layout
    [Fact]
    public void LayoutPlacesTheLevelsObjectsAndSetsTheCannonOrbiting()
    {
        Scene.Fresh();
        Upgrades();
        GameObject cannon = Scene.Level(10);
        // Level 10 places its chest at a fixed position.
        Assert.Equal(new Vector3(0, 0.34f, -19.7f), GameObject.Find("ChestFWA(Clone)").transform.position);
        Vector3 before = cannon.transform.position;
        Host.Step(50);
        Assert.NotEqual(before, cannon.transform.position);
        // After 50 steps the cannon has moved, but it keeps a distance of 10 from the pivot, so it
        // is circling the pivot.
        Assert.Equal(10f, Vector3.Distance(cannon.transform.position, GameObject.Find("Pivot").transform.position), 3);

        Scene.Fresh();
        // Level 77 places none of the level objects checked here.
        Scene.Level(77);
        Assert.Null(GameObject.Find("ChestFWA(Clone)"));
        Assert.Null(GameObject.Find("Small_wall(Clone)"));
        Assert.Null(GameObject.Find("Object_1(Clone)"));
    }

    // Cannon set-up from the upgrades
    [Fact]
    public void CannonIsSetUpFromTheBoughtUpgrades()
    {
        Scene.Fresh();
        // Each upgrade maps to a cannon setting. Ammo 3 gives 16 rounds of type 2, which becomes
        // the main ammo. Ramrod 3 scales the 1.5-second reload by 0.7. Platform 2 enables raising
        // the barrel between 8 and -2.
        Upgrades(cannon: 2, ammo: 3, ramrod: 3, platform: 2);
        GameObject cannon = Scene.Level(1);
        CannonShooting gun = Gun(cannon);
        Assert.Equal(16, gun.AmmoByTypes[2]);
        Assert.Equal(2, gun.MainAmmo);
        Assert.Null(gun.AnimationEffect);
        Assert.Equal(1.5f * 0.7f, gun.ReloadTimeDelay, 4);
        CannonRotate rotate = cannon.GetComponent<CannonRotate>();
        Assert.True(rotate.CanMoveUpDown);
        Assert.Equal(new Vector2(8, -2), rotate.UpDownMoveStops);
        UpgradesController parts = cannon.GetComponent<UpgradesController>();
        // The platform level switches the upgrade parts: part 0 is hidden and parts 1 and 2 are
        // shown.
        Assert.False(parts.Parts[0].activeSelf);
        Assert.True(parts.Parts[1].activeSelf && parts.Parts[2].activeSelf);
        // The chosen cannon model is parented to the barrel, so it follows the barrel's pitch.
        Assert.Equal(rotate.Barrel.transform, GameObject.Find("Cannon_model_2(Clone)").transform.parent);
        Assert.Null(GameObject.Find("Rings(Clone)"));
        Assert.NotNull(GameObject.Find("Ramrod"));
    }

    // Aim
    static float HoldFor(string key, int frames, Transform part, bool yaw)
    {
        Host.Hold(key, true);
        Host.Step(frames);
        Host.Hold(key, false);
        // Three extra steps after the release let the motion stop before the angle is read. The
        // barrel's pitch is read from local z and the base's turn from local y.
        Host.Step(3);
        return yaw ? part.localEulerAngles.y : part.localEulerAngles.z;
    }

    [Fact]
    public void KeysTurnTheBaseAndRaiseTheBarrelWithinItsLimits()
    {
        Scene.Fresh();
        Upgrades();
        GameObject cannon = Scene.Level(1);
        Play(cannon);
        CannonRotate rotate = cannon.GetComponent<CannonRotate>();
        // Ten frames of D turn the base by 2.2 degrees, and ten frames of A turn it back to 0.
        Assert.Equal(2.2f, HoldFor("d", 10, rotate.Base.transform, true), 2);
        Assert.Equal(0f, HoldFor("a", 10, rotate.Base.transform, true), 2);
        // Holding W far longer than needed stops at the upper limit of about 40 degrees. Holding S
        // stops near 330 degrees, which is -30 in wrapped Euler angles.
        Assert.InRange(HoldFor("w", 400, rotate.Barrel.transform, false), 40f, 40.7f);
        Assert.InRange(HoldFor("s", 500, rotate.Barrel.transform, false), 329.3f, 330f);
        float height = rotate.Base.transform.position.y;
        HoldFor("q", 10, rotate.Base.transform, true);
        // Without the swivel base, Q does not change the base height.
        Assert.Equal(height, rotate.Base.transform.position.y);
    }

    [Fact]
    public void SwivelBaseStickAndArrowTouchesTurnAndLift()
    {
        Scene.Fresh();
        Upgrades(baseR: 1, platform: 2);
        GameObject cannon = Scene.Level(1);
        Play(cannon);
        CannonRotate rotate = cannon.GetComponent<CannonRotate>();
        // With the swivel base, ten frames of D turn the base 3.3 degrees instead of 2.2.
        Assert.Equal(3.3f, HoldFor("d", 10, rotate.Base.transform, true), 2);
        Connector.JoyInputRX = -2;
        Host.Step(10);
        Connector.JoyInputRX = 0;
        Host.Step(3);
        // RX -2 held for ten steps is expected to add eleven frames of 0.45 degrees, which is 4.95
        // degrees on top of the 3.3 from the keys.
        Assert.Equal(3.3f + 11 * 0.45f, rotate.Base.transform.localEulerAngles.y, 2);

        float height = rotate.Base.transform.position.y;
        HoldFor("q", 10, rotate.Base.transform, true);
        // With the swivel base, Q lifts the base by 0.2.
        Assert.Equal(height + 0.2f, rotate.Base.transform.position.y, 3);
        // This position is in screen space, near the bottom-left corner. The stationary touch
        // there lowers the base back to its first height.
        Host.SetTouches(new Touch(new Vector2(20, 70), TouchPhase.Stationary));
        Host.Step(10);
        Host.SetTouches();
        Assert.Equal(height, rotate.Base.transform.position.y, 3);
    }

    [Fact]
    public void RightStickWritesConnectorOnlyInPlayAndAFingerLiftedOffTheBaseReCentresIt()
    {
        Scene.Fresh();
        Upgrades();
        Scene.Level(1, () => Scene.Go("Stick", Vector3.zero, typeof(CTCustomJoystick)).GetComponent<CTCustomJoystick>().RightJoy = true);
        // This point is to the right of 0.7 of the screen width and is measured from the top in
        // screen pixels. The right stick reads it as a full deflection.
        Vector2 far = new Vector2(Screen.width * 0.7f + 5, Screen.height - 365);
        Host.SetTouches(new Touch(far, TouchPhase.Moved));
        Host.Step();
        // Outside play, the stick leaves Connector untouched. Setting MenState to 10 makes the
        // same touch write 2 and -2.
        Assert.Equal(0, Connector.JoyInputRX);
        GameStat.MenState = 10;
        Host.Step();
        Assert.Equal(2, Connector.JoyInputRX);
        Assert.Equal(-2, Connector.JoyInputRY);
        Vector2 off = new Vector2(Screen.width * 0.95f, Screen.height * 0.9f);
        // Moving off the base keeps the last value, and only the Ended phase re-centres the stick.
        Host.SetTouches(new Touch(off, TouchPhase.Moved));
        Host.Step();
        Assert.Equal(2, Connector.JoyInputRX);
        Host.SetTouches(new Touch(off, TouchPhase.Ended));
        Host.Step();
        Assert.Equal(0, Connector.JoyInputRX);
        Host.SetTouches();
    }

    // Fire
    [Fact]
    public void SpaceFiresOnePooledBallAlongTheBarrelAndWaitsForTheReload()
    {
        Scene.Fresh();
        Upgrades();
        GameObject cannon = Scene.Level(1, () => Scene.Go("Icons", Vector3.zero, typeof(ProjShooting)));
        ProjShooting icons = GameObject.Find("Icons").GetComponent<ProjShooting>();
        icons.Player = cannon;
        // The ten icons stand for the rounds. The icon at index ammo-1 is the one shown, so 6
        // rounds show icon 5, and after one shot icon 5 hides and icon 4 shows.
        for (int i = 0; i < 10; i++) icons.ConsProj[i] = Scene.Go("Icon" + i, Vector3.zero);
        Play(cannon);
        Assert.True(icons.ConsProj[5].activeSelf);
        int smoke = Effects.CurrentCannShots;
        // Space is pressed on two consecutive frames, but the reload allows only one shot, which
        // takes the ammo from 6 to 5.
        Host.Press("space");
        Host.Step();
        Host.Press("space");
        Host.Step();
        Assert.Equal(5, Gun(cannon).AmmoByTypes[0]);
        Assert.False(icons.ConsProj[5].activeSelf);
        Assert.True(icons.ConsProj[4].activeSelf);
        GameObject ball = GameObject.Find("Proj(Clone)");
        Vector3 v = ball.GetComponent<Rigidbody>().velocity;
        // The barrel faces -z, so the ball leaves at 20 units a second straight along -z.
        Assert.Equal(-20f, v.z, 2);
        Assert.Equal(0f, v.x, 2);
        Assert.Equal(1, GameObject.Find("Recoil").GetComponent<Animation>().plays);
        Assert.True(GameObject.Find("Sounds").GetComponent<AudioSource>().isPlaying);
        // The smoke taken from the pool at the index saved before the shot is expected to face the
        // same way as the muzzle.
        Assert.True(Vector3.Distance(GameObject.Find("Muzzle").transform.forward, Effects.CratedCannShots[smoke].transform.forward) < 0.01f);
        Host.Step(80);
        Host.Press("space");
        Host.Step();
        // After 80 steps the reload has passed and the next shot takes the ammo to 4.
        Assert.Equal(4, Gun(cannon).AmmoByTypes[0]);
    }

    [Fact]
    public void BombFiresTheSuperBallFreePowderDoublesOneShotAndNoAmmoEndsTheLevel()
    {
        Scene.Fresh();
        Upgrades(rings: 1);
        PlayerPrefs.SetFloat("allBombs", 1);
        PlayerPrefs.SetFloat("allPowder", 1);
        GameObject cannon = Scene.Level(1);
        Play(cannon);
        CannonShooting gun = Gun(cannon);
        // Holding the pointer at 5% of the width and 30% of the height selects the bomb and uses
        // up the one bomb from the prefs.
        Host.HoldPointer(new Vector2(Screen.width * 0.05f, Screen.height * 0.3f));
        Host.Step();
        Host.HoldPointer(null);
        Assert.True(gun.SuperShoot);
        Assert.Equal(0, IGI.allBombs);
        Host.Press("space");
        Host.Step();
        // The bomb fires the special ball at the same speed and leaves the normal ammo at 6.
        Assert.Equal(6, gun.AmmoByTypes[0]);
        Assert.Equal(-20f, GameObject.Find("Proj_uni(Clone)").GetComponent<Rigidbody>().velocity.z, 2);

        // A hold at 50% of the height applies the powder charge, which doubles the next shot to
        // 40. ShootPower then reads 20 again, so only that one shot was doubled.
        Host.HoldPointer(new Vector2(Screen.width * 0.05f, Screen.height * 0.5f));
        Host.Step();
        Host.HoldPointer(null);
        Assert.True(gun.PowerShoot);
        Host.Step(80);
        Host.Press("space");
        Host.Step();
        Assert.Equal(-40f, GameObject.Find("Proj(Clone)").GetComponent<Rigidbody>().velocity.z, 2);
        Assert.Equal(20, gun.ShootPower[0]);

        // With no rounds left, a press ends the level with MenState 20 and the last-ball message.
        gun.AmmoByTypes[0] = 0;
        Host.Step(80);
        Host.Press("space");
        Host.Step(2);
        Assert.True(gun.NoAmmoFlag);
        Assert.Equal(20, GameStat.MenState);
        Assert.NotNull(Host.Find("It was last cannonball!"));
    }

    // Hits and score
    [Fact]
    public void ThingsFallingIntoTheWaterScoreAndAreHidden()
    {
        Scene.Fresh();
        Upgrades();
        GameObject crate = null, ball = null;
        Scene.Level(30, () =>
        {
            // Level 30 has water under these points, so both objects fall into it during the 30
            // steps.
            crate = Falling("Crate", new Vector3(30, 0, -20));
            ball = Falling("Proj(Clone)", new Vector3(32, 0, -20));
        });
        Scene.Click("Play");
        Host.Step(30);
        // The crate scores 15 and counts as one hit, while the ball adds nothing. Both are hidden,
        // and the level score label reads 15 out of 15.
        Assert.Equal(15, Val.CurLvlScore);
        Assert.Equal(1, IGI.cObjHit);
        Assert.False(crate.activeSelf);
        Assert.False(ball.activeSelf);
        Assert.Equal("15/15", GameObject.Find("Level score").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void BallFiredIntoTheSeaIsHiddenScoresNothingAndSplashes()
    {
        Scene.Fresh();
        Upgrades();
        GameObject cannon = Scene.Level(1);
        Play(cannon);
        // The splash pool index is saved first. The ball that lands in the sea is expected to
        // advance the index by one and play that splash at about y -1.
        int splash = Effects.CurrentSplash;
        Host.Press("space");
        Host.Step(100);
        Assert.Null(GameObject.Find("Proj(Clone)"));
        Assert.Equal(0, Val.CurLvlScore);
        Assert.Equal(splash + 1, Effects.CurrentSplash);
        Assert.True(Effects.CratedSplash[splash].GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(-1f, Effects.CratedSplash[splash].transform.position.y, 0);
    }

    [Fact]
    public void BombOnATargetExplodesFromThePoolAndPushesBodiesNearby()
    {
        Scene.Fresh();
        Upgrades();
        GameObject target = null, near = null, far = null;
        GameObject cannon = Scene.Level(1, () =>
        {
            // The target is 3 units from the barrel and 10 units from the rock. Gravity is off, so
            // only the blast can move them.
            target = Falling("Tower", new Vector3(0, 1, -5), "Target");
            near = Falling("Barrel", new Vector3(0, 1, -8));
            far = Falling("Rock", new Vector3(0, 1, -15));
            foreach (GameObject go in new[] { target, near, far }) go.GetComponent<Rigidbody>().useGravity = false;
        });
        Play(cannon);
        // The explosion that a bomb will take is read from the current pool index before the shot.
        GameObject blast = Effects.CratedExplosion[Effects.CurrentExplosion];
        Gun(cannon).SuperShoot = true;
        Host.Press("space");
        Host.Step(20);
        Assert.True(blast.GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Vector3.Distance(blast.transform.position, new Vector3(0, 1, -5)) < 1.5f);
        // The nearby barrel is pushed away from the target along -z, and the far rock keeps zero
        // velocity.
        Assert.True(near.GetComponent<Rigidbody>().velocity.z < 0);
        Assert.Equal(Vector3.zero, far.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void FallingBarrelNearTheCannonCostsHPAndABallOnAnExplosiveCounts()
    {
        Scene.Fresh();
        Upgrades();
        GameObject barrel = null, mine = null, ball = null;
        GameObject cannon = Scene.Level(1, () =>
        {
            // The barrel starts 2.5 units above the cannon at the origin and falls on it.
            barrel = Scene.Go("Falling barrel", new Vector3(0, 2.5f, 0), typeof(BombHit));
            barrel.GetComponent<BombHit>().ItsAFallingBarrel = true;
            mine = Falling("Mine", new Vector3(20, 5, 0), "Explisive");
            ball = Falling("Ball", new Vector3(20, 7, 0));
            // The ball falls 2 units onto the mine, which hangs without gravity. Its hit hides the
            // mine and counts one hit.
            ball.AddComponent<BombHit>().ItsAGBall = true;
            mine.GetComponent<Rigidbody>().useGravity = false;
        });
        Host.Step(40);
        // The barrel's hit leaves the cannon at 80 HP, hides the barrel and sets message number
        // 131.
        Assert.Equal(80, cannon.GetComponent<PlayerHP>().d);
        Assert.False(barrel.activeSelf);
        Assert.Equal(131, IGI.MessN);
        Assert.False(mine.activeSelf);
        Assert.Equal(1, IGI.cObjHit);

        Scene.Fresh();
        // With no level or cannon, the same barrel stays active and no errors are logged.
        Scene.Build(() => (barrel = Scene.Go("Falling barrel", Vector3.zero, typeof(BombHit))).GetComponent<BombHit>().ItsAFallingBarrel = true);
        Host.Step(20);
        Assert.True(barrel.activeSelf);
        Scene.NoErrors();
    }

    // Enemies and movers
    [Fact]
    public void RespawnSpawnsWithinItsRangesAndDamageAsksForTheNext()
    {
        Scene.Fresh();
        Upgrades();
        GameObject cannon = Scene.Level(2);
        Respawn respawn = GameObject.Find("Respawn").GetComponent<Respawn>();
        respawn.MinRandomX = -5; respawn.MaxRandomX = 5;
        respawn.MinRandomY = 2; respawn.MaxRandomY = 3;
        respawn.MinRandomZ = -30; respawn.MaxRandomZ = -20;
        // The flag is set before play, but a step outside play spawns nothing.
        Respawn.resp = true;
        Host.Step();
        Assert.Empty(Object.FindObjectsOfType(typeof(SimpleMoves)));
        Play(cannon);
        SimpleMoves[] spawned = (SimpleMoves[])Object.FindObjectsOfType(typeof(SimpleMoves));
        // Play spawns exactly one enemy, and it lies inside the ranges set above.
        Assert.Single(spawned);
        Vector3 p = spawned[0].transform.position;
        Assert.InRange(p.x, -5f, 5f);
        Assert.InRange(p.y, 2f, 3f);
        Assert.InRange(p.z, -30f, -20f);
        // Damaging the spawned enemy makes the respawner add a second one on the next step.
        spawned[0].SendMessage("Damage");
        Host.Step();
        Assert.Equal(2, Object.FindObjectsOfType(typeof(SimpleMoves)).Length);
    }

    [Fact]
    public void SimpleRespawnerSendsItsObjectToTheWaypointWhichItChases()
    {
        Scene.Fresh();
        GameObject goal = null;
        Scene.Build(() =>
        {
            SimpleRespawner spawner = Scene.Go("Spawner", new Vector3(0, 5, 0), typeof(SimpleRespawner)).GetComponent<SimpleRespawner>();
            spawner.ObjectToRespawn = Scenes.Prefab("Balloon", typeof(SimpleMoves));
            goal = Scene.Go("Goal", new Vector3(30, 5, 0));
            spawner.SendTo = goal.transform;
        });
        SimpleRespawner.Respawn = true;
        // No balloon exists after 40 steps. One appears by step 60 at the spawner's position.
        Host.Step(40);
        Assert.Null(GameObject.Find("Balloon(Clone)"));
        Host.Step(20);
        GameObject balloon = GameObject.Find("Balloon(Clone)");
        Assert.Equal(new Vector3(0, 5, 0), balloon.transform.position);
        Host.Step(100);
        Assert.True(balloon.transform.position.x > 3);
        // The balloon heads toward the goal along +x and stays at z 0.
        Assert.Equal(0, balloon.transform.position.z, 3);
        // After 15 more seconds of steps, a second balloon has been spawned.
        Host.Step(15 * 50);
        Assert.Equal(2, Object.FindObjectsOfType(typeof(SimpleMoves)).Length);
        // The respawn flag is static, so it is cleared for later tests.
        SimpleRespawner.Respawn = false;
    }

    [Fact]
    public void EnemyPlatformPingPongsFollowsTheCannonAndFiresFromEachPointThatSeesIt()
    {
        Scene.Fresh();
        Upgrades();
        HPlatform platform = null;
        GameObject cannon = Scene.Level(1001, () =>
        {
            GameObject ff = GameObject.Find("FF");
            // FF is given a collider and tagged Cannon. The shoot points use it to tell whether
            // they see the cannon.
            ff.AddComponent<Collider>().size = new Vector3(2, 2, 2);
            ff.tag = "Cannon";
            platform = Scene.Go("Platform", new Vector3(0, 3, -20), typeof(HPlatform)).GetComponent<HPlatform>();
            platform.MovingX = true;
            platform.xMin = -2;
            platform.xMax = 2;
            platform.rbody = Scenes.Prefab("Rocket", typeof(Rigidbody)).GetComponent<Rigidbody>();
            for (int a = 0; a < 2; a++)
            {
                platform.ShootPoint[a] = Scenes.Child(platform.gameObject, "Shoot" + a, new Vector3(a, 0, 0));
                platform.FogPoint[a] = Scenes.Child(platform.gameObject, "Fog" + a, Vector3.zero, typeof(ParticleSystem), typeof(AudioSource));
                platform.FogPoint[a].transform.rotation = Quaternion.Euler(0, 180 + 10 * a, 0);
            }
        });
        // Both shoot points are aimed at the cannon, so both fire on the first step of play
        // (MenState 11). The two rockets therefore get different velocities.
        platform.ShootPoint[0].transform.LookAt(cannon.transform);
        platform.ShootPoint[1].transform.LookAt(cannon.transform);
        GameStat.MenState = 11;
        Host.Step();
        Rigidbody[] rockets = (Rigidbody[])Object.FindObjectsOfType(typeof(Rigidbody));
        rockets = System.Array.FindAll(rockets, r => r.name == "Rocket(Clone)");
        Assert.Equal(2, rockets.Length);
        Assert.NotEqual(rockets[0].velocity, rockets[1].velocity);
        Assert.True(platform.FogPoint[1].GetComponent<ParticleSystem>().isPlaying);
        float lowest = 0, highest = 0;
        for (int i = 0; i < 1000; i++)
        {
            Host.Step();
            // Clamping x with lowest as the upper bound keeps the smaller of the two values, down
            // to -100. Lowest starts at 0, so it records the furthest -x reached.
            lowest = Mathf.Clamp(platform.transform.position.x, -100, lowest);
            if (platform.transform.position.x > highest) highest = platform.transform.position.x;
        }
        // Over 1000 steps the platform goes past both ends of -2 to 2 and ends at height 0, though
        // it was placed at 3.
        Assert.True(lowest < -2 && highest > 2);
        Assert.Equal(0, platform.transform.position.y, 1);
    }

    // End of level
    [Fact]
    public void ChestInTheWaterClearsTheLevelAddsTheScoreOnceAndSavesTheBest()
    {
        Scene.Fresh();
        Upgrades();
        // The stored score starts at 10. A cleared level worth 50 raises both the points and the
        // stored score to 60.
        PlayerPrefs.SetFloat("currentScore", 10);
        int ads = AdConnector.Shown;
        Scene.Level(1);
        Scene.Click("Play");
        GameObject chest = GameObject.Find("Chest");
        // The chest's gravity is turned on so that it falls into the water, which clears the
        // level.
        chest.GetComponent<Rigidbody>().useGravity = true;
        Host.Step(60);
        Assert.Equal(20, GameStat.MenState);
        Assert.NotNull(Host.Find("Level cleared!"));
        Assert.NotNull(Host.Find("Your score:50"));
        Host.Step(10);
        Assert.Equal(60, GameStat.points);
        Assert.Equal(60f, PlayerPrefs.GetFloat("currentScore"));
        // The level's own score of 50 is saved under its key. The result gives one star, not two.
        Assert.Equal(50f, PlayerPrefs.GetFloat("LvlScore_1"));
        Assert.True(GameObject.Find("StarOne") != null && GameObject.Find("StarTwo") == null);
        // The ad count is compared with its value before the level, because the counter is static.
        Assert.True(AdConnector.Shown > ads);
        Scene.Click("Next stage");
        // Next stage records 10 in the main quest and requests the main scene.
        Assert.Equal(10, GameStat.mainQuest[0]);
        Assert.Equal("FF_main", Host.SceneRequested);
    }

    [Fact]
    public void SinkingAndTheDemosFullVersionLinkEndTheLevel()
    {
        Scene.Fresh();
        Upgrades();
        GameObject cannon = Scene.Level(1);
        Scene.Click("Play");
        // HP below zero sinks the cannon, which ends the level with MenState 20 and its message.
        cannon.GetComponent<PlayerHP>().d = -5;
        Host.Step(2);
        Assert.Equal(20, GameStat.MenState);
        Assert.NotNull(Host.Find("We go to the bottom!"));

        Scene.Fresh();
        Upgrades();
        // In the demo, a hit on the chosen object ends level 3 without a Next stage button.
        // Instead, the buy button opens the stored full-version address, and only that address.
        PlayerPrefs.SetFloat("demo", 1);
        Val.FullV = "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID";
        Scene.Level(3);
        Scene.Click("Play");
        IGI.objHit = true;
        Host.Step(2);
        Assert.Null(Host.Find("Next stage"));
        Scene.Click("Buy the full version");
        Assert.Equal(new[] { Val.FullV }, Host.OpenedUrls);
    }

    // In play
    [Fact]
    public void InPlayTheCameraTogglesTheHeartShowsHPAndBackGoesToTheMenu()
    {
        Scene.Fresh();
        Upgrades();
        GameObject cannon = Scene.Level(1);
        Play(cannon);
        Camera first = GameObject.Find("Camera1").GetComponent<Camera>();
        Camera top = GameObject.Find("Camera3").GetComponent<Camera>();
        Assert.True(first.enabled);
        // Clicking at half the width and 80% of the height switches from the first camera to the
        // top camera.
        Host.Click(Screen.width * 0.5f + 5, Screen.height * 0.8f + 5);
        Host.Step();
        Assert.True(top.enabled && !first.enabled);
        cannon.GetComponent<PlayerHP>().d = 60;
        Host.Step(6);
        // After a few frames the heart shows the HP that was set.
        Assert.NotNull(Host.Find("60"));
        Scene.Click("Back");
        Assert.Equal("men", Host.SceneRequested);
    }

    [Fact]
    public void BattleLevelsShowTheAmmoCountInsteadOfTheBomb()
    {
        Scene.Fresh();
        // On this battle level, cannon 1 with ammo 2 shows a count of 8 where the bomb label would
        // otherwise be.
        Upgrades(cannon: 1, ammo: 2);
        PlayerPrefs.SetFloat("allBombs", 3);
        GameObject cannon = Scene.Level(1000);
        GameStat.MenState = 10;
        Host.Step();
        Assert.NotNull(Host.Find("8"));
        Assert.Null(Host.Find("Bomb"));
    }

    // Effects pools
    [Fact]
    public void TheEleventhSplashReusesTheFirst()
    {
        Scene.Fresh();
        Upgrades();
        Scene.Level(1);
        Effects.CurrentSplash = 0;
        GameObject where = Scene.Go("Where", Vector3.zero);
        // The pool holds ten splashes. Calls 1 to 10 fill slots 0 to 9 and wrap the index to 0, so
        // call 11 moves slot 0 to x 11 and leaves the index at 1, while slot 1 keeps x 2.
        for (int i = 1; i <= 11; i++)
        {
            where.transform.position = new Vector3(i, 0, 0);
            Effects.Splash(where.transform);
        }
        Assert.Equal(new Vector3(11, 0, 0), Effects.CratedSplash[0].transform.position);
        Assert.Equal(new Vector3(2, 0, 0), Effects.CratedSplash[1].transform.position);
        Assert.Equal(1, Effects.CurrentSplash);
    }

    // Time
    [Fact]
    public void TimeControlPausesSpeedsUpAndStops()
    {
        Scene.Fresh();
        // The player's HP and the conversation state are statics that stop time, so they are set
        // first and restored at the end.
        UMHar.PlayerHP = 100;
        ConversationController.ConversationState = 0;
        Scene.Build(() => Scene.Go("Time", Vector3.zero, typeof(UMLang), typeof(TimeC), typeof(InGameMen)));
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        // Escape opens the menu and sets the time scale to 0 two steps later. Continue sets it
        // back to 1.
        Host.Press(KeyCode.Escape);
        Host.Step(2);
        Assert.Equal(0, Time.timeScale);
        Scene.Click("Continue");
        Assert.Equal(1, Time.timeScale);

        TimeC.TimeSpeedup = 1;
        Host.Step();
        // Speed-up sets the time scale to 30, and PauseC does not override it while the speed-up
        // is on.
        Assert.Equal(30, Time.timeScale);
        TimeC.PauseC();
        Assert.Equal(30, Time.timeScale);
        TimeC.TimeSpeedup = 0;
        Host.Step();
        Assert.Equal(1, Time.timeScale);

        ConversationController.ConversationState = 3;
        Host.Step();
        // A conversation in state 3 stops time, and action state 3 lets it run again.
        Assert.Equal(0, Time.timeScale);
        ConversationController.ActionConvState = 3;
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        ConversationController.ConversationState = 0;
        ConversationController.ActionConvState = 0;

        UMHar.PlayerHP = 0;
        Host.Step();
        // Zero HP also stops time.
        Assert.Equal(0, Time.timeScale);
        UMHar.PlayerHP = 100;
    }
}
