/*
 * Runs a food-shop screen where coins buy stamina, which ProfileManager stores as life, up to a
 * cap of 25. Start loads profile data and the food-panel sprites and shows the current value. Each
 * food button opens the purchase panel with its picture and sets currentCalorie, which Buy later
 * charges in coins one-for-one and adds to the stamina. While help is closed and stamina is below
 * the cap, Update plays random barista voice clips on a timer and drives the mouth animation.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using UnityEngine.SceneManagement;
using TapsellSDK;

public class Buffet : MonoBehaviour {

    public static bool available;
    public static string ad;

    public Image imgStamina1;
    public Image imgStamina2;

    public Button btnHype;
    public Button btnVitaminC;
    public Button btnMorgh;
    public Button btnSibzamini;
    public Button btnEnerjiza;
    public Button btnMakarooni;
    public Button btnTon;
    public Button btnShir;
    public Button btnRani;
    public Button btnMajoon;
    public Button btnMive;
    public Button btnKompoot;
    public Button btnBadoom;
    public Button btnCake;
    public Button btnPoodr1;
    public Button btnPoodr2;
    public Button btnPoodr3;
    public Button btnPoodr4;
    public Button btnPoodr5;
    public Button btnPoodr6;
    public Button btnPoodr7;

    public Image imgFoodPanel;
    public GameObject energyFull;

    public Text txtCalorie;

    public AudioSource audioSourceDialog;
    public Barista barista;

    public CoinManager coinManager;

    private int price;
    private int calorie;
    private int currentCalorie;
    private int coin;
    private int runCount;
    private Sprite[] sprites;

    public PageEffect pageEffect;

    public Button btnHelpMainContent;
    private bool helpShow;

    public Animator mouthAnimator;
    private bool isTalking;

    /// <summary>
    /// Seconds until the next clip. The first clip plays 7 s after the scene starts, and later
    /// clips start 3 s after the previous one ends.
    /// </summary>
    private float dialogTimer = 7f;

	// Use this for initialization
    void Start () {

        // The "buffet" visit counter only advances when GetBannerStatus is true. The first
        // qualifying visit stores 1, and later ones add 1 to the stored value.
        if (ProfileManager.Instance.GetBannerStatus()) {
            if (PlayerPrefs.HasKey("buffet")) {
                runCount = PlayerPrefs.GetInt("buffet");
                runCount++;
                PlayerPrefs.SetInt("buffet", runCount);
            } else {
                PlayerPrefs.SetInt("buffet", 1);
            }   
        }

        ProfileManager.Instance.LoadProfileData();

        // The click handlers index this array by fixed positions that depend on the order LoadAll
        // returns the folder's sprites. Adding or renaming images there can change which picture a
        // button shows.
        sprites = Resources.LoadAll<Sprite>("Buffet/FoodPanel");

        calorie = ProfileManager.Instance.GetLife();
        txtCalorie.text = calorie.ToString();
        // 25 is the stamina cap, and reaching it swaps the first stamina image for the second.
        if (calorie >= 25) {
            imgStamina1.gameObject.SetActive(false);
            imgStamina2.gameObject.SetActive(true);
        }

    }

    public void CloseHelp() {
        btnHelpMainContent.gameObject.SetActive(false);
        barista.gameObject.SetActive(true);
        helpShow = false;
    }
    public void ShowHelp() {
        btnHelpMainContent.gameObject.SetActive(true);
        barista.gameObject.SetActive(false);
        helpShow = true;
    }

    private void ShowVideo() {
        available = false;
        TaplighHelper.Instance.ShowAd(TaplighHelper.AdZones.Buffet);
    }


    private void requestAd(string zone, bool cached) {
        TaplighHelper.Instance.IsAdAvailable(TaplighHelper.AdZones.Buffet);
    }


    // Update is called once per frame
    void Update () {
        // Returning early freezes dialogTimer, so showing help or having full stamina pauses the
        // voice lines, which resume from the same point later.
        if (helpShow || calorie >= 25) return;
        dialogTimer -= Time.deltaTime;
        // For example, a 4 s clip sets the timer to 7. After 4 s it reaches 3 and the mouth stops,
        // then 3 s of silence pass before the next clip.
        if (dialogTimer <= 3 && isTalking) {
            isTalking = false;
            mouthAnimator.SetBool("talk", false);
        }

        if (dialogTimer < 0) {
            var rnd = new System.Random();
            // Next(1, 14) excludes 14, so clips b1 through b13 can be picked.
            audioSourceDialog.clip = Resources.Load<AudioClip>("Sound/boofe/b"+ rnd.Next(1, 14));
			audioSourceDialog.Play();
			dialogTimer = 3 + audioSourceDialog.clip.length;
			isTalking = true;
            mouthAnimator.SetBool("talk", true);
        }

    }

    public void Buy() {
        if (calorie >= 25) {
            imgFoodPanel.gameObject.SetActive(false);
            return;
        }
        // The price in coins equals currentCalorie, so a 15-calorie item costs 15 coins. When
        // coins are short, the buy-coin panel opens and the food panel stays open.
        if (ProfileManager.Instance.Coin < currentCalorie) {
            coinManager.ShowBuyCoinPanel();
        } else {
            ProfileManager.Instance.Coin -= currentCalorie;
            ProfileManager.Instance.SaveCoin();
            coinManager.SetCoin(ProfileManager.Instance.Coin);
            // For example, stamina 20 plus a 10-calorie item gives 30, which is clamped to 25 and
            // saved through SetLife. The full 10 coins were already deducted.
            calorie += currentCalorie;
            if (calorie > 25) calorie = 25;
            txtCalorie.text = calorie.ToString();
            ProfileManager.Instance.SetLife(calorie);
            imgFoodPanel.gameObject.SetActive(false);
        }
        if (calorie >= 25) {
            imgStamina1.gameObject.SetActive(false);
            imgStamina2.gameObject.SetActive(true);
        }
    }
    public void CloseFullEnergy_Click() {
        energyFull.SetActive(false);
    }

    /// <summary>
    /// At full stamina this shows energyFull instead, but the calling handler still sets the sprite
    /// and currentCalorie; Buy then only closes the food panel.
    /// </summary>
    private void OpenEatMenu() {
        if (calorie < 25) {
            imgFoodPanel.gameObject.SetActive(true);
        }
        else {
            energyFull.SetActive(true);
        }

    }
    /// <summary>
    /// Every food handler follows this pattern: open the menu, set the panel sprite, then set
    /// currentCalorie to 5, 10, 15 or 20.
    /// </summary>
    public void Hypeclick() {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[5];
        currentCalorie = 5;
    }

    public void VitamineCClick() {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[22];
        currentCalorie = 5;
    }

    public void ShirClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[19];
        currentCalorie = 5;
    }
    public void RaniClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[18];
        currentCalorie = 5;
    }

    public void MajoonClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[7];
        currentCalorie = 10;
    }

    public void MivehClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[9];
        currentCalorie = 10;
    }

    public void SibZaminiClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[20];
        currentCalorie = 10;
    }

    public void MakaroniClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[8];
        currentCalorie = 10;
    }

    public void MorghClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[10];
        currentCalorie = 15;
    }

    public void TonMahiClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[21];
        currentCalorie = 15;
    }

    public void CompootClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[6];
        currentCalorie = 5;
    }

    public void BadoomClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[1];
        currentCalorie = 5;
    }

    public void EnerjyZaClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[4];
        currentCalorie = 20;
    }

    public void KeikClick()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[3];
        currentCalorie = 5;
    }

    public void Poodr1()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[11];
        currentCalorie = 15;
    }
    public void Poodr2()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[12];
        currentCalorie = 15;
    }
    public void Poodr3()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[13];
        currentCalorie = 15;
    }
    public void Poodr4()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[14];
        currentCalorie = 15;
    }
    public void Poodr5()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[15];
        currentCalorie = 15;
    }
    public void Poodr6()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[16];
        currentCalorie = 15;
    }
    public void Poodr7()
    {
        OpenEatMenu();
        imgFoodPanel.sprite = sprites[17];
        currentCalorie = 15;
    }

    /// <summary>
    /// Both scene names must be set before OpenScene is called.
    /// </summary>
    public void BackMenu() {
        pageEffect.SceneName = "PreLoadLevel";
        pageEffect.CurrentScene = "Buffet";
        pageEffect.OpenScene();
    }
}
