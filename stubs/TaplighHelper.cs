// Stand-in for the Tapligh ad network behind the game's ad zones. There is no ad network here: an
// ad is available and is watched to its end at once, unless the switch AdsOn turns ads off.
using System;

public class TaplighHelper
{
    private static TaplighHelper instance = new TaplighHelper();

    public enum AdZones
    {
        StartGame,
        EndGame,
        DoubleCoins,
        SecondChance,
        Reward,
        Buffet,
        BuyCoins,
        Menu
    }

    public static TaplighHelper Instance
    {
        get { return instance; }
    }

    public bool AdsOn { get; set; } = true;

    public bool IsAdAvailable(AdZones zone)
    {
        return AdsOn;
    }

    public void ShowAd(AdZones zone, Action onDone = null, Action onFailed = null)
    {
        if (!AdsOn)
        {
            if (onFailed != null)
            {
                onFailed();
            }
            return;
        }
        Console.WriteLine("ad: " + zone);
        if (onDone != null)
        {
            onDone();
        }
    }
}
