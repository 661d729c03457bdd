// Stand-in for the ad service, which is not rebuilt here: ShowAd only counts the calls, so a run
// can see that the game asked for an ad.
public static class AdConnector
{
    public static int Shown;

    public static void ShowAd()
    {
        Shown++;
    }
}
