/*
 * Handles the coin-shop screen's rewards: a one-time social follow bonus, a rewarded video, four
 * in-app purchase packs, a store-rating intent and a channel link. Every coin grant follows the
 * same steps: change ProfileManager.Instance.Coin, call SaveCoin, then pass the new total to
 * CoinManager for display. Start loads profile data before these handlers are used. It also
 * restores the flag that keeps the follow bonus from repeating.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using UnityEngine.SceneManagement;
using TapsellSDK;

public class BuyCoin : MonoBehaviour {
    public static bool available;
    public static string ad;

    private bool insta;
    public CoinManager coinManager;

    // Use this for initialization
    void Start () {
        ProfileManager.Instance.LoadProfileData();
        // Instagram writes this marker. Once it is stored, the flag is set again on every start,
        // so the 20-coin bonus is not granted again.
        if(PlayerPrefs.GetString("r11") == "*)") {
            insta = true;
        }
    }

    public void Telegram() {
        Application.OpenURL("https://t.me/examplegamesstudio");
    }

    public void Instagram() {
        if (insta) return;
        // The flag is set before the app is opened, so a second tap in the same session returns at
        // the check above.
        insta = true;
        Application.OpenURL("instagram://user?username=examplegamestudio");
        PlayerPrefs.SetString("r11", "*)");

        ProfileManager.Instance.Coin += 20;
        ProfileManager.Instance.SaveCoin();
        coinManager.SetCoin(ProfileManager.Instance.Coin);
    }

    /// <summary>
    /// Builds an ACTION_EDIT intent with a store details URI, limits it to one package, and starts
    /// it from Unity's current activity. It relies on the Android Java bridge.
    /// </summary>
    public void Vote() {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_EDIT"));

        intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "bazaar://details?id=com.StudioQuaralia.Bachgah"));
        intentObject.Call<AndroidJavaObject>("setPackage", "com.farsitel.bazaar");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void Video() {
        available = false;
        // AdWatched is passed as the callback, so the 10 coins are granted only when TaplighHelper
        // invokes it, not when the ad is requested.
        TaplighHelper.Instance.ShowAd(TaplighHelper.AdZones.BuyCoins, AdWatched);
    }

    void AdWatched() {
        ProfileManager.Instance.Coin += 10;
        ProfileManager.Instance.SaveCoin();
        coinManager.SetCoin(ProfileManager.Instance.Coin);
    }

    /// <summary>
    /// Product index 0 adds 500 coins, sets banner status "2" and disables banner ads. The index
    /// selects the product in InAppPurchases, and method names differ from the amounts granted:
    /// Pack1000 gives 500, Pack1500 gives 1000 and Pack2000 gives 2500.
    /// </summary>
    public void Pack1000() {
        InAppPurchases.Instance.Buy(0, (int index, bool successfull, string token) => {
            if (successfull) {
                ProfileManager.Instance.SetBannerStatus("2");
                ProfileManager.Instance.Coin += 500;
                ProfileManager.Instance.SaveCoin();
                coinManager.SetCoin(ProfileManager.Instance.Coin);
                AdadPlugin adadPlugin = new AdadPlugin();
                adadPlugin.DisableBannerAds();
            }
        });
    }

    public void Pack1500() {
        InAppPurchases.Instance.Buy(1, (int index, bool successfull, string token) => {
            if (successfull) {
                ProfileManager.Instance.SetBannerStatus("2");
                ProfileManager.Instance.Coin += 1000;
                ProfileManager.Instance.SaveCoin();
                coinManager.SetCoin(ProfileManager.Instance.Coin);
                AdadPlugin adadPlugin = new AdadPlugin();
                adadPlugin.DisableBannerAds();
            }
        });
    }

    public void Pack2000() {
        InAppPurchases.Instance.Buy(2, (int index, bool successfull, string token) => {
            if (successfull) {
                ProfileManager.Instance.SetBannerStatus("2");
                ProfileManager.Instance.Coin += 2500;
                ProfileManager.Instance.SaveCoin();
                coinManager.SetCoin(ProfileManager.Instance.Coin);
                AdadPlugin adadPlugin = new AdadPlugin();
                adadPlugin.DisableBannerAds();
            }
        });
    }

    /// <summary>
    /// Index 3 grants no coins. Instead it sets banner status "2", stores a fixed player name, sets
    /// Character2Status and Character3Status to 1, persists them via SetCharacterStatus, and
    /// disables banner ads.
    /// </summary>
    public void Pack2999() {
        InAppPurchases.Instance.Buy(3, (int index, bool successfull, string token) => {
            if (successfull) {
                ProfileManager.Instance.SetBannerStatus("2");
                ProfileManager.Instance.SetPlayerName("$FD%gly146!@1269$5$FXdfzdNw>#@!");
                ProfileManager.Instance.Character2Status = 1;
                ProfileManager.Instance.Character3Status = 1;
                ProfileManager.Instance.SetCharacterStatus();
                AdadPlugin adadPlugin = new AdadPlugin();
                adadPlugin.DisableBannerAds();
            }
        });
    }

    /// <summary>
    /// Requests an ad for the zone and stores its adId in the statics when one is available. On
    /// expiry it clears them and requests the same zone again uncached. The other callbacks only
    /// log.
    /// </summary>
    private void requestAd(string zone, bool cached) {

        Tapsell.requestAd(
            zone,
            cached,
            (TapsellSDK.TapsellResult result) => {
                Debug.Log("Action: onAdAvailable");
                available = true;
                ad = result.adId;
            },
            (string zoneId) => {
                Debug.Log("No Ad Available");
            },
            (TapsellSDK.TapsellError error) => {
                Debug.Log(error.error);
            },
            (string zoneId) => {
                Debug.Log("No Network: " + zoneId);
            },
            (TapsellSDK.TapsellResult result) => {
                Debug.Log("Expiring");
                available = false;
                ad = null;
                requestAd(result.zoneId, false);
            }
            );

    }
}
