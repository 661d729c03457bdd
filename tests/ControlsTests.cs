/*
 * Drives the player controls, screen buttons, day-night clock and view helpers through a stepped
 * host, one scenario per test. Each test starts from Scene.Fresh, builds objects inside
 * Scene.Build, then alternates Host.SetTouches, Hold, Press or Click with Host.Step and checks the
 * results. Most results are read from statics such as Connector, GameStat, InGameTime and
 * CamControl. Several tests put statics back at the end because the next test sees their values.
 * Touches are given in screen coordinates with the origin at the bottom left, while On GUI
 * rectangles count y downward from the top.
 */
using UnityEngine;
using Xunit;

/// <summary>Controls, day and night, and view helpers.</summary>
public class ControlsTests
{
    /// <summary>
    /// Turns a GUI-space point, with y counted down from the top, into the screen-space touch
    /// position the host expects. It does this by flipping y against Screen.height. For example, if
    /// Screen.height were 800, guiY 480 would become a touch at y 320.
    /// </summary>
    static Touch At(float guiX, float guiY, TouchPhase phase)
    {
        return new Touch(new Vector2(guiX, Screen.height - guiY), phase);
    }

    // Sticks and movement
    [Fact]
    public void StickTouchesWriteStepsAndAFingerLiftedOffTheBaseResetsThem()
    {
        Scene.Fresh();
        Scene.Build(() =>
        {
            Scene.Go("Left stick", Vector3.zero, typeof(CustomJoystick));
            // Only the flag differs between the two sticks, and it makes the second one answer
            // touches on the right part of the screen and write the RX/RY pair.
            Scene.Go("Right stick", Vector3.zero, typeof(CustomJoystick)).GetComponent<CustomJoystick>().RightJoy = true;
        });
        Host.Step();
        // A single moving touch in the left stick's area gives -1 on both left axes.
        Host.SetTouches(At(280, 480, TouchPhase.Moved));
        Host.Step();
        Assert.Equal(-1, Connector.JoyInputX);
        Assert.Equal(-1, Connector.JoyInputY);
        // The second touch lies 180 pixels right of 0.7 of the screen width, which only the right
        // stick takes. Two simultaneous touches are expected to set both sticks in the same frame.
        Host.SetTouches(At(20, 520, TouchPhase.Moved), At(Screen.width * 0.7f + 180, 700, TouchPhase.Moved));
        Host.Step();
        Assert.Equal(2, Connector.JoyInputX);
        Assert.Equal(0, Connector.JoyInputY);
        Assert.Equal(0, Connector.JoyInputRX);
        Assert.Equal(2, Connector.JoyInputRY);
        // A finger that moves far off the stick base keeps the last step, 2, rather than clearing
        // it.
        Host.SetTouches(At(600, 100, TouchPhase.Moved));
        Host.Step();
        Assert.Equal(2, Connector.JoyInputX);
        // Only the Ended phase resets the axis. The touches are cleared after that step, so the 0
        // checked next comes from the lift and not from the empty touch list.
        Host.SetTouches(At(600, 100, TouchPhase.Ended));
        Host.Step();
        Host.SetTouches();
        Assert.Equal(0, Connector.JoyInputX);
    }

    [Fact]
    public void PlayerWalksRunsStrafesAndTurnsByStickAndKeys()
    {
        Scene.Fresh();
        Scene.Village();
        Transform player = GameObject.FindWithTag("Player").transform;
        player.position = new Vector3(-20, 0, 0);
        // A negative JoyInputY walks the player forward along +z. One step for -1 carries about 3
        // units over the first run of frames, and -2 is a run: 50 more frames add about 6 units,
        // which brings z to roughly 9.
        Connector.JoyInputY = -1;
        Host.Step(51);
        Assert.Equal(3f, player.position.z, 1);
        Connector.JoyInputY = -2;
        Host.Step(50);
        Assert.InRange(player.position.z, 8.8f, 9.1f);
        Connector.JoyInputY = 0;
        // A positive JoyInputX moves the player toward negative x.
        Connector.JoyInputX = 1;
        Host.Step(10);
        Assert.True(player.position.x < -20);
        Connector.JoyInputX = 0;
        // Fifty frames of RX -1 turn the yaw by about 49 to 50 degrees, which is close to one
        // degree a frame.
        Connector.JoyInputRX = -1;
        Host.Step(50);
        Connector.JoyInputRX = 0;
        Assert.InRange(player.localEulerAngles.y, 48.9f, 50.1f);
        player.rotation = Quaternion.Euler(0, 180, 0);
        Connector.JoyInputRY = 1;
        Host.Step(100);
        Connector.JoyInputRY = 0;
        // localRotation.x is a quaternion component, not an angle. For a pure pitch, 0.55 to 0.62
        // is about 67 to 77 degrees, which is the result of pushing RY positive for 100 frames.
        Assert.InRange(GameObject.FindWithTag("MainCamera").transform.localRotation.x, 0.55f, 0.62f);

        player.rotation = Quaternion.identity;
        player.position = new Vector3(-20, 0, 0);
        Host.Step(6);
        // Keys give the same speeds as the stick. W with Shift held for 50 frames runs about 6
        // units, matching the JoyInputY -2 run above.
        Host.Hold("w", true);
        Host.Hold(KeyCode.LeftShift, true);
        Host.Step(50);
        Host.Hold("w", false);
        Host.Hold(KeyCode.LeftShift, false);
        Assert.InRange(player.position.z, 5.8f, 6.1f);
        Host.Step(6);
        // D alone strafes toward +x by roughly 2.1 to 2.4 units in 50 frames.
        Host.Hold("d", true);
        Host.Step(50);
        Host.Hold("d", false);
        Assert.InRange(player.position.x, -17.9f, -17.6f);
    }

    [Fact]
    public void CursorSpeedSetsTheWalkingSpeed()
    {
        Scene.Fresh();
        // The sensitivity is set only while the village is built and is put back to 1 before
        // walking. The slower backward walk checked below therefore depends on the value read at
        // build time.
        UMStats.Sens = 2;
        Scene.Village();
        UMStats.Sens = 1;
        Transform player = GameObject.FindWithTag("Player").transform;
        player.position = new Vector3(-20, 0, 0);
        Host.Hold("s", true);
        Host.Step(50);
        Host.Hold("s", false);
        // Holding S for 50 frames ends near z -1.85, which means backward walking is expected
        // slower than the 3 units of forward walking.
        Assert.InRange(player.position.z, -1.9f, -1.8f);
    }

    // Touch helpers
    [Fact]
    public void TapsSendClickOrMoveTheMarkerButNotOnTheSticks()
    {
        Scene.Fresh();
        GameObject marker = null, crate = null;
        Scene.Build(() =>
        {
            Scene.Go("Camera", new Vector3(0, 0, -3), typeof(Camera)).tag = "MainCamera";
            // The crate sits at the origin, straight in front of the camera at z -3. A tap at the
            // screen centre is expected to hit it.
            crate = Scene.Go("Crate", Vector3.zero, typeof(Collider), typeof(ElementInterface));
            crate.GetComponent<ElementInterface>().SetVal = 7;
            marker = Scene.Go("Marker", new Vector3(9, 9, 9));
            ClickToObject taps = Scene.Go("Taps", Vector3.zero, typeof(ClickToObject)).GetComponent<ClickToObject>();
            taps.Mode = Mod.ClickAndMove;
            taps.MoveObject = marker.transform;
            // The stick object is registered as an exception area, so taps inside its rectangle
            // are ignored.
            taps.ExeptionRectObject[0] = Scene.Go("Stick", Vector3.zero, typeof(CustomJoystick));
        });
        Host.Step();
        Host.SetTouches(new Touch(new Vector2(Screen.width / 2, Screen.height / 2), TouchPhase.Ended));
        Host.Step();
        // The marker is expected at the hit point, half a unit in front of the crate's centre on
        // the camera side. MenState is expected to stay 0.
        Assert.Equal(new Vector3(0, 0, -0.5f), marker.transform.position);
        Assert.Equal(0, GameStat.MenState);

        // The crate is moved to a point that projects into the stick's area. The marker is put
        // back at (9, 9, 9) so any movement would show.
        crate.transform.position = new Vector3(-2, -0.8f, 0);
        marker.transform.position = new Vector3(9, 9, 9);
        Vector3 onStick = Camera.main.WorldToScreenPoint(crate.transform.position);
        // This checks a precondition: the crate's projected point, flipped to GUI space, must lie
        // in the lower-left square whose side is half the screen height. Otherwise the check at
        // the end would not prove that the exception area blocks the tap.
        Assert.True(new Rect(0, Screen.height * 0.5f, Screen.height * 0.5f, Screen.height * 0.5f).Contains(new Vector2(onStick.x, Screen.height - onStick.y)));
        Host.SetTouches(new Touch(onStick, TouchPhase.Ended));
        Host.Step();
        Host.SetTouches();
        Assert.Equal(new Vector3(9, 9, 9), marker.transform.position);
    }

    [Fact]
    public void ScreenButtonsArrowsAndTheAttackButton()
    {
        Scene.Fresh();
        Scene.Build(() =>
        {
            // The stats object carries the texture that the attack button draws with. The checks
            // below find that button in Host.Drawn by the texture name.
            Scene.Go("Stats", Vector3.zero, typeof(UMStats)).GetComponent<UMStats>().ButtonPicture = Scenes.Tex("button");
            Scene.Go("Player", Vector3.zero).tag = "Player";
            MTButtons buttons = Scene.Go("Buttons", Vector3.zero, typeof(MTButtons)).GetComponent<MTButtons>();
            // Button 0 is placed at 80% of the screen width and 10% of the height. Its rectangle
            // is assumed to start there, so the touch below lands 10 pixels inside it.
            buttons.ButtonPlaces[0] = new Vector2(0.8f, 0.1f);
            ArrowsJS arrows = Scene.Go("Arrows", Vector3.zero, typeof(ArrowsJS)).GetComponent<ArrowsJS>();
            arrows.ArrowU = Scenes.Tex("arrow_up");
            AttackButton attack = Scene.Go("Attack", Vector3.zero, typeof(AttackButton)).GetComponent<AttackButton>();
            attack.ButtonInsertX = 0.5f;
            attack.ButtonInsertY = 0.5f;
        });
        Host.Step();
        Host.SetTouches(At(Screen.width * 0.8f + 10, Screen.height * 0.1f + 10, TouchPhase.Began));
        Host.Step();
        Host.SetTouches();
        // One touch keeps button 0 reporting true for the press frame and the next three frames,
        // and it reads false on the frame after that.
        Assert.True(MTButtons.Button(0));
        Host.Step(3);
        Assert.True(MTButtons.Button(0));
        Host.Step();
        Assert.False(MTButtons.Button(0));

        Assert.NotNull(Host.Drawn.Find(d => d.Texture == "arrow_up"));
        // The arrows are drawn only while the game is not paused.
        UMStats.Paused = true;
        Host.Step();
        Assert.Null(Host.Drawn.Find(d => d.Texture == "arrow_up"));
        UMStats.Paused = false;

        Assert.Null(Host.Drawn.Find(d => d.Texture == "button"));
        // The attack button is drawn only once the right-hand item, PlayerCanAttack and
        // PlayerAttack are set as here. Before that, the button texture is absent from Host.Drawn.
        WItem.ItemInRightHand = 3;
        Connector.PlayerCanAttack = true;
        Connector.PlayerAttack = 0;
        Host.Step();
        Assert.NotNull(Host.Drawn.Find(d => d.Texture == "button"));
        Host.Click(Screen.width * 0.5f + 5, Screen.height * 0.5f + 5);
        Host.Step();
        // A click inside the button, which is centred by the 0.5 insets, sets PlayerAttack to 10.
        Assert.Equal(10f, Connector.PlayerAttack);
        // This restores the static item state so later tests do not start with item 3 in hand.
        WItem.ResetState();
    }

    [Fact]
    public void ArrowTouchesWalkThePlayerAndLiftingStopsHim()
    {
        Scene.Fresh();
        Scene.Village(() => Scene.Go("Arrows", Vector3.zero, typeof(ArrowsJS)));
        Transform player = GameObject.FindWithTag("Player").transform;
        player.position = new Vector3(-20, 0, 0);
        // The touch lies in the up arrow's area. For 51 frames it walks the player about 3 units
        // forward with no sideways drift.
        Host.SetTouches(At(Screen.width * 0.16f, Screen.height * 0.63f + 10, TouchPhase.Stationary));
        Host.Step(51);
        Assert.InRange(player.position.z, 2.9f, 3f);
        Assert.Equal(-20f, player.position.x, 2);
        // A touch in the right arrow's area strafes about 2.2 units toward +x. Z is allowed to
        // creep up to 3.4, so some forward motion may remain.
        Host.SetTouches(At(Screen.width * 0.26f, Screen.height * 0.8f + 10, TouchPhase.Moved));
        Host.Step(51);
        Assert.InRange(player.position.x, -17.9f, -17.6f);
        Assert.InRange(player.position.z, 3f, 3.4f);
        Host.SetTouches(At(Screen.width * 0.26f, Screen.height * 0.8f + 10, TouchPhase.Ended));
        // After an Ended touch and a few frames, the player is expected to stay still even with
        // the touches cleared.
        Host.Step(8);
        Host.SetTouches();
        Vector3 stopped = player.position;
        Host.Step(20);
        Assert.Equal(stopped, player.position);
    }

    // Day and night
    [Fact]
    public void ClockSunLightAndCloudsFollowTheTimeOfDay()
    {
        Scene.Fresh();
        Light sun = null;
        Material sky = new Material();
        Scene.Build(() =>
        {
            sun = Scene.Go("Sun", Vector3.zero, typeof(Light)).GetComponent<Light>();
            InGameTime clock = Scene.Go("Clock", Vector3.zero, typeof(InGameTime)).GetComponent<InGameTime>();
            // One second per game minute makes the clock advance quickly enough to check within a
            // few hundred steps.
            clock.SecondsInOneMinute = 1;
            clock.ShowTime = true;
            clock.Sun = sun;
            clock.SkyBox = sky;
        });
        // Minutes and the next-minute counter are statics, so they are zeroed before stepping.
        InGameTime.CurMins = 0;
        InGameTime.NextMin = 0;
        Host.Step(250);
        Assert.NotNull(Host.Find("10:5"));
        // The sun's pitch follows the clock. At the time checked above it sits between 61 and 61.5
        // degrees.
        Assert.InRange(sun.transform.eulerAngles.x, 61f, 61.5f);

        InGameTime.CurHours = 18;
        Host.Step(100);
        Assert.True(sun.intensity < 1);
        // In the evening the sun dims, and the skybox exposure is set to the same value as the
        // light intensity.
        Assert.Equal(sun.intensity, sky.GetFloat("_Exposure"));
        float clouds = Shader.GetGlobalFloat("ls_cloudthickness");
        bool changed = false;
        // The roll-over from 22:59 is repeated 30 times, and the flag is OR-ed each time. A change
        // in cloud thickness after any one of them passes the test.
        for (int i = 0; i < 30; i++)
        {
            InGameTime.CurHours = 22;
            InGameTime.CurMins = 59;
            InGameTime.NextMin = 0;
            Host.Step();
            changed |= Shader.GetGlobalFloat("ls_cloudthickness") != clouds;
        }
        Assert.True(changed);
        InGameTime.CurHours = 23;
        InGameTime.CurMins = 59;
        InGameTime.NextMin = 0;
        Host.Step(2);
        // 23:59 wraps to 0:00 within two steps, and at midnight the sun's pitch is 335 degrees.
        Assert.Equal(0, InGameTime.CurHours);
        Assert.Equal(0, InGameTime.CurMins);
        Assert.Equal(335f, sun.transform.eulerAngles.x, 1);
        InGameTime.CurHours = 7;
        float dim = sun.intensity;
        Host.Step(10);
        Assert.True(sun.intensity > dim);
    }

    // View helpers
    [Fact]
    public void OnlyTheCameraNearestThePlayerIsOn()
    {
        Scene.Fresh();
        Camera[] cams = new Camera[5];
        GameObject player = null;
        Scene.Build(() =>
        {
            player = Scene.Go("Player", Vector3.zero);
            CamControl control = Scene.Go("Cameras", Vector3.zero, typeof(CamControl)).GetComponent<CamControl>();
            // The five cameras sit 10 units apart on the x axis, at x 0, 10, 20, 30 and 40.
            for (int i = 0; i < 5; i++) cams[i] = Scene.Go("Cam" + i, new Vector3(10 * i, 0, 0), typeof(Camera)).GetComponent<Camera>();
            control.Cam1 = cams[0]; control.Cam2 = cams[1]; control.Cam3 = cams[2]; control.Cam4 = cams[3]; control.Cam5 = cams[4];
        });
        // The cached player is a static, so it is cleared first. A step with no tagged player must
        // then pass without logged errors.
        CamControl.Player = null;
        Host.Step();
        Scene.NoErrors();
        player.tag = "Player";
        Host.Step();
        // With the player at the origin, only Cam0 at x 0 is nearest and enabled.
        Assert.Equal(new[] { true, false, false, false, false }, System.Array.ConvertAll(cams, c => c.enabled));
        player.transform.position = new Vector3(41, 0, 0);
        Host.Step();
        // At x 41 the player is 1 unit from Cam4 and more than 10 units from every other camera,
        // so only Cam4 is on.
        Assert.Equal(new[] { false, false, false, false, true }, System.Array.ConvertAll(cams, c => c.enabled));
        CamControl.DisabledAll = true;
        Host.Step();
        // The flag is reset before the check, so the cameras stay off after the step that disabled
        // them.
        CamControl.DisabledAll = false;
        Assert.DoesNotContain(true, System.Array.ConvertAll(cams, c => c.enabled));
    }

    [Fact]
    public void FollowLodHideAndSeededAppearance()
    {
        Scene.Fresh();
        GameObject target = null, follower = null, near = null, far = null, mobile = null, player = null;
        Scene.Build(() =>
        {
            player = Scene.Go("Player", Vector3.zero);
            player.tag = "Player";
            target = Scene.Go("Boat", new Vector3(5, 0, 5));
            follower = Scene.Go("Flag", Vector3.zero, typeof(FollowTransform));
            follower.GetComponent<FollowTransform>().targetTransform = target.transform;
            follower.GetComponent<FollowTransform>().faceForward = true;
            near = Scene.Go("House", new Vector3(0, 0, 20), typeof(SimpleLOD));
            far = Scene.Go("House low", new Vector3(0, 0, 20));
            near.GetComponent<SimpleLOD>().ThisObject = near;
            near.GetComponent<SimpleLOD>().LODObject = far;
            mobile = Scene.Go("Web only", Vector3.zero, typeof(HideOnPlatform));
            mobile.GetComponent<HideOnPlatform>().Mode = Mde.HideOnAllMobile;
        });
        target.transform.rotation = Quaternion.Euler(0, 90, 0);
        target.transform.position = new Vector3(7, 0, 7);
        // One step copies both the target's new position and its 90 degree yaw onto the follower.
        Host.Step();
        Assert.Equal(new Vector3(7, 0, 7), follower.transform.position);
        Assert.Equal(90f, follower.transform.eulerAngles.y, 1);
        // The house is 20 units from the player at the origin, so the detailed model is shown. At
        // 40 units, after the player moves to z -20, the low model is shown instead.
        Assert.True(near.activeSelf && !far.activeSelf);
        player.transform.position = new Vector3(0, 0, -20);
        Host.Step(6);
        Assert.True(!near.activeSelf && far.activeSelf);
        // The object stays visible while the host is not a mobile platform.
        Assert.True(mobile.activeSelf);
        Host.MobilePlatform = true;
        // A new object is built after the platform flag is set. Its mode is set before the first
        // step, which is when the object is expected to hide.
        Scene.Build(() => mobile = Scene.Go("Web only", Vector3.zero, typeof(HideOnPlatform)));
        mobile.GetComponent<HideOnPlatform>().Mode = Mde.HideOnAllMobile;
        Host.Step();
        Assert.False(mobile.activeSelf);

        bool[] shown = new bool[2];
        for (int run = 0; run < 2; run++)
        {
            // Both runs use the same level seed and a 50 percent chance. The object's visibility
            // must therefore match between runs, whichever way the roll falls.
            UMHar.LevelSeed = 12;
            GameObject tree = null;
            Scene.Build(() =>
            {
                tree = Scene.Go("Tree", Vector3.zero, typeof(RandomObject));
                tree.GetComponent<RandomObject>().ChanseOnAppear = 50;
            });
            Host.Step();
            shown[run] = tree.activeSelf;
        }
        Assert.Equal(shown[0], shown[1]);
    }

    [Fact]
    public void SimpleMovingFliesPopsUpSpinsAndLooksAtThePlayer()
    {
        Scene.Fresh();
        SimpleMoving fly = null, pop = null, spin = null, look = null;
        GameObject player = null;
        Scene.Build(() =>
        {
            player = Scene.Go("Player", new Vector3(0, 0, -10));
            player.tag = "Player";
            fly = Scene.Go("Bird", new Vector3(10, 5, 0), typeof(SimpleMoving)).GetComponent<SimpleMoving>();
            fly.Move = Motion.FlyAround;
            fly.ObjectToRotateAround = Scene.Go("Tower", Vector3.zero);
            fly.RotateAroundSpeed = 90;
            pop = Scene.Go("Mole", new Vector3(0, 2, 5), typeof(SimpleMoving)).GetComponent<SimpleMoving>();
            pop.Move = Motion.Popup;
            pop.RotateAroundSpeed = 5;
            spin = Scene.Go("Mill", Vector3.zero, typeof(SimpleMoving)).GetComponent<SimpleMoving>();
            spin.Move = Motion.Rotation;
            spin.RotateAroundSpeed = 30;
            look = Scene.Go("Owl", new Vector3(10, 0, -10), typeof(SimpleMoving)).GetComponent<SimpleMoving>();
            look.Move = Motion.LookAtPlayer;
        });
        // Before any step, the popup object already sits at y -3, which is 5 units below the
        // height of 2 where it was placed.
        Assert.Equal(-3f, pop.transform.position.y);
        Host.Step(50);
        // The bird circles the tower at radius 10 and height 5. At 90 degrees a second, a quarter
        // turn from (10, 5, 0) ends at z -10, assuming the fifty steps to a second that the 15 *
        // 50 wait in LevelTests also uses.
        Assert.Equal(10f, Vector3.Distance(fly.transform.position, new Vector3(0, 5, 0)), 2);
        Assert.Equal(-10f, fly.transform.position.z, 1);
        Assert.True(pop.transform.position.y > -1 && pop.transform.position.y < 2);
        Assert.True(spin.transform.eulerAngles.z > 0);
        // The owl is directly +x of the player, so looking at the player means facing -x, which is
        // a yaw of 270 degrees.
        Assert.Equal(270f, look.transform.eulerAngles.y, 1);

        // Two triggers in the same frame leave the mover off, and a trigger after 100 steps turns
        // it on.
        spin.Trigger();
        spin.Trigger();
        Assert.False(spin.On);
        Host.Step(100);
        spin.Trigger();
        Assert.True(spin.On);
    }
}
