// Stand-in for the Tapsell ad SDK. There is no ad network here: every request answers that no ad
// is available.
using System;

namespace TapsellSDK
{
    public class TapsellResult
    {
        public string adId;
        public string zoneId;
    }

    public class TapsellError
    {
        public string error;
    }

    public class Tapsell
    {
        public static void requestAd(string zoneId, bool cached, Action<TapsellResult> onAdAvailable, Action<string> onNoAdAvailable,
            Action<TapsellError> onError, Action<string> onNoNetwork, Action<TapsellResult> onExpiring)
        {
            onNoAdAvailable(zoneId);
        }
    }
}
