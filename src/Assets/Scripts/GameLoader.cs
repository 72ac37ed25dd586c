/*
 * At start, calls HexBaz.MakeToast and turns off banner ads through AdadPlugin when the profile's
 * banner status is false. Half a second later, Invoke loads the Menu scene alone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameLoader : MonoBehaviour
{
    public AudioSource music;

    // Use this for initialization
    void Start()
    {
        
        HexBaz.MakeToast("Start", 1);

        if (!ProfileManager.Instance.GetBannerStatus())
        {
            AdadPlugin adadPlugin = new AdadPlugin();
            adadPlugin.DisableBannerAds();
        }
        Invoke("LoadNextScene", 0.5f);

    }

    private void LoadNextScene()
    {
        SceneManager.LoadScene("Menu", LoadSceneMode.Single);
    }
}
