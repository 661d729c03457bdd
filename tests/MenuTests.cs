/*
 * Drives the cannon game's main menu through the Scene and Host helpers. Each test resets shared
 * state with Scene.Fresh, then seeds PlayerPrefs or static fields and builds either the menu or a
 * small test scene. It then clicks, presses keys or steps frames, and checks GameStat, Val,
 * PlayerPrefs and what Host recorded. All state lives in statics, so every test starts with
 * Scene.Fresh and depends on the test parallelization that Scene disables.
 */
using UnityEngine;
using Xunit;

/// <summary>The cannon game's main menu.</summary>
public class MenuTests
{
    // Level select
    [Fact]
    public void LevelSelectShowsTheOpenedLevelsAndLoadsTheChosenOne()
    {
        Scene.Fresh();
        // With two levels opened, the list shows buttons up to "3" but not "4". Choosing "3"
        // stores the zero-based 2 in mainQuest[0] and loads FF_main in state 30, leaving the saved
        // progress unchanged.
        PlayerPrefs.SetFloat("levelsOpened", 2);
        Scene.Men();
        Scene.Click("Levels");
        Assert.NotNull(Host.Find("3"));
        Assert.Null(Host.Find("4"));
        Scene.Click("3");
        Assert.Equal(2, GameStat.mainQuest[0]);
        Assert.Equal("FF_main", Host.SceneRequested);
        Assert.Equal(30, GameStat.MenState);
        Assert.Equal(2f, PlayerPrefs.GetFloat("levelsOpened"));
        Scene.NoErrors();
    }

    [Fact]
    public void NextLevelRaisesProgressOnlyOnTheStepItGuards()
    {
        Scene.Fresh();
        GameStat.levelsOpened = 0;
        // Starting from 0, finishing level 10 raises progress to 1. The same call again leaves it
        // at 1, so a repeated level gives no second raise.
        Val.NextLevel(10);
        Assert.Equal(1, GameStat.levelsOpened);
        Val.NextLevel(10);
        Assert.Equal(1, GameStat.levelsOpened);
        Assert.Equal(1f, PlayerPrefs.GetFloat("levelsOpened"));

        // From 16, finishing level 108 raises progress to 17, and the test expects state 31 and
        // the scene "SLevel_8".
        GameStat.levelsOpened = 16;
        Val.NextLevel(108);
        Assert.Equal(17, GameStat.levelsOpened);
        Assert.Equal(31, GameStat.MenState);
        Assert.Equal("SLevel_8", Host.SceneRequested);

        // Level 6 requests the "men" scene and keeps the menu state as it was, here 20.
        GameStat.MenState = 20;
        Host.SceneRequested = null;
        Val.NextLevel(6);
        Assert.Equal("men", Host.SceneRequested);
        Assert.Equal(20, GameStat.MenState);

        // Level 77 requests no scene and only records 77 as the current quest.
        Host.SceneRequested = null;
        Val.NextLevel(77);
        Assert.Null(Host.SceneRequested);
        Assert.Equal(77, GameStat.mainQuest[0]);
    }

    [Fact]
    public void DefendAndBattleListsAndTheSecretLevelFollowProgress()
    {
        Scene.Fresh();
        // With fifteen levels opened, state 1 offers no "S" secret button and state 2 lists a "5".
        // State 450 lists "2" but not "3".
        PlayerPrefs.SetFloat("levelsOpened", 15);
        Scene.Men();
        GameStat.MenState = 1;
        Host.Step();
        Assert.Null(Host.Find("S"));
        GameStat.MenState = 2;
        Host.Step();
        Assert.NotNull(Host.Find("5"));
        GameStat.MenState = 450;
        Host.Step();
        Assert.NotNull(Host.Find("2"));
        Assert.Null(Host.Find("3"));

        // With no levels opened but secretL set to 3, state 1 lists no "2" yet offers "S".
        // Choosing "S" loads "SLevel_1" in state 31.
        Scene.Fresh();
        PlayerPrefs.SetFloat("secretL", 3);
        Scene.Men();
        GameStat.MenState = 1;
        Host.Step();
        Assert.Null(Host.Find("2"));
        Scene.Click("S");
        Assert.Equal("SLevel_1", Host.SceneRequested);
        Assert.Equal(31, GameStat.MenState);
    }

    [Fact]
    public void EscapeGoesBackToTheTopMenuAndQuitsFromThere()
    {
        Scene.Fresh();
        Scene.Men();
        // The first Escape from the level list only returns to state 0 and does not quit. After
        // ten more frames, a second Escape at the top menu requests quitting.
        Scene.Click("Levels");
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.Equal(0, GameStat.MenState);
        Assert.False(Host.QuitRequested);
        Host.Step(10);
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.True(Host.QuitRequested);
    }

    // Upgrade shop
    [Fact]
    public void ShopBuysARamrodTierAndSavesOnBack()
    {
        Scene.Fresh();
        // From 1500 points, the 1000 tier leaves 500, so the 1500 tier is refused and the label
        // reads "500/500". Both values appear in PlayerPrefs after Back returns to state 0.
        PlayerPrefs.SetFloat("currentScore", 1500);
        Scene.Men();
        Scene.Click("Shop");
        Scene.Click("Buy 1000");
        Assert.Equal(1, Val.Ramrod);
        Assert.Equal(500, GameStat.points);
        Scene.Click("Buy 1500");
        Assert.Equal(1, Val.Ramrod);
        Assert.Equal(500, GameStat.points);
        Assert.Equal("500/500", GameObject.Find("Points").GetComponent<TextMesh>().text);
        Scene.Click("Back");
        Assert.Equal(0, GameStat.MenState);
        Assert.Equal(1f, PlayerPrefs.GetFloat("Ramrod"));
        Assert.Equal(500f, PlayerPrefs.GetFloat("currentScore"));
        Scene.NoErrors();
    }

    [Fact]
    public void PlatformThenSwivelBaseWhichNeedsAPlatform()
    {
        Scene.Fresh();
        // Starting with 4500 points, the swivel base in state 41 shows "Need a bigger platform"
        // and buys nothing. Two platform buys reach level 2 and show "You have this item". The
        // base at 2000 then leaves 4500 - 1000 - 1000 - 2000 = 500, and Escape saves both levels.
        PlayerPrefs.SetFloat("currentScore", 4500);
        Scene.Men();
        GameStat.MenState = 41;
        Host.Step();
        Scene.Click("Need a bigger platform");
        Assert.Equal(0, Val.BaseR);
        GameStat.MenState = 40;
        Host.Step();
        Scene.Click("Buy (1000 points)");
        Scene.Click("Buy (1000 points)");
        Assert.Equal(2, Val.platform);
        Assert.NotNull(Host.Find("You have this item"));
        GameStat.MenState = 41;
        Host.Step();
        Scene.Click("Buy (2000 points)");
        Assert.Equal(1, Val.BaseR);
        Assert.Equal(500, GameStat.points);
        Host.Press(KeyCode.Escape);
        Host.Step();
        Assert.Equal(0, GameStat.MenState);
        Assert.Equal(2f, PlayerPrefs.GetFloat("platform"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("BaseR"));
    }

    [Fact]
    public void RingsUnicornCulverinAndAmmoBuyOnceWithEnoughPoints()
    {
        Scene.Fresh();
        // From 7000 points, the rings cost 1000 and open message state 501 until it is tapped back
        // to 42. The unicorn costs 3000 twice, leaving 0. At 0, the 5000 culverin and the 1000
        // ammo tier are refused; ammo sells once points are set to 1000.
        PlayerPrefs.SetFloat("currentScore", 7000);
        Scene.Men();
        GameStat.MenState = 42;
        Host.Step();
        Assert.NotNull(GameObject.Find("CEnf_magaz(Clone)"));
        Scene.Click("Buy (1000 points)");
        Assert.Equal(1, Val.EnfC);
        Assert.Equal(501, GameStat.MenState);
        Scene.Click("Now you can use extra powder charge! (tap here to continue)");
        Assert.Equal(42, GameStat.MenState);

        GameStat.MenState = 43;
        Host.Step();
        Scene.Click("Buy (3000 points)");
        Assert.Equal(1, Val.CanT);
        Assert.NotNull(GameObject.Find("Unicorn_l_magaz(Clone)"));
        Scene.Click("Buy (3000 points)");
        Assert.Equal(2, Val.CanT);
        Assert.Equal(0, GameStat.points);

        GameStat.MenState = 44;
        Host.Step();
        Scene.Click("Buy (5000 points)");
        Assert.Equal(0, Val.Culevr);
        GameStat.MenState = 45;
        Host.Step();
        Scene.Click("Buy 1000");
        Assert.Equal(0, Val.Ammo);
        GameStat.points = 1000;
        Scene.Click("Buy 1000");
        Assert.Equal(1, Val.Ammo);
        Assert.NotNull(Host.Find("More ammo, lvl 1"));
    }

    // Cannon list
    [Fact]
    public void CannonListPreviewsAndEquipsTheChosenCannon()
    {
        Scene.Fresh();
        // The naval cannon is previewed at start, and one unicorn part shows as "1/2 Unicorn
        // cannon". Choosing Culverin sets CurrCann to 2 and swaps the preview model. Equip then
        // saves 2 and hides its own button.
        PlayerPrefs.SetFloat("CanT", 1);
        PlayerPrefs.SetFloat("Culevr", 1);
        Scene.Men();
        Assert.NotNull(GameObject.Find("Naval_cannon(Clone)"));
        Scene.Click("Cannons");
        Assert.NotNull(Host.Find("Naval cannon"));
        Assert.NotNull(Host.Find("1/2 Unicorn cannon"));
        Assert.Null(Host.Find("Unicorn cannon"));
        Scene.Click("Culverin");
        Assert.Equal(2, Val.CurrCann);
        Assert.Null(GameObject.Find("Naval_cannon(Clone)"));
        Assert.NotNull(GameObject.Find("Culverin(Clone)"));
        Scene.Click("Equip");
        Assert.Equal(2, Val.EqippedCann);
        Assert.Equal(2f, PlayerPrefs.GetFloat("EqippedCann"));
        Assert.Null(Host.Find("Equip"));
    }

    // Stars
    [Fact]
    public void StarsComeFromTheSavedScoresAndAddUpOnTheStarsPage()
    {
        Scene.Fresh();
        // Saved scores of 400, 200 and 100 give 3, 2 and 1 stars, and the unscored level 4 gives
        // 0. The Stars page sums these to "6/54" and draws six stars; a tap at 60% width and
        // mid-height opens Val.FullV.
        PlayerPrefs.SetFloat("LvlScore_1", 400);
        PlayerPrefs.SetFloat("LvlScore_2", 200);
        PlayerPrefs.SetFloat("LvlScore_3", 100);
        Scene.Men();
        Main_Interface menu = GameObject.Find("Main_Interface").GetComponent<Main_Interface>();
        Assert.Equal(3, menu.StarsGameObjects[1].GetComponent<ThreeStars>().GetStars());
        Assert.Equal(2, menu.StarsGameObjects[2].GetComponent<ThreeStars>().GetStars());
        Assert.Equal(1, menu.StarsGameObjects[3].GetComponent<ThreeStars>().GetStars());
        Assert.Equal(0, menu.StarsGameObjects[4].GetComponent<ThreeStars>().GetStars());
        Scene.Click("Stars");
        Assert.NotNull(Host.Find("6/54"));
        Assert.Equal(6, Host.Drawn.FindAll(d => d.Texture == "star").Count);
        Host.Click(Screen.width * 0.6f, Screen.height * 0.5f);
        Host.Step();
        Assert.Equal(new[] { Val.FullV }, Host.OpenedUrls);
    }

    [Fact]
    public void StarsHidesTheStarsBelowTheirThresholds()
    {
        Scene.Fresh();
        // Stars reads the int key "LevelScore_", not the float "LvlScore_" keys used above. A
        // score of 250 passes the 100 and 200 thresholds but not 300.
        PlayerPrefs.SetInt("LevelScore_1", 250);
        Stars stars = null;
        Scene.Build(() =>
        {
            Scene.Go("Coins", Vector3.zero, typeof(CoinsHandler));
            stars = Scene.Go("Stars", Vector3.zero, typeof(Stars)).GetComponent<Stars>();
            stars.ShowOnQuest = 1;
            stars.PoitsForStars = new Vector3(100, 200, 300);
            for (int i = 0; i < 3; i++) stars.c[i] = Scene.Go("Star" + i, Vector3.zero);
        });
        Host.Step();
        Assert.True(stars.c[0].activeSelf);
        Assert.True(stars.c[1].activeSelf);
        Assert.False(stars.c[2].activeSelf);
    }

    // Menu elements
    static UniButton Button(Md mode, string target)
    {
        // Builds a "Go" button that appears in state 2 and, when pressed, sets state 5 and
        // Stat.AP1 to 7. Its sizes are screen fractions, and Mode with HTTPOrScene chooses what a
        // press does.
        UniButton b = Scene.Go("Button", Vector3.zero, typeof(UniButton)).GetComponent<UniButton>();
        b.ButtonName = "Go";
        b.AppearIfMenuStatus = 2;
        b.MenuStatusIfPressed = 5;
        b.AdditionalParameter = 7;
        b.ButtonWidth = 0.3f;
        b.ButtonHigh = 0.1f;
        b.InsertButtonWidth = 0.1f;
        b.Mode = mode;
        b.HTTPOrScene = target;
        return b;
    }

    [Fact]
    public void UniButtonSlidesInAtItsStateAndSetsStateAndParameterWhenClicked()
    {
        Scene.Fresh();
        Scene.Build(() => Button(Md.Button, ""));
        // The button's x grows between frame 10 and frame 110 yet stays under 0.1 of the screen
        // width, so it slides in from the left. After the click, state 5 no longer matches its
        // state 2, so the button disappears.
        GameStat.MenState = 2;
        Host.Step(10);
        float early = Host.Find("Go").Rect.x;
        Host.Step(100);
        float later = Host.Find("Go").Rect.x;
        Assert.True(early < later && later < 0.1f * Screen.width);
        Scene.Click("Go");
        Assert.Equal(5, GameStat.MenState);
        Assert.Equal(7, Stat.AP1);
        Assert.Null(Host.Find("Go"));
    }

    [Fact]
    public void UniButtonModesOpenALinkLoadASceneAndShowTheScore()
    {
        Scene.Fresh();
        UniButton score = null;
        Scene.Build(() =>
        {
            // The three buttons sit at different heights. Link opens its URL and keeps state 2,
            // LoadScene requests "men", and Score draws CurScore, here "42".
            Button(Md.Link, "http://example.invalid/full");
            UniButton menu = Button(Md.LoadScene, "men");
            menu.ButtonName = "Menu";
            menu.InsertButtonHigh = 0.3f;
            score = Button(Md.Score, "");
            score.InsertButtonHigh = 0.6f;
            score.ButtonName = "Score";
        });
        GameStat.MenState = 2;
        CoinsHandler.CurScore = 42;
        Host.Step(10);
        Scene.Click("Go");
        Assert.Equal(new[] { "http://example.invalid/full" }, Host.OpenedUrls);
        Assert.Equal(2, GameStat.MenState);
        Scene.Click("Menu");
        Assert.Equal("men", Host.SceneRequested);
        Host.Step(6);
        Assert.NotNull(Host.Find("42"));
    }

    [Fact]
    public void UniButtonStaysAboveOrBelowItsStateWithTheDoNotDisappearFlags()
    {
        Scene.Fresh();
        Scene.Build(() =>
        {
            // All three buttons belong to state 2. At state 3 only "More" and "Always" remain, and
            // at state 1 only "Less" and "Always" remain.
            Button(Md.Picture, "").ButtonName = "More";
            Button(Md.Picture, "").ButtonName = "Less";
            Button(Md.Picture, "").ButtonName = "Always";
        });
        UniButton[] buttons = (UniButton[])Object.FindObjectsOfType(typeof(UniButton));
        buttons[0].DoNotDisappearIfMore = true;
        buttons[1].DoNotDisappearIfLess = true;
        buttons[2].DoNotDisappearIfMore = true;
        buttons[2].DoNotDisappearIfLess = true;
        GameStat.MenState = 3;
        Host.Step(10);
        Assert.NotNull(Host.Find("More"));
        Assert.Null(Host.Find("Less"));
        Assert.NotNull(Host.Find("Always"));
        GameStat.MenState = 1;
        Host.Step();
        Assert.Null(Host.Find("More"));
        Assert.NotNull(Host.Find("Less"));
        Assert.NotNull(Host.Find("Always"));
    }

    [Fact]
    public void UniTipShowsAtItsStateAndParameterUntilTapped()
    {
        Scene.Fresh();
        Scene.Build(() =>
        {
            // The tip needs both MenState 1 and AP1 2: it stays hidden at AP1 0 and shows at 2.
            // Tapping its text then hides it.
            UniTip tip = Scene.Go("Tip", Vector3.zero, typeof(UniTip)).GetComponent<UniTip>();
            tip.TipText = "Tap the cannon";
            tip.ShowIfMenState = 1;
            tip.ShowIfAPState = 2;
            tip.TipWidth = 0.5f;
            tip.TipHigh = 0.1f;
        });
        GameStat.MenState = 1;
        Stat.AP1 = 0;
        Host.Step();
        Assert.Null(Host.Find("Tap the cannon"));
        Stat.AP1 = 2;
        Host.Step();
        Scene.Click("Tap the cannon");
        Assert.Null(Host.Find("Tap the cannon"));
    }

    [Fact]
    public void ElementInterfaceShowsInItsStatesAndATapSetsItsStateAndDropsIt()
    {
        Scene.Fresh();
        GameObject element = null;
        Scene.Build(() =>
        {
            // The camera at z -3 faces the origin, so a touch ending at screen centre reaches the
            // element's collider through ClickToObject.
            Scene.Go("Camera", new Vector3(0, 0, -3), typeof(Camera)).tag = "MainCamera";
            Scene.Go("Taps", Vector3.zero, typeof(ClickToObject));
            element = Scene.Go("Sign", Vector3.zero, typeof(Collider), typeof(Rigidbody), typeof(ElementInterface));
            element.GetComponent<Rigidbody>().isKinematic = true;
            ElementInterface e = element.GetComponent<ElementInterface>();
            e.ShowAtStates = new int[] { 4 };
            e.SetVal = 40;
            e.ActivateGravity = true;
        });
        // The element has scale zero outside its states and scale one in state 4. A tap sets state
        // 40, and with ActivateGravity the kinematic body then falls below y 0 within ten frames.
        Host.Step();
        Assert.Equal(Vector3.zero, element.transform.localScale);
        GameStat.MenState = 4;
        Host.Step();
        Assert.Equal(Vector3.one, element.transform.localScale);
        Host.SetTouches(new Touch(new Vector2(Screen.width / 2, Screen.height / 2), TouchPhase.Ended));
        Host.Step();
        Host.SetTouches();
        Assert.Equal(40, GameStat.MenState);
        Host.Step(10);
        Assert.True(element.transform.position.y < 0);
    }

    [Fact]
    public void CamMovmentEasesTheCameraTowardTheStatesPoint()
    {
        Scene.Fresh();
        GameObject cam = null;
        Scene.Build(() =>
        {
            cam = Scene.Go("Camera", Vector3.zero, typeof(Camera));
            cam.tag = "MainCamera";
            CamMovment move = Scene.Go("CamMovment", Vector3.zero, typeof(CamMovment)).GetComponent<CamMovment>();
            // Only index 1 gets a point, at z 10. In state 0 the camera stays at the origin, and
            // twenty frames of state 1 move it past z 2 but short of 10.
            move.CamPositions[1] = Scene.Go("Shop view", new Vector3(0, 0, 10)).transform;
        });
        Host.Step(5);
        Assert.Equal(Vector3.zero, cam.transform.position);
        GameStat.MenState = 1;
        Host.Step(20);
        float z = cam.transform.position.z;
        Assert.True(z > 2 && z < 10);
    }
}
