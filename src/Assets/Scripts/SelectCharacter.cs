/*
 * Runs a character-choice screen with three slots: the first is always selectable, and the second
 * and third show a locked or unlocked image from the profile's status flags and can be bought with
 * coins or through an in-app purchase. Start loads the profile and Update re-reads the status
 * every frame, so the images follow unlocks made at any point. Picking a slot goes through
 * _SelectCharacter, which animates the slots and arms the next button. NextButton_Click then saves
 * the choice, sets the shared static multipliers and opens the preload scene, while ReturnMenu
 * goes back to the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCharacter : MonoBehaviour
{
    public CoinManager coinManager;

    /// <summary>
    /// Read from the singleton when this component is constructed, before Start runs; every method
    /// below uses this one reference.
    /// </summary>
    private ProfileManager profileManager = ProfileManager.Instance;
    public PageEffect pageEffect;

    public Image imgCharacter2Enable;
    public Image imgCharacter3Enable;
    public Image imgCharacter2Disable;
    public Image imgCharacter3Disbale;
    public Button nextButton;
    public Animator nextButtonAnimator;

    public Animator[] slotsAnimator; 

    /// <summary>
    /// Indexed by slot from 0 to 2; NextButton_Click copies the chosen entry into both static
    /// multipliers, so slot 2 gives 1.15 for each.
    /// </summary>
    private float[] multiplyers = { 1, 1.1f, 1.15f };
    /// <summary>
    /// -1 means no slot has been picked yet, which lets _SelectCharacter skip lowering a previous
    /// slot.
    /// </summary>
    private int characterSelected = -1; 

    private void Start()
    {
        // Profile data has to be loaded before the status flags below are read.
        profileManager.LoadProfileData();

        // Only a status of exactly 1 counts as unlocked; any other value shows the locked image.
        if (profileManager.Character2Status == 1)
        {
            imgCharacter2Enable.gameObject.SetActive(true);
            imgCharacter2Disable.gameObject.SetActive(false);
        }
        else
        {
            imgCharacter2Enable.gameObject.SetActive(false);
            imgCharacter2Disable.gameObject.SetActive(true);
        }

        if(profileManager.Character3Status == 1)
        {
            imgCharacter3Enable.gameObject.SetActive(true);
            imgCharacter3Disbale.gameObject.SetActive(false);
        }
        else
        {
            imgCharacter3Enable.gameObject.SetActive(false);
            imgCharacter3Disbale.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Static, so the values outlive this scene and can be read after the scene change; they stay
    /// at 1 until a Next click sets them.
    /// </summary>
    public static float coinMultiplyer = 1;
    public static float timeMultiplyer = 1;


    private void Update()
    {
        // Polled every frame, so the images also update after a purchase callback unlocks a slot.
        profileManager.GetCharacterStatus();

        if (profileManager.Character2Status == 1)
        {
            imgCharacter2Enable.gameObject.SetActive(true);
            imgCharacter2Disable.gameObject.SetActive(false);
        }
        else
        {
            imgCharacter2Enable.gameObject.SetActive(false);
            imgCharacter2Disable.gameObject.SetActive(true);
        }

        if (profileManager.Character3Status == 1)
        {
            imgCharacter3Enable.gameObject.SetActive(true);
            imgCharacter3Disbale.gameObject.SetActive(false);
        }
        else
        {
            imgCharacter3Enable.gameObject.SetActive(false);
            imgCharacter3Disbale.gameObject.SetActive(true);
        }
    }

    public void BuyCharacter2()
    {
        // The check is strictly greater, so a balance of exactly 80000 goes to the in-app purchase
        // branch instead.
        if (profileManager.Coin > 80000)
        {
            profileManager.Coin -= 80000;
            // The reduced balance is saved first, and the coin display is then refreshed from it.
            profileManager.SaveCoin();

            coinManager.SetCoin(profileManager.Coin);

            profileManager.SetBannerStatus("2");

            profileManager.Character2Status = 1;
            profileManager.SetCharacterStatus();
            imgCharacter2Enable.gameObject.SetActive(true);
            imgCharacter2Disable.gameObject.SetActive(false);
        }
        else
        {
            //open pay
            InAppPurchases.Instance.Buy(4, (index, successfull, token) =>
            {
                // On failure nothing changes and the slot stays locked; on success the slot is
                // unlocked, saved, selected and banner ads are turned off.
                if (successfull)
                {
                    profileManager.SetBannerStatus("2");


                    // open
                    profileManager.Character2Status = 1;
                    profileManager.SetCharacterStatus();
                    imgCharacter2Enable.gameObject.SetActive(true);
                    imgCharacter2Disable.gameObject.SetActive(false);
                    // The status is already 1 here, so Character2Select selects the slot instead
                    // of starting another purchase.
                    Character2Select();

                    AdadPlugin adadPlugin = new AdadPlugin();
                    adadPlugin.DisableBannerAds();

                }
            });
        }
    }

    public void BuyCharacter3()
    {
        // Same flow as BuyCharacter2 for the third slot, with product index 5 in the purchase
        // branch.
        if (profileManager.Coin > 80000)
        {
            profileManager.Coin -= 80000;
            profileManager.SaveCoin();

            coinManager.SetCoin(profileManager.Coin);

            profileManager.SetBannerStatus("2");

            profileManager.Character3Status = 1;
            profileManager.SetCharacterStatus();
            imgCharacter3Enable.gameObject.SetActive(true);
            imgCharacter3Disbale.gameObject.SetActive(false);
        }
        else
        {
            //open pay
            InAppPurchases.Instance.Buy(5, (index, successfull, token) =>
            {
                if (successfull)
                {
                    profileManager.SetBannerStatus("2");


                    // open
                    profileManager.Character3Status = 1;
                    profileManager.SetCharacterStatus();
                    imgCharacter3Enable.gameObject.SetActive(true);
                    imgCharacter3Disbale.gameObject.SetActive(false);
                    Character3Select();


                    AdadPlugin adadPlugin = new AdadPlugin();
                    adadPlugin.DisableBannerAds();

                }
            });
        }
    }


    public void NextButton_Click()
    {
        // Slots are 0-based but saved 1-based, so slot 1 is stored as character 2.
        profileManager.SetCharacter(characterSelected+1);

        pageEffect.SceneName = "PreLoadLevel";
        pageEffect.CurrentScene = "CharacterSelect";
        pageEffect.OpenScene();


        coinMultiplyer = timeMultiplyer = multiplyers[characterSelected];
    }

    private void _SelectCharacter(int index)
    {
        if (characterSelected != -1)
        {
            // The previous slot is lowered before the new one is raised; picking the same slot
            // again triggers down and then up on it.
            slotsAnimator[characterSelected].SetTrigger("down");
        }

        characterSelected = index;

        slotsAnimator[characterSelected].SetTrigger("up");

        // The next button becomes usable only once some slot has been picked.
        nextButton.interactable = true;

        nextButtonAnimator.SetTrigger("active");
    }

    public void Character1Select()
    {
        _SelectCharacter(0);
    }

    public void Character2Select()
    {
        // A locked slot starts a purchase instead of a selection; only the in-app callback selects
        // afterwards, and a coin purchase leaves the choice unchanged.
        if(profileManager.Character2Status == 1)
            _SelectCharacter(1);
        else
            BuyCharacter2();
    }

    public void Character3Select()
    {
        if (profileManager.Character3Status == 1)
            _SelectCharacter(2);
        else
            BuyCharacter3();
    }


    public void ReturnMenu()
    {
        pageEffect.SceneName = "Menu";
        pageEffect.CurrentScene = "CharacterSelect";
        // Menu's static ShowAd flag is set before the scene change.
        Menu.ShowAd = true;
        pageEffect.OpenScene();
    }
}
