/*
 * Runs an in-game store where items are bought with coins and put on the displayed character.
 * Start reads ownership for 66 items, six categories of eleven, from a digit string in
 * PlayerPrefs, marks owned items with their images, and wires every button under each category
 * panel to a click handler. A click prices the item, which is zero once owned, and deducts coins
 * through ProfileManager when the balance covers it. It then sets the item's digit to 1, rewrites
 * the whole string through SaveData, stores the selection through SetProfileManager and redresses
 * the character. The status lists, image lists and saved string share one layout, so item i of a
 * category must keep the same index in all three.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handlers are registered in Start and read state that Start fills, so no button click is handled
/// correctly before Start has run.
/// </summary>
public class Store : MonoBehaviour
{

    /// <summary>
    /// Each panel's Button children become that category's buttons in Start, in hierarchy order, so
    /// the n-th button there is item n of the category. Hidescroolls deactivates all seven panels
    /// before one is shown again.
    /// </summary>
    public GameObject scroollPirhan;
    public GameObject scroollShort;
    public GameObject scroollKafsh;
    public GameObject scroollSak;
    public GameObject scroollGhomghomeh;
    public GameObject scroollTatoo;
    public GameObject scroollAhang;

    /// <summary>
    /// Start activates only the athlete whose number matches ProfileManager.Instance.Step and keeps
    /// it as currentCharacter. The other three keep whatever active state the scene gave them.
    /// </summary>
    public Charachter athlete1_1;
    public Charachter athlete1_2;
    public Charachter athlete1_3;
    public Charachter athlete1_4;
    /// <summary>
    /// BackToMenu sets this component's SceneName from the static BackMenu and then calls OpenScene
    /// on it.
    /// </summary>
    public PageEffect pageEffect;
    /// <summary>
    /// Receives the new balance after every successful purchase, and ShowBuyCoinPanel when the
    /// balance is below an item's price.
    /// </summary>
    public CoinManager coinManager;
    public SpriteRenderer imgBackground;


    /// <summary>
    /// Owned-markers for the eleven Pirhan items. Start copies them into lstImgBuyP in numeric
    /// order, so imgBuyP1 sits at index 0. A marker is activated on load when its digit is '1' and
    /// again whenever its item is bought or re-equipped.
    /// </summary>
    public Image imgBuyP1;
    public Image imgBuyP2;
    public Image imgBuyP3;
    public Image imgBuyP4;
    public Image imgBuyP5;
    public Image imgBuyP6;
    public Image imgBuyP7;
    public Image imgBuyP8;
    public Image imgBuyP9;
    public Image imgBuyP10;
    public Image imgBuyP11;

    /// <summary>
    /// Owned-markers for the Short items. lstImgBuyS holds them in order, and they match digits 11
    /// to 21 of the saved string.
    /// </summary>
    public Image imgBuyS1;
    public Image imgBuyS2;
    public Image imgBuyS3;
    public Image imgBuyS4;
    public Image imgBuyS5;
    public Image imgBuyS6;
    public Image imgBuyS7;
    public Image imgBuyS8;
    public Image imgBuyS9;
    public Image imgBuyS10;
    public Image imgBuyS11;


    /// <summary>
    /// Owned-markers for the Ghomghomeh items. lstImgBuyGH holds them in order, and they match
    /// digits 44 to 54.
    /// </summary>
    public Image imgBuyGH1;
    public Image imgBuyGH2;
    public Image imgBuyGH3;
    public Image imgBuyGH4;
    public Image imgBuyGH5;
    public Image imgBuyGH6;
    public Image imgBuyGH7;
    public Image imgBuyGH8;
    public Image imgBuyGH9;
    public Image imgBuyGH10;
    public Image imgBuyGH11;


    /// <summary>
    /// Owned-markers for the Sak items. LoadStoreObjectStatus and clickSak use these SK images, not
    /// the K set, and they match digits 33 to 43.
    /// </summary>
    public Image imgBuySK1;
    public Image imgBuySK2;
    public Image imgBuySK3;
    public Image imgBuySK4;
    public Image imgBuySK5;
    public Image imgBuySK6;
    public Image imgBuySK7;
    public Image imgBuySK8;
    public Image imgBuySK9;
    public Image imgBuySK10;
    public Image imgBuySK11;

    /// <summary>
    /// Owned-markers for the Kafsh items. They match digits 22 to 32 and are reached through
    /// lstImgBuyK by clickKafsh.
    /// </summary>
    public Image imgBuyK1;
    public Image imgBuyK2;
    public Image imgBuyK3;
    public Image imgBuyK4;
    public Image imgBuyK5;
    public Image imgBuyK6;
    public Image imgBuyK7;
    public Image imgBuyK8;
    public Image imgBuyK9;
    public Image imgBuyK10;
    public Image imgBuyK11;

    /// <summary>
    /// Owned-markers for the Tatoo items. They match digits 55 to 65, the last block of the saved
    /// string.
    /// </summary>
    public Image imgBuyT1;
    public Image imgBuyT2;
    public Image imgBuyT3;
    public Image imgBuyT4;
    public Image imgBuyT5;
    public Image imgBuyT6;
    public Image imgBuyT7;
    public Image imgBuyT8;
    public Image imgBuyT9;
    public Image imgBuyT10;
    public Image imgBuyT11;
    /// <summary>
    /// Shown by clickTatoo when a Tatoo other than index 0 is clicked below level 36. Only
    /// TatooAlertHide hides it again.
    /// </summary>
    public Image imgTatooAlert;

 

    /// <summary>
    /// Set by the Step switch in Start. It stays null when Step is outside 1 to 4, and then the
    /// next line in Start and every later DressUp call throw NullReferenceException.
    /// </summary>
    private Charachter currentCharacter;
    /// <summary>
    /// Holds every Sprite found under the Resources path "Store/StoreButton", loaded once in Start.
    /// </summary>
    private Sprite[] sprites;

    /// <summary>
    /// Copied from ProfileManager once in Start, after LoadProfileData. Levels gained while the
    /// store is open are not seen by clickTatoo's level check.
    /// </summary>
    private int level;

    /// <summary>
    /// Static, so it is shared by every Store and keeps its value across scene loads. BackToMenu
    /// reads it when leaving and does not assign it.
    /// </summary>
    public static string BackMenu;

    /// <summary>
    /// True only when the profile name equals one fixed literal. LoadStoreObjectStatus then treats
    /// all 66 items as owned and ignores the saved string.
    /// </summary>
    private bool nameValue;

    /// <summary>
    /// Filled in Start from each panel's children. The arrays only keep the buttons; each button's
    /// position is captured into its own listener.
    /// </summary>
    private Button[] btnArrayPirhan;
    private Button[] btnArrayShort;
    private Button[] btnArrayKafsh;
    private Button[] btnArraySak;
    private Button[] btnArrayGhomghomeh;
    private Button[] btnArrayTatoo;
    private Button[] btnArrayAhang;

    /// <summary>
    /// Current choice per category as handed to ProfileManager. Clicks store index + 1, so item 0
    /// becomes 1. clickTatoo writes into selectedPirhan as index + 12 rather than into
    /// selectedTatoo. selectedAhang is only loaded and saved back unchanged.
    /// </summary>
    private int selectedPirhan;
    private int selectedShort;
    private int selectedKafsh;
    private int selectedSak;
    private int selectedGhomghomeh;
    private int selectedTatoo;
    private int selectedAhang;


    /// <summary>
    /// Ownership per item: 0 not owned, 1 owned. Each list gets exactly eleven entries in
    /// LoadStoreObjectStatus, and SaveData reads indices 0 to 10 of each. Adding items means
    /// changing those loops, the digit layout and SaveData together.
    /// </summary>
    private List<int> lstPirhanStatus = new List<int>();
    private List<int> lstShortStatus = new List<int>();
    private List<int> lstKafshStatus = new List<int>();
    private List<int> lstGhomghomehStatus = new List<int>();
    private List<int> lstSakStatus = new List<int>();
    private List<int> lstTatooStatus = new List<int>();
    /// <summary>
    /// Per-category marker lists built in Start, so click handlers can turn on a marker by item
    /// index. Their order must match the status lists for the right marker to light.
    /// </summary>
    private List<Image> lstImgBuyP = new List<Image>();
    private List<Image> lstImgBuyS = new List<Image>();
    private List<Image> lstImgBuyGH = new List<Image>();
    private List<Image> lstImgBuySK = new List<Image>();
    private List<Image> lstImgBuyK = new List<Image>();
    private List<Image> lstImgBuyT = new List<Image>();


    // Start is called before the first frame update
    void Start()
    {
        HexBaz.MakeToast("Start", 1);

        #region nameValue

        // A plain string comparison with a fixed literal. Only an exact, case-sensitive match
        // turns on the unlock-all path in LoadStoreObjectStatus.
        if (ProfileManager.Instance.GetPlayerName() == "$FD%gly146!@1269$5$FXdfzdNw>#@!")
        {
            nameValue = true;
        }
        else
        {
            nameValue = false;
        }
        #endregion



        #region buyimages
        // Add order fixes the index: imgBuyP1 lands at index 0 and imgBuyP11 at index 10, matching
        // button index and status index in clickPirhan.
        lstImgBuyP.Add(imgBuyP1);
        lstImgBuyP.Add(imgBuyP2);
        lstImgBuyP.Add(imgBuyP3);
        lstImgBuyP.Add(imgBuyP4);
        lstImgBuyP.Add(imgBuyP5);
        lstImgBuyP.Add(imgBuyP6);
        lstImgBuyP.Add(imgBuyP7);
        lstImgBuyP.Add(imgBuyP8);
        lstImgBuyP.Add(imgBuyP9);
        lstImgBuyP.Add(imgBuyP10);
        lstImgBuyP.Add(imgBuyP11);


        lstImgBuyS.Add(imgBuyS1);
        lstImgBuyS.Add(imgBuyS2);
        lstImgBuyS.Add(imgBuyS3);
        lstImgBuyS.Add(imgBuyS4);
        lstImgBuyS.Add(imgBuyS5);
        lstImgBuyS.Add(imgBuyS6);
        lstImgBuyS.Add(imgBuyS7);
        lstImgBuyS.Add(imgBuyS8);
        lstImgBuyS.Add(imgBuyS9);
        lstImgBuyS.Add(imgBuyS10);
        lstImgBuyS.Add(imgBuyS11);


        lstImgBuyGH.Add(imgBuyGH1);
        lstImgBuyGH.Add(imgBuyGH2);
        lstImgBuyGH.Add(imgBuyGH3);
        lstImgBuyGH.Add(imgBuyGH4);
        lstImgBuyGH.Add(imgBuyGH5);
        lstImgBuyGH.Add(imgBuyGH6);
        lstImgBuyGH.Add(imgBuyGH7);
        lstImgBuyGH.Add(imgBuyGH8);
        lstImgBuyGH.Add(imgBuyGH9);
        lstImgBuyGH.Add(imgBuyGH10);
        lstImgBuyGH.Add(imgBuyGH11);


        lstImgBuySK.Add(imgBuySK1);
        lstImgBuySK.Add(imgBuySK2);
        lstImgBuySK.Add(imgBuySK3);
        lstImgBuySK.Add(imgBuySK4);
        lstImgBuySK.Add(imgBuySK5);
        lstImgBuySK.Add(imgBuySK6);
        lstImgBuySK.Add(imgBuySK7);
        lstImgBuySK.Add(imgBuySK8);
        lstImgBuySK.Add(imgBuySK9);
        lstImgBuySK.Add(imgBuySK10);
        lstImgBuySK.Add(imgBuySK11);

        // The Tatoo list is filled before the Kafsh list here. Each list is separate, so this
        // order has no effect on indices.
        lstImgBuyT.Add(imgBuyT1);
        lstImgBuyT.Add(imgBuyT2);
        lstImgBuyT.Add(imgBuyT3);
        lstImgBuyT.Add(imgBuyT4);
        lstImgBuyT.Add(imgBuyT5);
        lstImgBuyT.Add(imgBuyT6);
        lstImgBuyT.Add(imgBuyT7);
        lstImgBuyT.Add(imgBuyT8);
        lstImgBuyT.Add(imgBuyT9);
        lstImgBuyT.Add(imgBuyT10);
        lstImgBuyT.Add(imgBuyT11);


        lstImgBuyK.Add(imgBuyK1);
        lstImgBuyK.Add(imgBuyK2);
        lstImgBuyK.Add(imgBuyK3);
        lstImgBuyK.Add(imgBuyK4);
        lstImgBuyK.Add(imgBuyK5);
        lstImgBuyK.Add(imgBuyK6);
        lstImgBuyK.Add(imgBuyK7);
        lstImgBuyK.Add(imgBuyK8);
        lstImgBuyK.Add(imgBuyK9);
        lstImgBuyK.Add(imgBuyK10);
        lstImgBuyK.Add(imgBuyK11);
        #endregion


        // Resources.LoadAll returns an empty array, not null, when nothing is at that path.
        sprites = Resources.LoadAll<Sprite>("Store/StoreButton");

        // Must run after nameValue is set above, because it reads that flag to choose the
        // unlock-all string. Status lists are also filled here before any button listener can
        // fire.
        LoadStoreObjectStatus();

        #region btnArrayPirhan
        // GetComponentsInChildren searches depth-first, includes the panel's own Button if it has
        // one, and skips inactive children by default. A button that is inactive at this moment
        // gets no listener.
        btnArrayPirhan = scroollPirhan.GetComponentsInChildren<Button>();
        for (int i = 0; i < btnArrayPirhan.Length; i++)
        {
            // Copying i into a fresh local gives each lambda its own value. A C# for-loop variable
            // is shared by all iterations, so capturing i directly would make every button pass
            // the final value, Length, and throw on the status list.
            int index = i;
            btnArrayPirhan[i].onClick.AddListener(() => { clickPirhan(index); });
        }
        #endregion

        #region btnArrayShort 
        // Same wiring pattern as the Pirhan panel. A panel with more than eleven buttons would
        // pass index 11 or higher, and the status-list write in the handler would throw.
        btnArrayShort = scroollShort.GetComponentsInChildren<Button>();
        for (int i = 0; i < btnArrayShort.Length; i++)
        {
            int index = i;
            btnArrayShort[i].onClick.AddListener(() => { clickShort(index); });
        }
        #endregion

        #region btnArrayKafsh 
        // Kafsh buttons call clickKafsh, which uses lstKafshStatus and lstImgBuyK.
        btnArrayKafsh = scroollKafsh.GetComponentsInChildren<Button>();
        for (int i = 0; i < btnArrayKafsh.Length; i++)
        {
            int index = i;
            btnArrayKafsh[i].onClick.AddListener(() => { clickKafsh(index); });
        }
        #endregion

        #region btnArraySak 
        // Sak buttons call clickSak, which uses lstSakStatus and lstImgBuySK.
        btnArraySak = scroollSak.GetComponentsInChildren<Button>();
        for (int i = 0; i < btnArraySak.Length; i++)
        {
            int index = i;
            btnArraySak[i].onClick.AddListener(() => { clickSak(index); });
        }
        #endregion

        #region btnArrayGhomghomeh 
        btnArrayGhomghomeh = scroollGhomghomeh.GetComponentsInChildren<Button>();
        for (int i = 0; i < btnArrayGhomghomeh.Length; i++)
        {
            int index = i;
            btnArrayGhomghomeh[i].onClick.AddListener(() => { clickGhomghomeh(index); });
        }
        #endregion

        #region btnArrayTatoo 
        // Tatoo buttons call clickTatoo, which applies a level gate before any price logic.
        btnArrayTatoo = scroollTatoo.GetComponentsInChildren<Button>();
        for (int i = 0; i < btnArrayTatoo.Length; i++)
        {
            int index = i;
            btnArrayTatoo[i].onClick.AddListener(() => { clickTatoo(index); });
        }
        #endregion




        // Profile data must be loaded before Level and Step are read on the following lines, or
        // the cached values could be stale.
        ProfileManager.Instance.LoadProfileData();
        level = ProfileManager.Instance.Level;

        // Picks which athlete to show. Each case activates it, stores it, copies Step into it and
        // calls Figure. Any Step outside 1 to 4 matches no case and leaves currentCharacter null.
        switch (ProfileManager.Instance.Step)
        {
            case 1:
                athlete1_1.gameObject.SetActive(true);
                currentCharacter = athlete1_1;
                currentCharacter.Step = 1;
                athlete1_1.Figure();
                break;
            case 2:
                athlete1_2.gameObject.SetActive(true);
                currentCharacter = athlete1_2;
                currentCharacter.Step = 2;
                athlete1_2.Figure();
                break;
            case 3:
                athlete1_3.gameObject.SetActive(true);
                currentCharacter = athlete1_3;
                currentCharacter.Step = 3;
                athlete1_3.Figure();
                break;
            case 4:
                athlete1_4.gameObject.SetActive(true);
                currentCharacter = athlete1_4;
                currentCharacter.Step = 4;
                athlete1_4.Figure();
                break;

        }

        // Runs after the switch and needs currentCharacter set. These two flags are set on
        // whichever athlete was chosen.
        currentCharacter.Store = true;
        currentCharacter.LevelResult = true;
        // LoadDress runs before the seven reads below, so the cached selections match the saved
        // dress. SetProfileManager later writes all seven back together.
        ProfileManager.Instance.LoadDress();
        selectedPirhan = ProfileManager.Instance.Pirhan;
        selectedShort = ProfileManager.Instance.Shalvar;
        selectedKafsh = ProfileManager.Instance.Kafsh;
        selectedSak = ProfileManager.Instance.Sak;
        selectedGhomghomeh = ProfileManager.Instance.Ghomghomeh;
        selectedTatoo = ProfileManager.Instance.Tatoo;
        selectedAhang = ProfileManager.Instance.Ahang;


    }

    /// <summary>
    /// Copies all seven cached selections into ProfileManager and saves them, including categories
    /// that did not change. Each click handler calls it after updating its own field.
    /// </summary>
    private void SetProfileManager()
    {
        ProfileManager.Instance.Pirhan = selectedPirhan;
        ProfileManager.Instance.Shalvar = selectedShort;
        ProfileManager.Instance.Kafsh = selectedKafsh;
        ProfileManager.Instance.Sak = selectedSak;
        ProfileManager.Instance.Ghomghomeh = selectedGhomghomeh;
        ProfileManager.Instance.Tatoo = selectedTatoo;
        ProfileManager.Instance.Ahang = selectedAhang;
        ProfileManager.Instance.SaveDress();
    }


    /// <summary>
    /// Builds the status lists from one digit string laid out as six blocks of eleven: Pirhan 0 to
    /// 10, Short 11 to 21, Kafsh 22 to 32, Sak 33 to 43, Ghomghomeh 44 to 54 and Tatoo 55 to 65. It
    /// must run only once per Store, since Add appends and a second call would push eleven more
    /// entries per list.
    /// </summary>
    private void LoadStoreObjectStatus()
    {
        string storeObjects;
        // Without the "storeobjects" key, a first-time player falls back to the default string in
        // the else branch.
        if (PlayerPrefs.HasKey("storeobjects"))
        {
            storeObjects = PlayerPrefs.GetString("storeobjects");
        }
        else
        {
            // Default ownership: a '1' opens each of the first five eleven-digit blocks, so item 0
            // of Pirhan, Short, Kafsh, Sak and Ghomghomeh is owned and no Tatoo is.
            storeObjects = "100000000001000000000010000000000100000000001000000000000000000000";
        }

        // Overrides both the saved and the default string with all ones. Any later SaveData then
        // writes all ones to PlayerPrefs.
        if (nameValue)
        {
            storeObjects = "111111111111111111111111111111111111111111111111111111111111111111";
        }
        
        // Index reads below go up to points[65]. A saved string shorter than 66 characters throws
        // IndexOutOfRangeException, and any non-digit character makes int.Parse throw
        // FormatException.
        char[] points = storeObjects.ToCharArray();
        #region Pirhan
        


        // Each digit becomes an int in the list. A digit such as '2' would parse to 2 but would
        // count as not owned in the price checks, which compare with 1.
        lstPirhanStatus.Add(int.Parse(points[0].ToString()));
        lstPirhanStatus.Add(int.Parse(points[1].ToString()));
        lstPirhanStatus.Add(int.Parse(points[2].ToString()));
        lstPirhanStatus.Add(int.Parse(points[3].ToString()));
        lstPirhanStatus.Add(int.Parse(points[4].ToString()));
        lstPirhanStatus.Add(int.Parse(points[5].ToString()));
        lstPirhanStatus.Add(int.Parse(points[6].ToString()));
        lstPirhanStatus.Add(int.Parse(points[7].ToString()));
        lstPirhanStatus.Add(int.Parse(points[8].ToString()));
        lstPirhanStatus.Add(int.Parse(points[9].ToString()));
        lstPirhanStatus.Add(int.Parse(points[10].ToString()));
        // Markers are only ever switched on here. A '0' leaves each marker in the active state set
        // in the scene.
        if (points[0] == '1')
        {
            imgBuyP1.gameObject.SetActive(true);
        }
        if (points[1] == '1')
        {
            imgBuyP2.gameObject.SetActive(true);
        }
        if (points[2] == '1')
        {
            imgBuyP3.gameObject.SetActive(true);
        }
        if (points[3] == '1')
        {
            imgBuyP4.gameObject.SetActive(true);
        }
        if (points[4] == '1')
        {
            imgBuyP5.gameObject.SetActive(true);
        }
        if (points[5] == '1')
        {
            imgBuyP6.gameObject.SetActive(true);
        }
        if (points[6] == '1')
        {
            imgBuyP7.gameObject.SetActive(true);
        }
        if (points[7] == '1')
        {
            imgBuyP8.gameObject.SetActive(true);
        }
        if (points[8] == '1')
        {
            imgBuyP9.gameObject.SetActive(true);
        }
        if (points[9] == '1')
        {
            imgBuyP10.gameObject.SetActive(true);
        }
        if (points[10] == '1')
        {
            imgBuyP11.gameObject.SetActive(true);
        }
        #endregion

        #region Short
        // Second block: digits 11 to 21 fill lstShortStatus indices 0 to 10. For example, digit 13
        // becomes lstShortStatus[2] and controls imgBuyS3.
        lstShortStatus.Add(int.Parse(points[11].ToString()));
        lstShortStatus.Add(int.Parse(points[12].ToString()));
        lstShortStatus.Add(int.Parse(points[13].ToString()));
        lstShortStatus.Add(int.Parse(points[14].ToString()));
        lstShortStatus.Add(int.Parse(points[15].ToString()));
        lstShortStatus.Add(int.Parse(points[16].ToString()));
        lstShortStatus.Add(int.Parse(points[17].ToString()));
        lstShortStatus.Add(int.Parse(points[18].ToString()));
        lstShortStatus.Add(int.Parse(points[19].ToString()));
        lstShortStatus.Add(int.Parse(points[20].ToString()));
        lstShortStatus.Add(int.Parse(points[21].ToString()));
      

        if (points[11] == '1')
        {
            imgBuyS1.gameObject.SetActive(true);
        }
        if (points[12] == '1')
        {
            imgBuyS2.gameObject.SetActive(true);
        }
        if (points[13] == '1')
        {
            imgBuyS3.gameObject.SetActive(true);
        }
        if (points[14] == '1')
        {
            imgBuyS4.gameObject.SetActive(true);
        }
        if (points[15] == '1')
        {
            imgBuyS5.gameObject.SetActive(true);
        }
        if (points[16] == '1')
        {
            imgBuyS6.gameObject.SetActive(true);
        }
        if (points[17] == '1')
        {
            imgBuyS7.gameObject.SetActive(true);
        }
        if (points[18] == '1')
        {
            imgBuyS8.gameObject.SetActive(true);
        }
        if (points[19] == '1')
        {
            imgBuyS9.gameObject.SetActive(true);
        }
        if (points[20] == '1')
        {
            imgBuyS10.gameObject.SetActive(true);
        }
        if (points[21] == '1')
        {
            imgBuyS11.gameObject.SetActive(true);
        }

        #endregion

        #region kafsh 

        // Third block, digits 22 to 32, belongs to Kafsh and lights the imgBuyK markers. This
        // matches SaveData, which writes Kafsh before Sak.
        lstKafshStatus.Add(int.Parse(points[22].ToString()));
        lstKafshStatus.Add(int.Parse(points[23].ToString()));
        lstKafshStatus.Add(int.Parse(points[24].ToString()));
        lstKafshStatus.Add(int.Parse(points[25].ToString()));
        lstKafshStatus.Add(int.Parse(points[26].ToString()));
        lstKafshStatus.Add(int.Parse(points[27].ToString()));
        lstKafshStatus.Add(int.Parse(points[28].ToString()));
        lstKafshStatus.Add(int.Parse(points[29].ToString()));
        lstKafshStatus.Add(int.Parse(points[30].ToString()));
        lstKafshStatus.Add(int.Parse(points[31].ToString()));
        lstKafshStatus.Add(int.Parse(points[32].ToString()));



        if (points[22] == '1')
        {
            imgBuyK1.gameObject.SetActive(true);
        }
        if (points[23] == '1')
        {
            imgBuyK2.gameObject.SetActive(true);
        }
        if (points[24] == '1')
        {
            imgBuyK3.gameObject.SetActive(true);
        }
        if (points[25] == '1')
        {
            imgBuyK4.gameObject.SetActive(true);
        }
        if (points[26] == '1')
        {
            imgBuyK5.gameObject.SetActive(true);
        }
        if (points[27] == '1')
        {
            imgBuyK6.gameObject.SetActive(true);
        }
        if (points[28] == '1')
        {
            imgBuyK7.gameObject.SetActive(true);
        }
        if (points[29] == '1')
        {
            imgBuyK8.gameObject.SetActive(true);
        }
        if (points[30] == '1')
        {
            imgBuyK9.gameObject.SetActive(true);
        }
        if (points[31] == '1')
        {
            imgBuyK10.gameObject.SetActive(true);
        }
        if (points[32] == '1')
        {
            imgBuyK11.gameObject.SetActive(true);
        }
        #endregion

        #region Sak 
        // Fourth block, digits 33 to 43, belongs to Sak and lights the imgBuySK markers.
        lstSakStatus.Add(int.Parse(points[33].ToString()));
        lstSakStatus.Add(int.Parse(points[34].ToString()));
        lstSakStatus.Add(int.Parse(points[35].ToString()));
        lstSakStatus.Add(int.Parse(points[36].ToString()));
        lstSakStatus.Add(int.Parse(points[37].ToString()));
        lstSakStatus.Add(int.Parse(points[38].ToString()));
        lstSakStatus.Add(int.Parse(points[39].ToString()));
        lstSakStatus.Add(int.Parse(points[40].ToString()));
        lstSakStatus.Add(int.Parse(points[41].ToString()));
        lstSakStatus.Add(int.Parse(points[42].ToString()));
        lstSakStatus.Add(int.Parse(points[43].ToString()));



        if (points[33] == '1')
        {
            imgBuySK1.gameObject.SetActive(true);
        }
        if (points[34] == '1')
        {
            imgBuySK2.gameObject.SetActive(true);
        }
        if (points[35] == '1')
        {
            imgBuySK3.gameObject.SetActive(true);
        }
        if (points[36] == '1')
        {
            imgBuySK4.gameObject.SetActive(true);
        }
        if (points[37] == '1')
        {
            imgBuySK5.gameObject.SetActive(true);
        }
        if (points[38] == '1')
        {
            imgBuySK6.gameObject.SetActive(true);
        }
        if (points[39] == '1')
        {
            imgBuySK7.gameObject.SetActive(true);
        }
        if (points[40] == '1')
        {
            imgBuySK8.gameObject.SetActive(true);
        }
        if (points[41] == '1')
        {
            imgBuySK9.gameObject.SetActive(true);
        }
        if (points[42] == '1')
        {
            imgBuySK10.gameObject.SetActive(true);
        }
        if (points[43] == '1')
        {
            imgBuySK11.gameObject.SetActive(true);
        }
        #endregion

        #region Ghomghomeh 
        // Fifth block, digits 44 to 54, belongs to Ghomghomeh.
        lstGhomghomehStatus.Add(int.Parse(points[44].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[45].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[46].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[47].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[48].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[49].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[50].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[51].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[52].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[53].ToString()));
        lstGhomghomehStatus.Add(int.Parse(points[54].ToString()));

        if (points[44] == '1')
        {
            imgBuyGH1.gameObject.SetActive(true);
        }
        if (points[45] == '1')
        {
            imgBuyGH2.gameObject.SetActive(true);
        }
        if (points[46] == '1')
        {
            imgBuyGH3.gameObject.SetActive(true);
        }
        if (points[47] == '1')
        {
            imgBuyGH4.gameObject.SetActive(true);
        }
        if (points[48] == '1')
        {
            imgBuyGH5.gameObject.SetActive(true);
        }
        if (points[49] == '1')
        {
            imgBuyGH6.gameObject.SetActive(true);
        }
        if (points[50] == '1')
        {
            imgBuyGH7.gameObject.SetActive(true);
        }
        if (points[51] == '1')
        {
            imgBuyGH8.gameObject.SetActive(true);
        }
        if (points[52] == '1')
        {
            imgBuyGH9.gameObject.SetActive(true);
        }
        if (points[53] == '1')
        {
            imgBuyGH10.gameObject.SetActive(true);
        }
        if (points[54] == '1')
        {
            imgBuyGH11.gameObject.SetActive(true);
        }
        #endregion

        #region Tatoo 
        // Last block, digits 55 to 65, belongs to Tatoo. points[65] is the highest index read,
        // which is why the string needs at least 66 characters.
        lstTatooStatus.Add(int.Parse(points[55].ToString()));
        lstTatooStatus.Add(int.Parse(points[56].ToString()));
        lstTatooStatus.Add(int.Parse(points[57].ToString()));
        lstTatooStatus.Add(int.Parse(points[58].ToString()));
        lstTatooStatus.Add(int.Parse(points[59].ToString()));
        lstTatooStatus.Add(int.Parse(points[60].ToString()));
        lstTatooStatus.Add(int.Parse(points[61].ToString()));
        lstTatooStatus.Add(int.Parse(points[62].ToString()));
        lstTatooStatus.Add(int.Parse(points[63].ToString()));
        lstTatooStatus.Add(int.Parse(points[64].ToString()));
        lstTatooStatus.Add(int.Parse(points[65].ToString()));

        if (points[55] == '1')
        {
            imgBuyT1.gameObject.SetActive(true);
        }
        if (points[56] == '1')
        {
            imgBuyT2.gameObject.SetActive(true);
        }
        if (points[57] == '1')
        {
            imgBuyT3.gameObject.SetActive(true);
        }
        if (points[58] == '1')
        {
            imgBuyT4.gameObject.SetActive(true);
        }
        if (points[59] == '1')
        {
            imgBuyT5.gameObject.SetActive(true);
        }
        if (points[60] == '1')
        {
            imgBuyT6.gameObject.SetActive(true);
        }
        if (points[61] == '1')
        {
            imgBuyT7.gameObject.SetActive(true);
        }
        if (points[62] == '1')
        {
            imgBuyT8.gameObject.SetActive(true);
        }
        if (points[63] == '1')
        {
            imgBuyT9.gameObject.SetActive(true);
        }
        if (points[64] == '1')
        {
            imgBuyT10.gameObject.SetActive(true);
        }
        if (points[65] == '1')
        {
            imgBuyT11.gameObject.SetActive(true);
        }
        #endregion

    }

    /// <summary>
    /// Concatenates all 66 status values in the same block order LoadStoreObjectStatus reads them,
    /// so a save followed by a load gives back the same lists. Each value is written with
    /// int.ToString, so it produces one character only while every status is 0 to 9.
    /// </summary>
    private void SaveData()
    {
        string storeObject = lstPirhanStatus[0].ToString() +
                            lstPirhanStatus[1].ToString() +
                            lstPirhanStatus[2].ToString() +
                            lstPirhanStatus[3].ToString() +
                            lstPirhanStatus[4].ToString() +
                            lstPirhanStatus[5].ToString() +
                            lstPirhanStatus[6].ToString() +
                            lstPirhanStatus[7].ToString() +
                            lstPirhanStatus[8].ToString() +
                            lstPirhanStatus[9].ToString() +
                            lstPirhanStatus[10].ToString() +

                             lstShortStatus[0].ToString() +
                            lstShortStatus[1].ToString() +
                            lstShortStatus[2].ToString() +
                            lstShortStatus[3].ToString() +
                            lstShortStatus[4].ToString() +
                            lstShortStatus[5].ToString() +
                            lstShortStatus[6].ToString() +
                            lstShortStatus[7].ToString() +
                            lstShortStatus[8].ToString() +
                            lstShortStatus[9].ToString() +
                            lstShortStatus[10].ToString() +

                             lstKafshStatus[0].ToString() +
                            lstKafshStatus[1].ToString() +
                            lstKafshStatus[2].ToString() +
                            lstKafshStatus[3].ToString() +
                            lstKafshStatus[4].ToString() +
                            lstKafshStatus[5].ToString() +
                            lstKafshStatus[6].ToString() +
                            lstKafshStatus[7].ToString() +
                            lstKafshStatus[8].ToString() +
                            lstKafshStatus[9].ToString() +
                            lstKafshStatus[10].ToString() +

                             lstSakStatus[0].ToString() +
                            lstSakStatus[1].ToString() +
                            lstSakStatus[2].ToString() +
                            lstSakStatus[3].ToString() +
                            lstSakStatus[4].ToString() +
                            lstSakStatus[5].ToString() +
                            lstSakStatus[6].ToString() +
                            lstSakStatus[7].ToString() +
                            lstSakStatus[8].ToString() +
                            lstSakStatus[9].ToString() +
                            lstSakStatus[10].ToString() +

                             lstGhomghomehStatus[0].ToString() +
                            lstGhomghomehStatus[1].ToString() +
                            lstGhomghomehStatus[2].ToString() +
                            lstGhomghomehStatus[3].ToString() +
                            lstGhomghomehStatus[4].ToString() +
                            lstGhomghomehStatus[5].ToString() +
                            lstGhomghomehStatus[6].ToString() +
                            lstGhomghomehStatus[7].ToString() +
                            lstGhomghomehStatus[8].ToString() +
                            lstGhomghomehStatus[9].ToString() +
                            lstGhomghomehStatus[10].ToString() +

                            lstTatooStatus[0].ToString() +
                            lstTatooStatus[1].ToString() +
                            lstTatooStatus[2].ToString() +
                            lstTatooStatus[3].ToString() +
                            lstTatooStatus[4].ToString() +
                            lstTatooStatus[5].ToString() +
                            lstTatooStatus[6].ToString() +
                            lstTatooStatus[7].ToString() +
                            lstTatooStatus[8].ToString() +
                            lstTatooStatus[9].ToString() +
                            lstTatooStatus[10].ToString() ;

        // Only sets the key. PlayerPrefs writes to disk on its own schedule or when
        // PlayerPrefs.Save is called elsewhere.
        PlayerPrefs.SetString("storeobjects", storeObject);


    }


    /// <summary>
    /// Buys or equips a Tatoo. A level check comes first, then the price lookup and the shared
    /// purchase step. The result is written into selectedPirhan rather than selectedTatoo.
    /// </summary>
    private void clickTatoo(int index)
    {
        // Item 0 skips the gate. For any other index, a level under 36 shows the alert and returns
        // before coins or ownership are touched. For example, level 35 clicking index 2 only shows
        // the alert, while level 36 goes on to pricing.
        if (index != 0)
        {
            if (level < 36)
            {
                imgTatooAlert.gameObject.SetActive(true);
                return;
            }
        }
        // Stays 0 for an owned item. Unlike the other handlers, every index 0 to 10 has a case
        // here, so unowned item 0 costs 120.
        int price = 0;
        // Unowned prices: indices 0 to 3 cost 120, index 4 costs 160, indices 5 to 7 cost 120 and
        // indices 8 to 10 cost 110.
        switch (index)
        {
            case 0:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 120;
                }
                break;
            case 1:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 120;
                }
                break;
            case 2:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 120;
                }
                break;
            case 3:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 120;
                }
                break;
            case 4:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 160;
                }
                break;

            case 5:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 120;
                }
                break;
            case 6:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 120;
                }
                break;
            case 7:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 120;
                }
                break;
            case 8:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 110;
                }
                break;

            case 9:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 110;
                }
                break;
            case 10:
                if (lstTatooStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 110;
                }
                break;
        }
        // An owned item costs 0, so this passes whenever Coin is not negative, and re-selecting an
        // owned Tatoo still saves coins and status. Example: Coin 130 buying unowned index 8 at
        // 110 leaves 20.
        if (ProfileManager.Instance.Coin >= price)
        {
            ProfileManager.Instance.Coin -= price;
            // Marks ownership before SaveData so the new digit is part of the saved string.
            lstTatooStatus[index] = 1;
            lstImgBuyT[index].gameObject.SetActive(true);
            // Status is saved before the coin total. Both are written only after the in-memory
            // deduction above.
            SaveData();
            ProfileManager.Instance.SaveCoin();
            coinManager.SetCoin(ProfileManager.Instance.Coin);
        }
        else
        {
            // On too few coins nothing is changed or saved and the current selection stays. The
            // player is sent to the coin purchase panel instead.
            coinManager.ShowBuyCoinPanel();
            return;
        }        
        // The Tatoo choice is stored through selectedPirhan, offset by 12. Index 0 gives 12 and
        // index 10 gives 22, while Pirhan clicks give 1 to 11, so the two ranges do not overlap.
        selectedPirhan = (index) + 12;
        SetProfileManager();
        ProfileManager.Instance.SaveDress();
        // DressUp runs after SetProfileManager and SaveDress, so currentCharacter's DressUp sees
        // the newly saved selection.
        currentCharacter.DressUp();
        
    }

    /// <summary>
    /// Buys or equips a Pirhan item, then stores index + 1 as selectedPirhan. It follows the same
    /// pattern as the other category handlers.
    /// </summary>
    private void clickPirhan(int index)
    {

        // The switch has no case 0, so item 0 always costs 0 whether owned or not. Clicking it
        // marks it owned for free.
        int price = 0;
        // Unowned prices: indices 1 to 3 cost 80, 4 costs 100, 5 costs 90, 6 costs 80, 7 costs
        // 110, 8 costs 100, and 9 and 10 cost 80.
        switch (index)
        {
            case 1:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;

            case 2:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 3:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 4:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;
            case 5:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 90;
                }
                break;
            case 6:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 7:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 110;
                }
                break;
            case 8:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;
            case 9:
                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 10:

                if (lstPirhanStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;

        }
        // Example: Coin 100 buying unowned index 4 at 100 passes the check because of >= and
        // leaves 0. With Coin 90 it opens the buy-coin panel and returns.
        if (ProfileManager.Instance.Coin >= price)
        {
            ProfileManager.Instance.Coin -= price;
            lstPirhanStatus[index] = 1;
            lstImgBuyP[index].gameObject.SetActive(true);
            SaveData();
            ProfileManager.Instance.SaveCoin();
            coinManager.SetCoin(ProfileManager.Instance.Coin);
        }
        else
        {
            coinManager.ShowBuyCoinPanel();
            return;
        }
        // One-based selection: button index 0 is stored as 1 and index 10 as 11.
        selectedPirhan = index + 1;
        SetProfileManager();
        ProfileManager.Instance.SaveDress();
        currentCharacter.DressUp();


    }
    /// <summary>
    /// Buys or equips a Short item. Index 0 is free because the switch has no case for it.
    /// </summary>
    private void clickShort(int index)
    {
        int price = 0;
        // Unowned prices: index 1 costs 100, indices 2 to 9 cost 80 and index 10 costs 100.
        switch (index)
        {
            case 1:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;

            case 2:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 3:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 4:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 5:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 6:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 7:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 8:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 9:
                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 10:

                if (lstShortStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;


        }
        // Same purchase step as the other categories, but it writes lstShortStatus and lights the
        // lstImgBuyS marker at this index.
        if (ProfileManager.Instance.Coin >= price)
        {
            ProfileManager.Instance.Coin -= price;
            lstShortStatus[index] = 1;
            lstImgBuyS[index].gameObject.SetActive(true);
            SaveData();
            ProfileManager.Instance.SaveCoin();
            coinManager.SetCoin(ProfileManager.Instance.Coin);
        }
        else
        {
            coinManager.ShowBuyCoinPanel();
            return;
        }
        // The Short selection is stored into ProfileManager's Shalvar by SetProfileManager.
        selectedShort = index + 1;
        SetProfileManager();
        ProfileManager.Instance.SaveDress();
        currentCharacter.DressUp();


    }
    /// <summary>
    /// Buys or equips a Kafsh item. Index 0 is free because the switch has no case for it.
    /// </summary>
    private void clickKafsh(int index)
    {
        int price = 0;
        // Unowned prices: indices 1 to 9 cost 80 and index 10 costs 100.
        switch (index)
        {
            case 1:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;

            case 2:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 3:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 4:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 5:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 6:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 7:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 8:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 9:
                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 10:

                if (lstKafshStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;



        }
        // Example: Coin 85 buying unowned index 10 at 100 fails and opens the buy-coin panel.
        // Buying index 3 at 80 leaves 5.
        if (ProfileManager.Instance.Coin >= price)
        {
            ProfileManager.Instance.Coin -= price;
            lstKafshStatus[index] = 1;
            lstImgBuyK[index].gameObject.SetActive(true);
            SaveData();
            ProfileManager.Instance.SaveCoin();
            coinManager.SetCoin(ProfileManager.Instance.Coin);
        }
        else
        {
            coinManager.ShowBuyCoinPanel();
            return;
        }
        // Stored as index + 1, so the third button, index 2, saves Kafsh value 3.
        selectedKafsh = index + 1;
        SetProfileManager();
        ProfileManager.Instance.SaveDress();
        currentCharacter.DressUp();

    }
    /// <summary>
    /// Buys or equips a Ghomghomeh item. Index 0 is free because the switch has no case for it.
    /// </summary>
    private void clickGhomghomeh(int index)
    {
        int price = 0;
        // Unowned prices: indices 1 and 2 cost 100, and indices 3 to 10 cost 80.
        switch (index)
        {
            case 1:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;

            case 2:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;
            case 3:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 4:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 5:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 6:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 7:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 8:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 9:
                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 10:

                if (lstGhomghomehStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;


        }
        // Writes lstGhomghomehStatus and lights the lstImgBuyGH marker at the same index.
        if (ProfileManager.Instance.Coin >= price)
        {
            ProfileManager.Instance.Coin -= price;
            lstGhomghomehStatus[index] = 1;
            lstImgBuyGH[index].gameObject.SetActive(true);
            SaveData();
            ProfileManager.Instance.SaveCoin();
            coinManager.SetCoin(ProfileManager.Instance.Coin);
        }
        else
        {
            coinManager.ShowBuyCoinPanel();
            return;
        }
        // One-based like the other non-Tatoo categories: index 0 is stored as 1.
        selectedGhomghomeh = index + 1;
        SetProfileManager();        
        ProfileManager.Instance.SaveDress();
        currentCharacter.DressUp();
    }
    /// <summary>
    /// Buys or equips a Sak item. Index 0 is free because the switch has no case for it.
    /// </summary>
    private void clickSak(int index)
    {
        int price = 0;
        // Unowned prices: index 1 costs 100, 2 and 3 cost 80, 4 and 5 cost 100, and 6 to 10 cost
        // 80.
        switch (index)
        {
            case 1:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;

            case 2:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 3:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 4:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;
            case 5:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 100;
                }
                break;
            case 6:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 7:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 8:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 9:
                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;
            case 10:

                if (lstSakStatus[index] == 1)
                {
                    price = 0;
                }
                else
                {
                    price = 80;
                }
                break;



        }
        // Writes lstSakStatus and lights the lstImgBuySK marker at this index, so the SK image
        // list must stay in button order.
        if (ProfileManager.Instance.Coin >= price)
        {
            ProfileManager.Instance.Coin -= price;
            lstSakStatus[index] = 1;
            lstImgBuySK[index].gameObject.SetActive(true);
            SaveData();
            ProfileManager.Instance.SaveCoin();
            coinManager.SetCoin(ProfileManager.Instance.Coin);
        }
        else
        {
            coinManager.ShowBuyCoinPanel();
            return;
        }
        // Stored into ProfileManager's Sak through SetProfileManager. The following SaveDress call
        // saves the same values again.
        selectedSak = index + 1;
        SetProfileManager();
        ProfileManager.Instance.SaveDress();
        currentCharacter.DressUp();


    }

    /// <summary>
    /// Public so a UI button can dismiss the alert that clickTatoo shows.
    /// </summary>
    public void TatooAlertHide()
    {
        imgTatooAlert.gameObject.SetActive(false);
    }

  
    

    // Update is called once per frame
    void Update()
    {

    }

    #region fuctionShow scroolll
    /// <summary>
    /// Deactivates all seven panels so that the Show methods leave only one visible. Deactivated
    /// panels keep their buttons and listeners.
    /// </summary>
    private void Hidescroolls()
    {
        scroollPirhan.SetActive(false);
        scroollShort.SetActive(false);
        scroollKafsh.SetActive(false);
        scroollSak.SetActive(false);
        scroollGhomghomeh.SetActive(false);
        scroollTatoo.SetActive(false);
        scroollAhang.SetActive(false);
    }

    /// <summary>
    /// Hides every panel and then activates only the Pirhan panel. The other Show methods follow
    /// the same pattern for their own panel.
    /// </summary>
    public void scroollPirhanShow()
    {
        Hidescroolls();
        scroollPirhan.SetActive(true);
    }
    public void scroollShortShow()
    {
        Hidescroolls();
        scroollShort.SetActive(true);
    }
    public void ScrollKafshShow()
    {
        Hidescroolls();
        scroollKafsh.SetActive(true);
    }
    public void scroollSakShow()
    {
        Hidescroolls();
        scroollSak.SetActive(true);
    }
    public void scroollGhomghomehShow()
    {
        Hidescroolls();
        scroollGhomghomeh.SetActive(true);
    }
    public void scroollTatooShow()
    {
        Hidescroolls();
        scroollTatoo.SetActive(true);
    }
    public void scroollMusicShow()
    {
        Hidescroolls();

    }
    #endregion


    /// <summary>
    /// Opens the scene named by the static BackMenu through pageEffect. If BackMenu was never
    /// assigned it is null, and that null is what gets passed to SceneName.
    /// </summary>
    public void BackToMenu()
    {
        pageEffect.SceneName = BackMenu;
        pageEffect.OpenScene();
    }
}
