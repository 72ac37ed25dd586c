/*
 * Runs one level of a swipe game. Start reads the saved profile and level data, switches on one of
 * four arrow managers by level type, spawns the level's athlete prefab and scenery, and queues the
 * first arrow. Each frame, Update counts down the per-move and whole-level timers, plays coach
 * dialog clips, and turns a mouse press and release into a swipe. A swipe that moves far enough
 * along the expected axis is read by the matching Touch method and judged by CheckCurrect against
 * _currectArrow. LoadArrow then promotes the previewed next arrow to current and draws a new next
 * one. The loose, win and finish fields carry the outcome to FinishLevel, which saves it and
 * either opens the result scene or leaves a loss panel up for a paid or video continue.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using TapsellSDK;

public class Main : MonoBehaviour
{

    /// <summary>
    /// Start casts levelManager.Type straight to this enum, so member order fixes the mapping: 0 is
    /// UpDown, 1 LeftRight, 2 AllSide and 3 All2. Reordering the members changes which arrow
    /// manager a level uses.
    /// </summary>
    public enum LevelType
    {
        UpDown,
        LeftRight,
        AllSide,
        All2
    }

    /// <summary>
    /// TimeOut is the default value, so _currectArrow reads TimeOut until LoadArrow first sets it.
    /// DoTouchTimeOver stores TimeOut as the player's move. The loaders only set _currectArrow to
    /// Up, Down, Left or Right, so a timeout never matches and always counts as a mistake.
    /// </summary>
    public enum ArrowType
    {
        TimeOut,
        NotSelected,
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// Set by the requestAd callbacks when an ad becomes available or expires, and cleared by
    /// AddLifeVideo before a reward ad is shown. ad holds the id from the latest available result.
    /// </summary>
    public static bool available;
    public static string ad;

    public Image imgLooseFast;
    public Image imgLooseLate;
    public Image imgBackAlpha;
    public AudioSource audioSourceDialog;

    public ArrowLeftRight arrowsManagerLeftRight;
    public ArrowAllSide arrowManagerAllSide;
    public ArrowUpDown arrowManagerUpDown;
    public ArrowAll2 arrowManagerAll2;
    public Slider progressTime;
    public PageEffect pageEffect;
    public HelpObject helpItemn;
    public Text txtActionNumber;
    public Text txtIncorrectAction;
    public Text txtTimer;

    public Coach objCoch1;
    public Coach objCoch2;
    public Coach objCoch3;
    public Button btnHelpMainContent;
    private Charachter currentCharacter;
    private float progressValue = 7;
    private System.Random rnd = new System.Random();
    /// <summary>
    /// Shared scratch values for all four arrow loaders: rndArrowDown selects the current arrow and
    /// rndArrowTop the next one.
    /// </summary>
    private int rndArrowTop = 0;
    private int rndArrowDown = 0;
    /// <summary>
    /// Number of coach dialog clips, set in Start per CharacterID (10, 10 or 9) and passed to
    /// GetRandomDialog as its upper bound.
    /// </summary>
    private int rndMax = 0;

    private ArrowType CurrentArrow = ArrowType.NotSelected;
    private ArrowType NextArrow = ArrowType.NotSelected;
    /// <summary>
    /// _currectArrow is the swipe direction the current arrow expects, and _playerArrow is the
    /// direction of the last judged swipe. CheckCurrect compares the two.
    /// </summary>
    private ArrowType _currectArrow;
    private ArrowType _playerArrow;
    /// <summary>
    /// World-space positions of the mouse press and release; their difference is the swipe.
    /// </summary>
    private Vector3 mouseFirstPosition;
    private Vector3 mouseDeltaPosition;
    /// <summary>
    /// startLevel runs the timers and is first set by a valid swipe. Update picks up loose and win
    /// and calls FinishLevel, and finish makes Update return at once until a continue clears it.
    /// </summary>
    private bool startLevel = false;
    private bool loose = false;
    private bool win = false;
    private bool finish = false;
    /// <summary>
    /// True only while the stored HelpShow key was not yet set at Start. The first valid swipe then
    /// only clears this flag instead of starting the level.
    /// </summary>
    private bool helpShow = false;
    /// <summary>
    /// Set by AddLifeCoin so the mouse release that ends the button click is swallowed in Update
    /// rather than judged as a swipe.
    /// </summary>
    private bool lifeAddClicked = false;
    private int level;
    private int characterID = 1;
    /// <summary>
    /// Remaining mistakes allowed: 1 or 2 at Start depending on saved life, minus one per wrong
    /// move, plus one per continue. The level is lost when it reaches -1.
    /// </summary>
    private int incorrectAction = 0;
    /// <summary>
    /// Moves left in the level. Each judged swipe or timeout lowers it by one, right or wrong, and
    /// reaching 0 wins. totalActionCount keeps the starting count for FinishLevel.
    /// </summary>
    private int actionNumber;
    private int totalActionCount;
    private LevelManager levelManager = new LevelManager();
    /// <summary>
    /// Whole-level countdown in seconds, replaced in Start by 90 times
    /// SelectCharacter.timeMultiplyer, e.g. a multiplier of 1.5 gives 135.
    /// </summary>
    private float timer = 90;
    /// <summary>
    /// Seconds until the next coach clip. It only counts down once the level has started, so the
    /// first clip plays 2 seconds after the first swipe.
    /// </summary>
    private float dialogTimer = 2f;

    public OtherCharacter otherAthlete1;
    public OtherCharacter otherAthlete2;
    public OtherCharacter otherAthlete3;
    public OtherCharacter otherAthlete4;
    public OtherCharacter otherAthlete5;
    public OtherCharacter otherAthlete6;
    public OtherCharacter otherAthlete7;
    public OtherCharacter otherAthlete8;
    public SpriteRenderer imgBackground;

    LevelType levelType;
    public GameObject showVideoForSecondChanceGO;
    public Animator livesAnimator;

    void Start()
    {
        timer = 90 * SelectCharacter.timeMultiplyer;
        txtTimer.text = timer.ToString();
        // The help panel appears only while the PlayerPrefs key is not yet "Show". The key is
        // written straight away, so later runs skip this block.
        if (PlayerPrefs.GetString("HelpShow") != "Show")
        {
            helpShow = true;
            btnHelpMainContent.gameObject.SetActive(true);
            PlayerPrefs.SetString("HelpShow", "Show");
        }

        TapsellPreparing();

        // The profile must be loaded before Level is read, and levelManager.Level must be set
        // before LoadLevelData. The loaded Type and Number then drive the rest of Start.
        ProfileManager.Instance.LoadProfileData();
        level = ProfileManager.Instance.Level;
        levelManager.Level = level;
        levelManager.LoadLevelData();
        levelType = (LevelType)levelManager.Type;
        actionNumber = levelManager.Number;
        totalActionCount = levelManager.Number;
      
        // A saved life below 25 allows one mistake, and 25 or more allows two.
        var _life = ProfileManager.Instance.GetLife();
        if (_life < 25)
        {
            incorrectAction = 1;
        }
        else
        {
            incorrectAction = 2;
        }

        txtActionNumber.text = actionNumber.ToString();
        txtIncorrectAction.text = incorrectAction.ToString();
        // LoadArrow runs before the switch below, so the chosen manager already has its current
        // and next types set when LoadArrowImages is called.
        LoadCharacter();
        LoadArrow();

        // Only the manager matching this level's type is activated here; the other three are left
        // as they are in the scene.
        switch (levelType)
        {
            case LevelType.UpDown:
                arrowManagerUpDown.gameObject.SetActive(true);
                arrowManagerUpDown.LoadArrowImages();
                break;
            case LevelType.LeftRight:
                arrowsManagerLeftRight.gameObject.SetActive(true);
                arrowsManagerLeftRight.LoadArrowImages();
                break;
            case LevelType.AllSide:
                arrowManagerAllSide.gameObject.SetActive(true);
                arrowManagerAllSide.LoadArrowImages();
                break;
            case LevelType.All2:
                arrowManagerAll2.gameObject.SetActive(true);
                arrowManagerAll2.LoadArrowImages();
                break;
        }


       

        progressTime.gameObject.SetActive(true);
        // The background sprite and, below, the coach object and the dialog clip count are all
        // chosen by CharacterID.
        imgBackground.sprite = Resources.Load<Sprite>("MainGame/Background" + ProfileManager.Instance.CharacterID);
        LoadOtherCharacter();


        if (ProfileManager.Instance.CharacterID == 1)
        {
            objCoch1.gameObject.SetActive(true);
            rndMax = 10;
        }
        else if (ProfileManager.Instance.CharacterID == 2)
        {
            objCoch2.gameObject.SetActive(true);
            rndMax = 10;
        }
        else if (ProfileManager.Instance.CharacterID == 3)
        {
            objCoch3.gameObject.SetActive(true);
            rndMax = 9;
        }
    }

    public void CloseHelp()
    {
        btnHelpMainContent.gameObject.SetActive(false);
    }


    private void TapsellPreparing()
    {
    }

    /// <summary>
    /// Asks Tapsell for an ad in the given zone and records the outcome in the static available and
    /// ad fields. The last callback, logged as expiring, clears both and requests the same zone
    /// again with cached false, so an expired ad triggers a new request.
    /// </summary>
    void requestAd(string zone, bool cached)
    {
        Tapsell.requestAd(zone, cached, (TapsellResult result) =>
        {
            Debug.Log("Action: onAdAvailable");
            available = true;
            ad = result.adId;
        }, delegate(string zoneId)
        {
            Debug.Log("No Ad Available");
        }, (TapsellError error) =>
        {
            Debug.Log(error.error);
        }, delegate(string zoneId)
        {
            Debug.Log("No Network: " + zoneId);
        }, delegate(TapsellResult result)
        {
            Debug.Log("Expiring");
            available = false;
            ad = null;
            requestAd(result.zoneId, false);
        }
        );
    }

    /// <summary>
    /// Switches on the rival athletes listed for the current level. Each if is independent, so one
    /// level can enable several: level 1 enables otherAthlete1 and otherAthlete8, and level 3
    /// enables otherAthlete5 and otherAthlete3. A level in no list, such as 66, enables none.
    /// </summary>
    void LoadOtherCharacter()
    {
        if (level == 1 || level == 6 || level == 12 || level == 15 || level == 19 || level == 23 || level == 26 || level == 33 || level == 36 || level == 40 || level == 44 || level == 47 || level == 50 || level == 54 || level == 58 || level == 64)
        {
            otherAthlete1.gameObject.SetActive(true);
        }
        if (level == 2 || level == 5 || level == 9 || level == 13 || level == 17 || level == 20 || level == 22 || level == 27 || level == 30 || level == 34 || level == 38 || level == 42 || level == 45 || level == 51 || level == 55 || level == 59 || level == 61 || level == 65)
        {
            otherAthlete2.gameObject.SetActive(true);
        }
        if (level == 3 || level == 7 || level == 11 || level == 16 || level == 21 || level == 25 || level == 29 || level == 32 || level == 37 || level == 41 || level == 48 || level == 52 || level == 57 || level == 62)
        {
            otherAthlete5.gameObject.SetActive(true);
        }
        if (level == 4 || level == 8 || level == 10 || level == 14 || level == 18 || level == 24 || level == 28 || level == 31 || level == 35 || level == 39 || level == 43 || level == 46 || level == 49 || level == 53 || level == 56 || level == 60 || level == 63)
        {
            otherAthlete7.gameObject.SetActive(true);
        }
        if (level == 3 || level == 10 || level == 15 || level == 18 || level == 22 || level == 24 || level == 30 || level == 33 || level == 38 || level == 41 || level == 46 || level == 49 || level == 52 || level == 54 || level == 57 || level == 64)
        {
            otherAthlete3.gameObject.SetActive(true);
        }
        if (level == 4 || level == 7 || level == 9 || level == 12 || level == 16 || level == 19 || level == 25 || level == 28 || level == 31 || level == 35 || level == 37 || level == 42 || level == 47 || level == 55 || level == 55 || level == 59 || level == 61)
        {
            otherAthlete4.gameObject.SetActive(true);
        }
        if (level == 2 || level == 6 || level == 14 || level == 20 || level == 26 || level == 29 || level == 29 || level == 34 || level == 40 || level == 43 || level == 45 || level == 50 || level == 53 || level == 60 || level == 63)
        {
            otherAthlete6.gameObject.SetActive(true);
        }
        if (level == 1 || level == 5 || level == 8 || level == 11 || level == 13 || level == 17 || level == 21 || level == 23 || level == 27 || level == 32 || level == 36 || level == 39 || level == 44 || level == 48 || level == 51 || level == 56 || level == 58 || level == 62 || level == 65)
        {
            otherAthlete8.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Instantiates the athlete prefab for the current level, places it at (3, -1, 0) and keeps its
    /// Charachter component for CheckCurrect's right and wrong moves. Levels map to prefab groups
    /// by range: 1–5 use Athlete_1_n, 6–15 Athlete_2_n, 16–35 Athlete_3_n and 36–65 Athlete_4_n,
    /// with n counting from 1 within the group. Most group-4 names use hyphens instead of
    /// underscores, so a renamed asset must match the exact spelling used here.
    /// </summary>
    void LoadCharacter()
    {
        GameObject star = null;
        switch (level)
        {
            case 1:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_1")) as GameObject;
                break;
            case 2:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_2")) as GameObject;
                break;
            case 3:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_3")) as GameObject;
                break;
            case 4:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_4")) as GameObject;
                break;
            case 5:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_1_5")) as GameObject;
                break;
            case 6:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_1")) as GameObject;
                break;
            case 7:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_2")) as GameObject;
                break;
            case 8:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_3")) as GameObject;
                break;
            case 9:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_4")) as GameObject;
                break;
            case 10:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_5")) as GameObject;
                break;
            case 11:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_6")) as GameObject;
                break;
            case 12:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_7")) as GameObject;
                break;
            case 13:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_8")) as GameObject;
                break;
            case 14:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_9")) as GameObject;
                break;
            case 15:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_2_10")) as GameObject;
                break;
            case 16:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_1")) as GameObject;
                break;
            case 17:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_2")) as GameObject;
                break;
            case 18:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_3")) as GameObject;
                break;
            case 19:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_4")) as GameObject;
                break;
            case 20:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_5")) as GameObject;
                break;
            case 21:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_6")) as GameObject;
                break;
            case 22:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_7")) as GameObject;
                break;
            case 23:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_8")) as GameObject;
                break;
            case 24:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_9")) as GameObject;
                break;
            case 25:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_10")) as GameObject;
                break;
            case 26:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_11")) as GameObject;
                break;
            case 27:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_12")) as GameObject;
                break;
            case 28:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_13")) as GameObject;
                break;
            case 29:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_14")) as GameObject;
                break;
            case 30:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_15")) as GameObject;
                break;
            case 31:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_16")) as GameObject;
                break;
            case 32:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_17")) as GameObject;
                break;
            case 33:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_18")) as GameObject;
                break;
            case 34:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_19")) as GameObject;
                break;
            case 35:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_3_20")) as GameObject;
                break;
            case 36:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_1")) as GameObject;
                break;
            case 37:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_2")) as GameObject;
                break;
            case 38:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_3")) as GameObject;
                break;
            case 39:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_4")) as GameObject;
                break;
            case 40:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_5")) as GameObject;
                break;
            case 41:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-6")) as GameObject;
                break;
            case 42:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-7")) as GameObject;
                break;
            case 43:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-8")) as GameObject;
                break;
            case 44:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-9")) as GameObject;
                break;
            case 45:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-10")) as GameObject;
                break;
            case 46:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-11")) as GameObject;
                break;
            case 47:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-12")) as GameObject;
                break;
            case 48:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-13")) as GameObject;
                break;
            case 49:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-14")) as GameObject;
                break;
            case 50:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-15")) as GameObject;
                break;
            case 51:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-16")) as GameObject;
                break;
            case 52:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-17")) as GameObject;
                break;
            case 53:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-18")) as GameObject;
                break;
            case 54:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-19")) as GameObject;
                break;
            case 55:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-20")) as GameObject;
                break;
            case 56:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-21")) as GameObject;
                break;
            case 57:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-22")) as GameObject;
                break;
            case 58:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-23")) as GameObject;
                break;
            case 59:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-24")) as GameObject;
                break;
            case 60:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-25")) as GameObject;
                break;
            case 61:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-26")) as GameObject;
                break;
            case 62:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-27")) as GameObject;
                break;
            case 63:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-28")) as GameObject;
                break;
            case 64:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete_4_29")) as GameObject;
                break;
            case 65:
                star = Instantiate(Resources.Load("Characters/Athlete1/Athlete-4-30")) as GameObject;
                break;
            default:
                break;
        }
        star.SetActive(true);

        star.transform.position = new Vector3(3, -1, 0);
        currentCharacter = star.GetComponent<Charachter>();
    }

    /// <summary>
    /// Each loader does nothing unless levelType matches it, so only the one for this level acts.
    /// It is called once from Start and again after every judged swipe.
    /// </summary>
    void LoadArrow()
    {
        LeftRightLoad();
        UpDownLoad();
        AllSideLoad();
        All2Load();
    }

    /// <summary>
    /// Advances the arrow queue for All2 levels. The manager's next arrow becomes its current one,
    /// _currectArrow is set to the same direction, and a fresh next arrow is drawn.
    /// </summary>
    void All2Load()
    {
        if (levelType == LevelType.All2)
        {
            // The current type is NotSelected only before the first call, so the opening arrow is
            // drawn at random. rnd.Next(1, 5000) yields 1 to 4999.
            if (arrowManagerAll2.CurrentArrowType == ArrowAll2.ArrowType.NotSelected)
            {
                rndArrowDown = rnd.Next(1, 5000);
            }
            else
            {
                // Promotes the previous next arrow by picking a number inside its bucket below,
                // e.g. Down gives 2000, which falls in 1001–2000.
                if (arrowManagerAll2.NextArrowType == ArrowAll2.ArrowType.Up)
                {
                    rndArrowDown = 1;
                }
                if (arrowManagerAll2.NextArrowType == ArrowAll2.ArrowType.Down)
                {
                    rndArrowDown = 2000;
                }
                if (arrowManagerAll2.NextArrowType == ArrowAll2.ArrowType.Right)
                {
                    rndArrowDown = 3000;
                }
                if (arrowManagerAll2.NextArrowType == ArrowAll2.ArrowType.Left)
                {
                    rndArrowDown = 4000;
                }
            }

            if (rndArrowDown <= 1000)
            {
                arrowManagerAll2.CurrentArrowType = ArrowAll2.ArrowType.Up;
                _currectArrow = ArrowType.Up;
            }
            if ((rndArrowDown > 1000) && (rndArrowDown <= 2000))
            {
                arrowManagerAll2.CurrentArrowType = ArrowAll2.ArrowType.Down;
                _currectArrow = ArrowType.Down;
            }
            if ((rndArrowDown > 2000) && (rndArrowDown <= 3000))
            {
                arrowManagerAll2.CurrentArrowType = ArrowAll2.ArrowType.Right;
                _currectArrow = ArrowType.Right;
            }
            // Left takes 3001–4999, so a random draw lands on Left with 1999 values against 1000
            // for each other direction.
            if (rndArrowDown > 3000)
            {
                arrowManagerAll2.CurrentArrowType = ArrowAll2.ArrowType.Left;
                _currectArrow = ArrowType.Left;
            }

            // The new next arrow uses the same buckets on a separate draw.
            rndArrowTop = rnd.Next(1, 5000);
            if (rndArrowTop <= 1000)
            {
                arrowManagerAll2.NextArrowType = ArrowAll2.ArrowType.Up;
            }
            if ((rndArrowTop > 1000) && (rndArrowTop <= 2000))
            {
                arrowManagerAll2.NextArrowType = ArrowAll2.ArrowType.Down;
            }
            if ((rndArrowTop > 2000) && (rndArrowTop <= 3000))
            {
                arrowManagerAll2.NextArrowType = ArrowAll2.ArrowType.Right;
            }
            if (rndArrowTop > 3000)
            {
                arrowManagerAll2.NextArrowType = ArrowAll2.ArrowType.Left;
            }
        }
    }

    /// <summary>
    /// Same queue logic and buckets as All2Load, applied to the AllSide manager and its own
    /// ArrowType.
    /// </summary>
    void AllSideLoad()
    {
        if (levelType == LevelType.AllSide)
        {
            if (arrowManagerAllSide.CurrentArrowType == ArrowAllSide.ArrowType.NotSelected)
            {
                rndArrowDown = rnd.Next(1, 5000);
            }
            else
            {
                if (arrowManagerAllSide.NextArrowType == ArrowAllSide.ArrowType.Up)
                {
                    rndArrowDown = 1;
                }
                if (arrowManagerAllSide.NextArrowType == ArrowAllSide.ArrowType.Down)
                {
                    rndArrowDown = 2000;
                }
                if (arrowManagerAllSide.NextArrowType == ArrowAllSide.ArrowType.Right)
                {
                    rndArrowDown = 3000;
                }
                if (arrowManagerAllSide.NextArrowType == ArrowAllSide.ArrowType.Left)
                {
                    rndArrowDown = 4000;
                }
            }

            if (rndArrowDown <= 1000)
            {
                arrowManagerAllSide.CurrentArrowType = ArrowAllSide.ArrowType.Up;
                _currectArrow = ArrowType.Up;
            }
            if ((rndArrowDown > 1000) && (rndArrowDown <= 2000))
            {
                arrowManagerAllSide.CurrentArrowType = ArrowAllSide.ArrowType.Down;
                _currectArrow = ArrowType.Down;
            }
            if ((rndArrowDown > 2000) && (rndArrowDown <= 3000))
            {
                arrowManagerAllSide.CurrentArrowType = ArrowAllSide.ArrowType.Right;
                _currectArrow = ArrowType.Right;
            }
            if (rndArrowDown > 3000)
            {
                arrowManagerAllSide.CurrentArrowType = ArrowAllSide.ArrowType.Left;
                _currectArrow = ArrowType.Left;
            }

            rndArrowTop = rnd.Next(1, 5000);
            if (rndArrowTop <= 1000)
            {
                arrowManagerAllSide.NextArrowType = ArrowAllSide.ArrowType.Up;
            }
            if ((rndArrowTop > 1000) && (rndArrowTop <= 2000))
            {
                arrowManagerAllSide.NextArrowType = ArrowAllSide.ArrowType.Down;
            }
            if ((rndArrowTop > 2000) && (rndArrowTop <= 3000))
            {
                arrowManagerAllSide.NextArrowType = ArrowAllSide.ArrowType.Right;
            }
            if (rndArrowTop > 3000)
            {
                arrowManagerAllSide.NextArrowType = ArrowAllSide.ArrowType.Left;
            }
        }
    }

    /// <summary>
    /// Advances the two-arrow queue for UpDown levels over 1 to 999. The manager's Down arrow is
    /// paired with _currectArrow Up, and its Up arrow with Down. UpDownTouch swaps its labels the
    /// same way, so both methods must keep the swap for moves to match.
    /// </summary>
    void UpDownLoad()
    {
        if (levelType == LevelType.UpDown)
        {
            if (arrowManagerUpDown.CurrentArrowType == ArrowUpDown.ArrowType.NotSelected)
            {
                rndArrowDown = rnd.Next(1, 1000);
            }
            else
            {
                // A next arrow of Down becomes 1, which lands in the Down branch; anything else
                // becomes 501, which lands in the Up branch.
                if (arrowManagerUpDown.NextArrowType == ArrowUpDown.ArrowType.Down)
                {
                    rndArrowDown = 1;
                }
                else
                {
                    rndArrowDown = 501;
                }
            }
            if (rndArrowDown <= 500)
            {
                arrowManagerUpDown.CurrentArrowType = ArrowUpDown.ArrowType.Down;
                _currectArrow = ArrowType.Up;
            }
            else
            {
                arrowManagerUpDown.CurrentArrowType = ArrowUpDown.ArrowType.Up;
                _currectArrow = ArrowType.Down;
            }

            // 500–999 (500 values) gives Down, and 1–499 (499 values) gives Up.
            rndArrowTop = rnd.Next(1, 1000);
            if (rndArrowTop >= 500)
            {
                arrowManagerUpDown.NextArrowType = ArrowUpDown.ArrowType.Down;
            }
            else
            {
                arrowManagerUpDown.NextArrowType = ArrowUpDown.ArrowType.Up;
            }
        }
    }

    /// <summary>
    /// Same two-arrow queue as UpDownLoad but without the swap: Right pairs with Right and Left
    /// with Left. For the current arrow, 1–500 gives Right and 501–999 Left; for the next arrow,
    /// 500–999 gives Right and 1–499 Left.
    /// </summary>
    void LeftRightLoad()
    {
        if (levelType == LevelType.LeftRight)
        {
            if (arrowsManagerLeftRight.CurrentArrowType == ArrowLeftRight.ArrowType.NotSelected)
            {
                rndArrowDown = rnd.Next(1, 1000);
            }
            else
            {
                if (arrowsManagerLeftRight.NextArrowType == ArrowLeftRight.ArrowType.Right)
                {
                    rndArrowDown = 1;
                }
                else
                {
                    rndArrowDown = 501;
                }
            }

            if (rndArrowDown <= 500)
            {
                arrowsManagerLeftRight.CurrentArrowType = ArrowLeftRight.ArrowType.Right;
                _currectArrow = ArrowType.Right;
            }
            else
            {
                arrowsManagerLeftRight.CurrentArrowType = ArrowLeftRight.ArrowType.Left;
                _currectArrow = ArrowType.Left;
            }

            rndArrowTop = rnd.Next(1, 1000);
            if (rndArrowTop >= 500)
            {
                arrowsManagerLeftRight.NextArrowType = ArrowLeftRight.ArrowType.Right;
            }
            else
            {
                arrowsManagerLeftRight.NextArrowType = ArrowLeftRight.ArrowType.Left;
            }
        }
    }

    void Update()
    {
        // FinishLevel sets finish, so after a result all input and timers stop until
        // VideoAdShowSuccess or AddLifeCoin clears it.
        if (finish)
        {
            return;
        }

        // Development builds only: Space forces a win and Left Ctrl forces a loss.
        if (Debug.isDebugBuild)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                FinishLevel(true);
            }
            if (Input.GetKeyDown(KeyCode.LeftControl))
            {
                FinishLevel(false);
            }
        }

        if (startLevel == true)
        {
            // Per-move countdown shown on the slider. CheckCurrect refills it to 3 after each
            // move, and DoTouchTimeOver acts once the slider reaches 0.
            progressValue -= Time.deltaTime;
            progressTime.value = progressValue;

            // When the delay runs out, a clip from the character's team folder plays. The next
            // delay is the clip length plus 3, 4 or 5 whole seconds, because the int Random.Range
            // excludes 6; e.g. a 2.5 s clip gives 5.5 to 7.5 s.
            dialogTimer -= Time.deltaTime;
            if (dialogTimer < 0f)
            {                
                var randomNumber = GetRandomDialog(rndMax);
                audioSourceDialog.clip = Resources.Load<AudioClip>("Sound/team" + ProfileManager.Instance.CharacterID + "/" + randomNumber);
                audioSourceDialog.Play();

                dialogTimer = audioSourceDialog.clip.length + UnityEngine.Random.Range(3, 6);
            }

            // The whole-level time is compared after rounding, so the level ends when the shown
            // value reaches 0, with about half a second still on timer.
            timer -= Time.deltaTime;
            txtTimer.text = Mathf.Round(timer).ToString();
            if (Mathf.Round(timer) <= 0)
            {
                startLevel = false;
                if (actionNumber == levelManager.Number)
                {
                    win = true;
                    loose = false;
                }
                else
                {
                    win = false;
                    loose = true;
                }
            }
        }

        // CheckCurrect runs later in this method, so a result raised by a swipe is handled here on
        // the following frame.
        if (loose == true)
        {
            FinishLevel(false);
            return;
        }
        else if (win == true)
        {
            FinishLevel(true);
            return;
        }

        // Press and release positions are converted to world units by the main camera, so the 0.5
        // threshold below is in world space, not pixels.
        if (Input.GetMouseButtonDown(0))
        {
            mouseFirstPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Swallows the release that ended the AddLifeCoin click so it is not judged as a
            // swipe.
            if (lifeAddClicked)
            {
                lifeAddClicked = false;
                return;
            }
            mouseDeltaPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            var distanceX = Math.Abs(mouseDeltaPosition.x - mouseFirstPosition.x);
            var distanceY = Math.Abs(mouseDeltaPosition.y - mouseFirstPosition.y);

            // A swipe shorter than 0.5 along the expected arrow's axis is ignored: no move is
            // counted and the arrow stays. Movement on the other axis does not help, e.g. expected
            // Left with dx 0.3 and dy 2 is ignored.
            if (_currectArrow == ArrowType.Left || _currectArrow == ArrowType.Right)
            {
                if (distanceX < 0.5f)
                {
                    return;
                }
            }
            if (_currectArrow == ArrowType.Down || _currectArrow == ArrowType.Up)
            {
                if (distanceY < 0.5f)
                {
                    return;
                }
            }

            // The first valid swipe starts the level and is judged at once. If help was shown on
            // this run, that first swipe only dismisses it.
            if (!startLevel)
            {
                if (helpShow)
                {
                    helpShow = false;
                    return;
                }
                startLevel = true;
                helpItemn.gameObject.SetActive(false);
            }

            switch (levelType)
            {
                case LevelType.UpDown:
                    UpDownTouch();
                    break;
                case LevelType.LeftRight:
                    LeftRightTouch();
                    break;
                case LevelType.AllSide:
                    AllSideTouch();
                    break;
                case LevelType.All2:
                    All2Touch();
                    break;
            }
            // The swipe must be judged before LoadArrow replaces _currectArrow with the next
            // arrow.
            CheckCurrect();
            LoadArrow();
        }
    }

    /// <summary>
    /// Picks a 1-based clip number from 1 to rndMax without repeats until every clip has played.
    /// Played clips are stored as bits of an int under the characterdialogs PlayerPrefs key, so the
    /// cycle carries across levels and sessions. The key is the same for every CharacterID.
    /// </summary>
    int GetRandomDialog(int rndMax)
    {
        var flagValue = PlayerPrefs.GetInt("characterdialogs");
        var flags = BitwiseFlag.FromInt(flagValue);

        List<int> remainDialogs = new List<int>();
        for (int i = 0; i < rndMax; i++)
        {
            if (!flags[i])
                remainDialogs.Add(i);
        }
        
        // Once all rndMax clips have played, a new cycle starts with every index available and
        // every flag cleared.
        if(remainDialogs.Count == 0)
        {
            remainDialogs.Clear();
            for (int i = 0; i < rndMax; i++)
                remainDialogs.Add(i);
            flags = BitwiseFlag.FromInt(0);
        }

        // The int Random.Range excludes its max, so any list entry can be chosen. E.g. with rndMax
        // 10 and flags 0 and 3 set, one of 1, 2 or 4–9 is picked and returned plus one.
        var randomDialog = remainDialogs[UnityEngine.Random.Range(0, remainDialogs.Count)];
        flags[randomDialog] = true;


        PlayerPrefs.SetInt("characterdialogs", flags.ToInt());
        return randomDialog + 1;
    }

    /// <summary>
    /// A rising world y is labelled Down and a falling one Up, mirroring the swap in UpDownLoad. A
    /// manager Down arrow sets _currectArrow Up and is matched by a swipe that lowers y.
    /// ArrowSwitch receives the same swapped label.
    /// </summary>
    void UpDownTouch()
    {
        if ((_currectArrow == ArrowType.Up) || (_currectArrow == ArrowType.Down))
        {
            if (mouseDeltaPosition.y > mouseFirstPosition.y)
            {
                arrowManagerUpDown.ArrowSwitch(ArrowUpDown.ArrowType.Down);
                _playerArrow = ArrowType.Down;
            }
            else
            {
                arrowManagerUpDown.ArrowSwitch(ArrowUpDown.ArrowType.Up);
                _playerArrow = ArrowType.Up;
            }
        }
    }

    /// <summary>
    /// Reads only the axis of the expected arrow: for Left or Right the sign of dx decides, and for
    /// Up or Down the sign of dy, with a rising y counted as Up. A swipe along the wrong axis still
    /// yields a direction on the expected one, e.g. expected Up with dy -0.6 and dx 3 is read as
    /// Down.
    /// </summary>
    void All2Touch()
    {
        if ((_currectArrow == ArrowType.Left) || (_currectArrow == ArrowType.Right))
        {
            if (mouseDeltaPosition.x > mouseFirstPosition.x)
            {
                arrowManagerAll2.ArrowSwitch(ArrowAll2.ArrowType.Right);
                _playerArrow = ArrowType.Right;
            }
            else
            {
                arrowManagerAll2.ArrowSwitch(ArrowAll2.ArrowType.Left);
                _playerArrow = ArrowType.Left;
            }
        }

        if ((_currectArrow == ArrowType.Down) || (_currectArrow == ArrowType.Up))
        {
            if (mouseDeltaPosition.y > mouseFirstPosition.y)
            {
                arrowManagerAll2.ArrowSwitch(ArrowAll2.ArrowType.Up);
                _playerArrow = ArrowType.Up;
            }
            else
            {
                arrowManagerAll2.ArrowSwitch(ArrowAll2.ArrowType.Down);
                _playerArrow = ArrowType.Down;
            }
        }
    }

    /// <summary>
    /// Same axis-limited reading as All2Touch, sent to the AllSide manager.
    /// </summary>
    void AllSideTouch()
    {
        if ((_currectArrow == ArrowType.Left) || (_currectArrow == ArrowType.Right))
        {
            if (mouseDeltaPosition.x > mouseFirstPosition.x)
            {
                arrowManagerAllSide.ArrowSwitch(ArrowAllSide.ArrowType.Right);
                _playerArrow = ArrowType.Right;
            }
            else
            {
                arrowManagerAllSide.ArrowSwitch(ArrowAllSide.ArrowType.Left);
                _playerArrow = ArrowType.Left;
            }
        }

        if ((_currectArrow == ArrowType.Down) || (_currectArrow == ArrowType.Up))
        {
            if (mouseDeltaPosition.y > mouseFirstPosition.y)
            {
                arrowManagerAllSide.ArrowSwitch(ArrowAllSide.ArrowType.Up);
                _playerArrow = ArrowType.Up;
            }
            else
            {
                arrowManagerAllSide.ArrowSwitch(ArrowAllSide.ArrowType.Down);
                _playerArrow = ArrowType.Down;
            }
        }
    }

    /// <summary>
    /// LeftRight levels only expect Left or Right, so the sign of the x movement alone decides the
    /// move.
    /// </summary>
    void LeftRightTouch()
    {
        if ((_currectArrow == ArrowType.Left) || (_currectArrow == ArrowType.Right))
        {
            if (mouseDeltaPosition.x > mouseFirstPosition.x)
            {
                arrowsManagerLeftRight.ArrowSwitch(ArrowLeftRight.ArrowType.Right);
                _playerArrow = ArrowType.Right;
            }
            else
            {
                arrowsManagerLeftRight.ArrowSwitch(ArrowLeftRight.ArrowType.Left);
                _playerArrow = ArrowType.Left;
            }
        }
    }

    public void BackMenu()
    {
        pageEffect.SceneName = "PreLoadLevel";
        pageEffect.CurrentScene = "Main";
        pageEffect.OpenScene();
    }

    /// <summary>
    /// Ends play. On a loss it shows one of two panels. It then freezes Update through finish and
    /// stores the outcome, the level and the remaining seconds in the profile. Only a win moves on
    /// to LevelResult; a loss waits on the panel's buttons. The win parameter hides the field of
    /// the same name, which is left unchanged here.
    /// </summary>
    void FinishLevel(bool win)
    {
        if (!win)
        {
            // Half of the level's moves, using integer division, decides the panel. With 20 moves,
            // 11 or more left shows imgLooseFast. 10 or fewer shows imgLooseLate, plus the
            // second-chance video button when TaplighHelper has an ad for that zone.
            if (actionNumber > (totalActionCount / 2))
            {
                imgLooseFast.gameObject.SetActive(true);
            }
            else
            {
                showVideoForSecondChanceGO.SetActive(TaplighHelper.Instance.IsAdAvailable(TaplighHelper.AdZones.SecondChance));
                imgLooseLate.gameObject.SetActive(true);
            }
        }

        imgBackAlpha.gameObject.SetActive(true);
        startLevel = false;
        finish = true;

        ProfileManager.Instance.Winner = win;
        ProfileManager.Instance.Level = level;
        // The cast drops the fraction, e.g. 12.7 seconds is saved as 12.
        ProfileManager.Instance.RemainTime = (int)timer;
        ProfileManager.Instance.SaveProfileData();
        ProfileManager.Instance.SaveCoin();

        if (win)
        {
            ShowLevelResult();
        }
    }

    /// <summary>
    /// Once the per-move slider has run down to 0, records TimeOut as the player's move and judges
    /// it, which costs a mistake and a move. CheckCurrect then refills the slider to 3, so further
    /// calls do nothing until it empties again.
    /// </summary>
    public void DoTouchTimeOver()
    {
        if (progressTime.value <= 0)
        {
            _playerArrow = ArrowType.TimeOut;
            CheckCurrect();
        }
    }

    /// <summary>
    /// Clears the static available flag and asks TaplighHelper for a reward ad, passing
    /// VideoAdShowSuccess as the success callback.
    /// </summary>
    public void AddLifeVideo()
    {
        available = false;


        TaplighHelper.Instance.ShowAd(TaplighHelper.AdZones.Reward, VideoAdShowSuccess, null);
    }

    /// <summary>
    /// Resumes the lost level. It clears the result flags so Update runs again, hides the late-loss
    /// panel and the overlay, refills the level timer if it had run out, and adds one allowed
    /// mistake. After a loss by mistakes incorrectAction is -1, so the continue leaves it at 0 and
    /// the next wrong move loses again.
    /// </summary>
    private void VideoAdShowSuccess()
    {
        loose = false;
        win = false;
        startLevel = true;
        finish = false;

        imgLooseLate.gameObject.SetActive(false);
        imgBackAlpha.gameObject.SetActive(false);
        if (Mathf.Round(timer) <= 0)
        {
            timer = 90 * SelectCharacter.timeMultiplyer;
        }

        livesAnimator.SetTrigger("increase");
        incorrectAction += 1;
        txtIncorrectAction.text = incorrectAction.ToString();
    }

    /// <summary>
    /// Same continue as VideoAdShowSuccess, paid with 30 coins that are saved at once. It also sets
    /// lifeAddClicked so the button's own release is not taken as a swipe. With fewer than 30 coins
    /// it opens the buy-coin panel instead, and the level stays finished.
    /// </summary>
    public void AddLifeCoin()
    {
        if (ProfileManager.Instance.Coin >= 30)
        {
            lifeAddClicked = true;
            loose = false;
            win = false;
            startLevel = true;
            finish = false;

            imgLooseLate.gameObject.SetActive(false);
            imgBackAlpha.gameObject.SetActive(false);
            if (Mathf.Round(timer) <= 0)
            {
                timer = 90 * SelectCharacter.timeMultiplyer;
            }

            ProfileManager.Instance.Coin -= 30;
            ProfileManager.Instance.SaveCoin();
            livesAnimator.SetTrigger("increase");
            incorrectAction += 1;
            txtIncorrectAction.text = incorrectAction.ToString();
        }
        else
        {
            ProfileManager.Instance.coinManager.ShowBuyCoinPanel();
        }
    }

    public void ShowBuffet()
    {
        pageEffect.SceneName = "Buffet";
        pageEffect.CurrentScene = "PreLoadLevel";
        pageEffect.OpenScene();
    }

    /// <summary>
    /// Declines a continue and goes to the LevelResult scene, with the loss already saved by
    /// FinishLevel.
    /// </summary>
    public void CloseMessageLife()
    {
        ShowLevelResult();
    }

    /// <summary>
    /// Used by a win in FinishLevel and by CloseMessageLife after a loss.
    /// </summary>
    private void ShowLevelResult()
    {
        pageEffect.SceneName = "LevelResult";
        pageEffect.CurrentScene = "Main";
        pageEffect.OpenScene();
    }

    /// <summary>
    /// Judges one move: compares _playerArrow with _currectArrow, then lowers actionNumber whether
    /// the move was right or wrong. Every call refills the per-move time to 3 seconds.
    /// </summary>
    void CheckCurrect()
    {
        progressTime.value = 3;
        progressValue = 3;

        if (_playerArrow == _currectArrow)
        {
            currentCharacter.CurrectMove();
        }
        else
        {
            currentCharacter.InCurrectMove();
            livesAnimator.SetTrigger("decrease");
            // The label is clamped at 0, while the value is allowed to reach -1, which is the
            // loss. E.g. starting from 2, the third wrong move loses.
            incorrectAction -= 1;
            txtIncorrectAction.text = Math.Max(0, incorrectAction).ToString();
            if (incorrectAction == -1)
            {
                loose = true;
                win = false;
                startLevel = false;
            }
        }

        actionNumber -= 1;
        txtActionNumber.text = actionNumber.ToString();
        // The loss check comes first, so a final move that is also the losing mistake ends the
        // level as a loss, not a win.
        if (actionNumber <= 0 && !loose)
        {
            loose = false;
            win = true;
            startLevel = false;
        }
    }

}
