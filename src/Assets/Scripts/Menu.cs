/*
 * On Start, shows one Menu-zone ad if ShowAd was set, clearing the flag first.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public static bool ShowAd;

    // Use this for initialization
    void Start()
    {
        if (ShowAd)
        {
            ShowAd = false;
            TaplighHelper.Instance.ShowAd(TaplighHelper.AdZones.Menu);
        }
    }
}
