// Stand-in for the Adad banner ad plugin. There are no banners here: it keeps whether they are on.
using System;

public class AdadPlugin
{
    public static bool BannersOn { get; internal set; } = true;

    public void DisableBannerAds()
    {
        BannersOn = false;
        Console.WriteLine("banner ads: off");
    }
}
