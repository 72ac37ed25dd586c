/*
 * Drives the end-of-level screen. On Start it reads the saved profile, grants and shows the win
 * reward, builds the tier label from LevelManager, and shows one of four athlete objects by level
 * range. The reward is guarded by the PlayerPrefs key tmp16 so it is granted once. The rewarded-ad
 * path in Done grants the same amount again only when that key exists. The button handlers set
 * pageEffect scene names and then call pageEffect.OpenScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelResult : MonoBehaviour
{
    public SpriteRenderer imgBackground;
    public Charachter athlete1_1;
    public Charachter athlete1_2;
    public Charachter athlete1_3;
    public Charachter athlete1_4;

    public Text txtLaghab;
    public Text txtRemainTime;
    public Text txtCoin;
    public Text txtStep;
    public Text txtLevel;

    public GameObject doubleCoinButton;
    public Button btnReplay;
    public Button btnNextLevel;

    public PageEffect pageEffect;

    private int level;
    private int step;
    private string levelMap;

    private Charachter currentCharacter;

    private LevelManager levelManager = new LevelManager();
    private void Start()
    {
        pageEffect.FadeOut();
        Debug.Log("Namayesh tabligh dar entehaye bazi");
        if (TaplighHelper.Instance.IsAdAvailable(TaplighHelper.AdZones.EndGame))
        {
            TaplighHelper.Instance.ShowAd(
                TaplighHelper.AdZones.EndGame, 
                DoneStartAd,
                FaildStartAd
                );
        }

        ProfileManager.Instance.LoadProfileData();
         txtRemainTime.text = ProfileManager.Instance.RemainTime.ToString();
        // The reward is paid only on a win while tmp16 is absent, and the key is written in the
        // same step, so later Starts skip it until something removes the key. Example: RemainTime
        // 40 and coinMultiplyer 2 give (40/2 + 25) * 2 = 90 coins.
        if (ProfileManager.Instance.Winner && !PlayerPrefs.HasKey("tmp16"))
        {
            PlayerPrefs.SetString("tmp16", "UserName");
            ProfileManager.Instance.Coin = ProfileManager.Instance.Coin + Mathf.RoundToInt((ProfileManager.Instance.RemainTime/2 + 25) * SelectCharacter.coinMultiplyer);
            ProfileManager.Instance.SaveCoin();
            txtCoin.text = Mathf.RoundToInt((ProfileManager.Instance.RemainTime/2 + 25) * SelectCharacter.coinMultiplyer).ToString();
        }
        else
        {
            txtCoin.text = "0";
        }

        level = ProfileManager.Instance.Level;
        step = ProfileManager.Instance.Step;
        txtLevel.text = level.ToString();
        txtStep.text = ProfileManager.Instance.Step.ToString();
        doubleCoinButton.SetActive(
            ProfileManager.Instance.Winner &&
            TaplighHelper.Instance.IsAdAvailable(TaplighHelper.AdZones.DoubleCoins));
        imgBackground.sprite =
            Resources.Load<Sprite>("MainGame/LevelResult" + ProfileManager.Instance.CharacterID);

        levelManager.Level = level;
        levelManager.LoadLevelData();
        // Replaces the plain level number written above with totalStep/levelNumber; level 20 shows
        // 20/5.
        levelMap = levelManager.TotalStep + "/" + levelManager.LevelNumber;
        txtLevel.text = levelMap;
        // Both buttons are hidden first, so exactly one ends up visible: Next on a win, Replay
        // otherwise.
        btnNextLevel.gameObject.SetActive(false);
        btnReplay.gameObject.SetActive(false);
        if (ProfileManager.Instance.Winner)
        {
            btnNextLevel.gameObject.SetActive(true);
        }
        else
        {
            btnReplay.gameObject.SetActive(true);
        }

        // These four ranges match the LevelManager tiers. A level outside 1..65 activates no
        // athlete and leaves currentCharacter null.
        if (level >= 1 && level <= 5)
        {
            currentCharacter = athlete1_1;
            currentCharacter.LevelResult = true;
            athlete1_1.gameObject.SetActive(true);
            currentCharacter.Level = level;
            currentCharacter.Step = step;
            athlete1_1.Figure();

        }

        if (level >= 6 && level <= 15)
        {
            currentCharacter = athlete1_2;
            currentCharacter.LevelResult = true;
            athlete1_2.gameObject.SetActive(true);
            currentCharacter.Level = level;
            currentCharacter.Step = step;
            athlete1_2.Figure();

        }

        if (level >= 16 && level <= 35)
        {
            currentCharacter = athlete1_3;
            currentCharacter.LevelResult = true;
            athlete1_3.gameObject.SetActive(true);
            currentCharacter.Level = level;
            currentCharacter.Step = step;
            athlete1_3.Figure();

        }

        if (level >= 36 && level <= 65)
        {
            currentCharacter = athlete1_4;
            currentCharacter.LevelResult = true;
            athlete1_4.gameObject.SetActive(true);
            currentCharacter.Level = level;
            currentCharacter.Step = step;
            athlete1_4.Figure();

        }
        txtLaghab.text = levelManager.Laghab;
    }

    private void DoneStartAd()
    {
        
    }

    private void FaildStartAd()
    {
        
    }
    public void DoubleCoin()
    {
        Debug.Log("double coin");
        if (TaplighHelper.Instance.IsAdAvailable(TaplighHelper.AdZones.DoubleCoins))
        {
            TaplighHelper.Instance.ShowAd(
                TaplighHelper.AdZones.DoubleCoins, Done, Faild);
        }
        
    }

    /// <summary>
    /// Passed to ShowAd as the first callback. It acts only when tmp16 exists, which Start writes
    /// with the first award. It then adds that amount once more and displays twice the base, so a
    /// base of 45 shows 90.
    /// </summary>
    private void Done()
    {
        if (PlayerPrefs.HasKey("tmp16"))
        {
            PlayerPrefs.SetString("tmp16", "UserName");
            ProfileManager.Instance.Coin = ProfileManager.Instance.Coin + Mathf.RoundToInt((ProfileManager.Instance.RemainTime/2 + 25) * SelectCharacter.coinMultiplyer);
            ProfileManager.Instance.SaveCoin();
            txtCoin.text = (Mathf.RoundToInt((ProfileManager.Instance.RemainTime/2 + 25) * SelectCharacter.coinMultiplyer) * 2).ToString();
            doubleCoinButton.gameObject.SetActive(false);
        }
            
    }

    private void Faild()
    {
        
    }

    public void LoadMenu()
    {
        pageEffect.SceneName = "Menu";
        pageEffect.CurrentScene = "PreLoadLevel";
        Menu.ShowAd = true;
        pageEffect.OpenScene();
    }

    public void NextLevel()
    {
        
        // The level advances only on a win below 65; a loss keeps the current level.
        if (ProfileManager.Instance.Winner && level < 65)
        {
            ProfileManager.Instance.Level = level + 1;

        }
        
        ProfileManager.Instance.SaveProfileData();
        ProfileManager.Instance.SetLife(0);
        
        // A win at level 65 leads to Final; every other case goes to PreLoadLevel with whatever
        // level was saved above.
        pageEffect.SceneName = ProfileManager.Instance.Winner && level == 65 ? "Final" : "PreLoadLevel";
        pageEffect.OpenScene();
    }

    public void ReplayLevel()
    {
        // Restores the level read in Start; unlike NextLevel, it does not call SaveProfileData
        // before switching scenes.
        ProfileManager.Instance.Level = level;
        pageEffect.SceneName = "PreLoadLevel";
        pageEffect.OpenScene();
   }

    public void LoadBuffet()
    {
        pageEffect.SceneName = "Buffet";
        pageEffect.CurrentScene = "LevelResult";
        pageEffect.OpenScene();
    }

    public void LoadStore()
    {
        pageEffect.SceneName = "Store";
        pageEffect.CurrentScene = "LevelResult";
        pageEffect.OpenScene();
    }

   
    


}
