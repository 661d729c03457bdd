/*
 * Checks that the win-rate text follows recorded results, and that counts cleared in memory come
 * back when a new Utility is built.
 */
using UnityEngine;
using Xunit;

public class WinRateTests
{
    [Fact]
    public void TwoWinsAndOneLossGive66PercentAndAreReadBackAtAwake()
    {
        Scene.Fresh();
        Scene.Build(() => Scene.Go("Utility", Vector3.zero, typeof(Utility)));
        Assert.Equal("0%", Utility.Winrate());
        Utility.PlayerWin();
        Utility.PlayerWin();
        Utility.PlayerFail();
        // Two wins in three games expects 66%, not 67%.
        Assert.Equal("66%", Utility.Winrate());

        // Zeroing the counts first shows that the rebuild restores them.
        Utility.Win = 0;
        Utility.Fail = 0;
        Scene.Build(() => Scene.Go("Utility", Vector3.zero, typeof(Utility)));
        Assert.Equal(2, Utility.Win);
        Assert.Equal(1, Utility.Fail);
    }
}
