/*
 * Tests CoinsHandler's four balances, item levels and level scores, together with the UniUpgrade
 * store entries and UpgradeEffect income. These all share static arrays that are saved in
 * PlayerPrefs. Helpers build a CoinsHandler with textures and two-language texts, seed the
 * balances and collect drawn labels. Store builds the scene and steps into state 6, where the
 * entries show.
 */
using UnityEngine;
using Xunit;

/// <summary>The coins and upgrades store.</summary>
public class StoreTests
{
    /// <summary>
    /// The panel follows the menu state by default and switches to its alternate layout at state 5.
    /// CantBuyUpgradeText is picked by GameStat.Lang, with 1 selecting the second text.
    /// </summary>
    static CoinsHandler Coins(ShowR show = ShowR.Four, ModeC mode = ModeC.MenState)
    {
        CoinsHandler coins = Scene.Go("Coins", Vector3.zero, typeof(CoinsHandler)).GetComponent<CoinsHandler>();
        coins.Show = show;
        coins.Mode = mode;
        coins.ShowAltAtMenState = 5;
        coins.Ramka = Scenes.Tex("frame");
        for (int i = 0; i < 4; i++) coins.ResourcesIcons[i] = Scenes.Tex("coin" + i);
        coins.CantBuyUpgradeText = new[] { "Not enough gold", "Мало золота" };
        return coins;
    }

    static void Balances(int gold, int ruby)
    {
        // Gold and ruby come from the arguments, while the third and fourth balances are fixed at
        // 3 and 2.
        PlayerPrefs.SetFloat("CoinsTotal", gold);
        PlayerPrefs.SetFloat("AlterCoinsTotal", ruby);
        PlayerPrefs.SetFloat("CoinsTotalA", 3);
        PlayerPrefs.SetFloat("CoinsTotalB", 2);
    }

    /// <summary>
    /// Returns the texts of every drawn label in the order Host recorded them.
    /// </summary>
    static string[] Labels() { return Host.Drawn.FindAll(d => d.Kind == "Label").ConvertAll(d => d.Text).ToArray(); }

    // Coins, items and scores
    [Fact]
    public void CoinsAreLoadedAtAwakeAndDrawnOnTheFourPanel()
    {
        Scene.Fresh();
        // Awake loads the balances, Item_5, LevelScore_3 and UniqueCoin_50 from PlayerPrefs. A
        // balance of 123456 is drawn as "123k", while ZeroCutter keeps 100000 as it is.
        Balances(123456, 7);
        PlayerPrefs.SetFloat("Item_5", 2);
        PlayerPrefs.SetInt("LevelScore_3", 40);
        PlayerPrefs.SetInt("UniqueCoin_50", 1);
        Scene.Build(() => Coins());
        GameStat.MenState = 1;
        Host.Step();
        Assert.Equal(new[] { 123456, 7, 3, 2 }, new[] { CoinsHandler.CoinsTotal[0], CoinsHandler.CoinsTotal[1], CoinsHandler.CoinsTotal[2], CoinsHandler.CoinsTotal[3] });
        Assert.Equal(2, CoinsHandler.Item[5]);
        Assert.Equal(40, CoinsHandler.LevelScore[3]);
        Assert.Equal(1, CoinsHandler.UniqueCoin[50]);
        Assert.Equal(new[] { "123k", "7", "3", "2" }, Labels());
        Assert.Equal(100000, CoinsHandler.ZeroCutter(100000));
    }

    [Fact]
    public void GivingTakingBuyingAndSellingSaveAtOnce()
    {
        Scene.Fresh();
        Scene.Build(() => Coins());
        // Each change is saved at once. Taking 150 from 100 is refused and leaves 100, taking 30
        // saves 70, and ruby has its own key.
        CoinsHandler.GiveCoin(100, 0);
        Assert.Equal(100f, PlayerPrefs.GetFloat("CoinsTotal"));
        CoinsHandler.TakeCoin(150, 0);
        Assert.Equal(100, CoinsHandler.CoinsTotal[0]);
        CoinsHandler.TakeCoin(30, 0);
        Assert.Equal(70f, PlayerPrefs.GetFloat("CoinsTotal"));
        CoinsHandler.GiveCoin(5, 1);
        Assert.Equal(5f, PlayerPrefs.GetFloat("AlterCoinsTotal"));

        CoinsHandler.Item[7] = 0;
        // Buying item 7 for 60 leaves 10 and saves level 1. A second try, 50 short, changes
        // nothing and posts the Lang 1 text to UMMessageLine; selling then saves level 0.
        CoinsHandler.BuyItem(7, 60, 0);
        Assert.Equal(1, CoinsHandler.Item[7]);
        Assert.Equal(10f, PlayerPrefs.GetFloat("CoinsTotal"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Item_7"));
        GameStat.Lang = 1;
        CoinsHandler.BuyItem(7, 60, 0);
        Assert.Equal(1, CoinsHandler.Item[7]);
        Assert.Equal("Мало золота", UMMessageLine.Message);
        CoinsHandler.SellItem(7);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Item_7"));
    }

    [Fact]
    public void EndLevelKeepsOnlyABetterScore()
    {
        Scene.Fresh();
        Scene.Build(() => Coins());
        CoinsHandler.CurScore = 80;
        // The later score of 30 is below 80, so both the static and the saved value stay 80.
        CoinsHandler.EndLevel(2);
        CoinsHandler.CurScore = 30;
        CoinsHandler.EndLevel(2);
        Assert.Equal(80, CoinsHandler.LevelScore[2]);
        Assert.Equal(80, PlayerPrefs.GetInt("LevelScore_2"));
    }

    [Fact]
    public void PanelsShowOneOrTwoBalancesAndTheAlternatePanelShowsTheSecondCoin()
    {
        Scene.Fresh();
        Balances(500, 7);
        // A One panel shows only gold at state 1. At the alternate state 5 it adds ruby, with
        // coin1 as the fourth drawn texture.
        Scene.Build(() => Coins(ShowR.One));
        GameStat.MenState = 1;
        Host.Step();
        Assert.Equal(new[] { "500" }, Labels());
        GameStat.MenState = 5;
        Host.Step();
        Assert.Equal(new[] { "500", "7" }, Labels());
        Assert.Equal("coin1", Host.Drawn.FindAll(d => d.Kind == "DrawTexture")[3].Texture);

        Scene.Fresh();
        Balances(500, 7);
        Scene.Build(() => Coins(ShowR.Two, ModeC.Always));
        Host.Step();
        Assert.Equal(new[] { "500", "7" }, Labels());
    }

    // Upgrade entries
    static UniUpgrade Entry(UpgradeSys system, int item, int cost, Vector2 levels)
    {
        // Shown at state 6, anchored at 10% width and 20% height; the prerequisite x of -1 lets
        // the entries below buy with nothing else owned.
        UniUpgrade entry = Scene.Go("Upgrade", Vector3.zero, typeof(UniUpgrade)).GetComponent<UniUpgrade>();
        entry.UpgradeSystem = system;
        entry.UpgradeItemNo = item;
        entry.UpgradeCost = cost;
        entry.UpgrLvlAndMaxLvl = levels;
        entry.ShowOnMenState = 6;
        entry.InsertPoint = new Vector2(0.1f, 0.2f);
        entry.UpgradeText = new[] { "Sharper blades", "Острее клинки" };
        entry.Ramka = Scenes.Tex("frame");
        entry.UpgradeButton = Scenes.Tex("buy");
        entry.PreviousSkillAndLvl = new Vector2(-1, 0);
        return entry;
    }

    static void Store(System.Action entries)
    {
        // Stat and the coins panel are built before the entries, and state 6 then matches
        // ShowOnMenState.
        Scene.Build(() =>
        {
            Scene.Go("Stat", Vector3.zero, typeof(Stat));
            Coins();
            entries();
        });
        GameStat.MenState = 6;
        Host.Step();
    }

    [Fact]
    public void SimpleEntryCostsByLevelBuysAndShowsMax()
    {
        Scene.Fresh();
        PlayerPrefs.SetFloat("CoinsTotal", 200);
        PlayerPrefs.SetFloat("Item_4", 2);
        UniUpgrade entry = null;
        Store(() =>
        {
            // Item 4 is at level 2 of 3, so the price shows as 50 × (2 + 1) = 150, and only level
            // objects 0 to 2 are active. Buying from 200 leaves 50 and reaches level 3, which
            // shows "Max" and removes the buy button.
            entry = Entry(UpgradeSys.Simple, 4, 50, new Vector2(0, 3));
            for (int i = 0; i < 4; i++) entry.ObjectsToShowOnLevel[i] = Scene.Go("Level" + i, Vector3.zero);
        });
        Assert.NotNull(Host.Find("150"));
        Assert.False(entry.ObjectsToShowOnLevel[3].activeSelf);
        Assert.True(entry.ObjectsToShowOnLevel[2].activeSelf);
        Host.Click(Host.Drawn.Find(d => d.Texture == "buy").Rect);
        Host.Step(2);
        Assert.Equal(3, CoinsHandler.Item[4]);
        Assert.Equal(50, CoinsHandler.CoinsTotal[0]);
        Assert.True(entry.ObjectsToShowOnLevel[3].activeSelf);
        Assert.NotNull(Host.Find("Max"));
        Assert.Null(Host.Drawn.Find(d => d.Texture == "buy"));
    }

    [Fact]
    public void ManyLevelsEntryNeedsItsPrerequisiteAndGreysWhenTooDear()
    {
        Scene.Fresh();
        PlayerPrefs.SetFloat("CoinsTotal", 40);
        UniUpgrade entry = null;
        Store(() =>
        {
            entry = Entry(UpgradeSys.ManyLevels, 4, 50, new Vector2(0, 5));
            // This entry needs item 3 at level 1. With none owned and 40 gold, it is hidden and
            // greyed. Once item 3 is 1 and gold is 60, "0lvl" shows, and a click buys level 1 for
            // 50, leaving 10.
            entry.PreviousSkillAndLvl = new Vector2(3, 1);
        });
        Assert.Null(Host.Find(" Sharper blades 0lvl"));
        Assert.Equal(Color.gray, entry.ButtonStyle.normal.textColor);
        CoinsHandler.Item[3] = 1;
        CoinsHandler.CoinsTotal[0] = 60;
        Host.Step();
        Assert.NotNull(Host.Find(" Sharper blades 0lvl"));
        Assert.NotEqual(Color.gray, entry.ButtonStyle.normal.textColor);
        Host.Click(Host.Find(" Sharper blades 0lvl").Rect);
        Host.Step(2);
        Assert.NotNull(Host.Find(" Sharper blades 1lvl"));
        Assert.Equal(1, CoinsHandler.Item[4]);
        Assert.Equal(10, CoinsHandler.CoinsTotal[0]);
    }

    [Fact]
    public void NormalEntryOpensTheUpgradeScreenWhichBuysOrSaysNotEnoughAndMaxSellsNoMore()
    {
        Scene.Fresh();
        PlayerPrefs.SetFloat("CoinsTotal", 30);
        UniUpgrade entry = null;
        // A click just inside the anchor opens the upgrade screen. At 30 gold it shows "Not enough
        // of " and no Buy; at 80, Buy spends 50 and reaches the maximum of 1. Even at 320 gold, no
        // Buy shows and a click at 60% width, 79% height buys nothing.
        Store(() => entry = Entry(UpgradeSys.Normal, 4, 50, new Vector2(1, 1)));
        Assert.NotNull(Host.Find("50"));
        Host.Click(Screen.width * 0.1f + 5, Screen.height * 0.2f + 5);
        Host.Step();
        Assert.NotNull(Host.Find("Sharper blades"));
        Assert.NotNull(Host.Find("Not enough of "));
        Assert.Null(Host.Find("Buy"));
        CoinsHandler.CoinsTotal[0] = 80;
        Host.Step();
        Scene.Click("Buy");
        Assert.Equal(1, CoinsHandler.Item[4]);
        Assert.Equal(30, CoinsHandler.CoinsTotal[0]);
        Assert.NotNull(Host.Find("Max"));
        CoinsHandler.CoinsTotal[0] = 320;
        Host.Step();
        Assert.Null(Host.Find("Buy"));
        Host.Click(Screen.width * 0.6f + 5, Screen.height * 0.79f + 5);
        Host.Step(2);
        Assert.Equal(1, CoinsHandler.Item[4]);
    }

    // Upgrade income
    [Fact]
    public void OwnedUpgradesPayEverySecondAndGoldIncomeIsTotalled()
    {
        Scene.Fresh();
        // Item 2 is owned at level 2, item 3 at level 1, and item 4 not at all. After 50 frames
        // gold (ResID 0) holds 20 and ruby (ResID 1) holds 10, which is 10 × level here, while
        // item 4 adds nothing. After 100 frames gold holds 40 and is saved, and AddPerSecAll
        // counts only the gold income of 20.
        PlayerPrefs.SetFloat("Item_2", 2);
        PlayerPrefs.SetFloat("Item_3", 1);
        Scene.Build(() =>
        {
            Coins();
            foreach (int[] e in new[] { new[] { 2, 0 }, new[] { 3, 1 }, new[] { 4, 0 } })
            {
                UpgradeEffect effect = Scene.Go("Income", Vector3.zero, typeof(UpgradeEffect)).GetComponent<UpgradeEffect>();
                effect.UpgradeID = e[0];
                effect.ResID = e[1];
                effect.AddPerSec = 10;
                effect.LevelModifer = 1;
            }
        });
        Host.Step(50);
        Assert.Equal(20, CoinsHandler.CoinsTotal[0]);
        Assert.Equal(10, CoinsHandler.CoinsTotal[1]);
        Host.Step(50);
        Assert.Equal(40, CoinsHandler.CoinsTotal[0]);
        Assert.Equal(20, UpgradeEffect.AddPerSecAll);
        Assert.Equal(40f, PlayerPrefs.GetFloat("CoinsTotal"));
    }
}
