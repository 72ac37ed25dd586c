/*
 * Dresses and animates the player figure. Start loads the profile and caches the sprite renderers
 * of the scene's body parts, using names built from the current step. It then calls DressUp, which
 * picks each part's sprite from one Resources sprite sheet by a name built from step, level and
 * the profile's dress values. Level, Step, Store and LevelResult decide which body and short
 * variants DressUp chooses. The animation methods only set the integer "Value" on one of two
 * Animators, and Figure draws a random figure number whose range grows with Step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Charachter : MonoBehaviour
{
    public GameObject character;
    /// <summary>
    /// Receives its integer parameter "Value" from the methods below: 1 from CurrectMove, 2 from
    /// CurrectToIdle, 3 from InCurrectMove, 4 from InCurrectToIdle, 5 from ShowPreview.
    /// </summary>
    public Animator CharacterAnimator;
    /// <summary>
    /// Receives the number drawn by Figure in its "Value" parameter, or 0 when Step is outside 1 to
    /// 4.
    /// </summary>
    public Animator characterFigureAnimator;

    /// <summary>
    /// When true, DressUp keeps the step body on the special levels instead of switching to the
    /// step "0" body and short key "1".
    /// </summary>
    private bool store;
    /// <summary>
    /// Renderers cached by Start; an arm, forearm, Ghomghomeh or Sak object that was not found
    /// leaves its field null, and DressUp then skips that part.
    /// </summary>
    private SpriteRenderer spritePirhan, spriteBazooRast1, spriteBazooChap1, spriteBazooRast2, spriteBazooChap2, spriteSaedRast1, spriteSaedChap1, spriteSaedRast2, spriteSaedChap2, spriteShalvarak, spriteKafshR, spriteKafshL, spriteGhomghomeh, spriteSak
        , spriteSoorat;

    /// <summary>
    /// step and level are copied from the profile in Start and feed DressUp's sprite names; Final
    /// sets them again through the Step and Level properties.
    /// </summary>
    private int characterID, level, step;
    int shirt, pants, shoe, bag, thermos, armRight, armLeft;
    /// <summary>
    /// When true, DressUp ignores both special level lists, so the body uses Step and the short key
    /// stays "3".
    /// </summary>
    private bool levelResult;

    public int Shirt
    {
        get { return shirt; }
        set { shirt = value; }
    }

    public int Pants
    {
        get { return pants; }
        set { pants = value; }
    }

    public int Shoe
    {
        get { return shoe; }
        set { shoe = value; }
    }

    public int Bag
    {
        get { return bag; }
        set { bag = value; }
    }

    public int Thermos
    {
        get { return thermos; }
        set { thermos = value; }
    }

    public int ArmRight
    {
        get { return armRight; }
        set { armRight = value; }
    }

    public int ArmLeft
    {
        get { return armLeft; }
        set { armLeft = value; }
    }

    public int Level
    {
        get { return level; }
        set { level = value; }
    }

    public int CharacterID
    {
        get { return characterID; }
        set { characterID = value; }
    }

    public bool LevelResult
    {
        get { return levelResult; }
        set { levelResult = value; }
    }

    public bool Store
    {
        get { return store; }
        set { store = value; }
    }

    public int Step
    {
        get { return step; }
        set { step = value; }
    }

    // Use this for initialization
    void Start()
    {
        // The profile is loaded before Step and Level are read, since both fields and the object
        // names below come from it.
        ProfileManager.Instance.LoadProfileData();
        step = ProfileManager.Instance.Step;
        level = ProfileManager.Instance.Level;
        // Scene objects carry the step and then "10" in their name, e.g. Step 2 finds
        // "Athlete1_Body_210". This lookup has no catch, unlike the arm and forearm lookups, so
        // the body object must exist for Start to reach DressUp.
        spritePirhan = GameObject.Find("Athlete1_Body_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        // Each arm or forearm lookup has its own empty catch, so a step without that part leaves
        // only that field null and the other lookups still run.
        try
        {
            spriteBazooChap1 = GameObject.Find("Athlete1_Arm_L_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        }
        catch { }
        try
        {
            spriteBazooRast1 = GameObject.Find("Athlete1_Arm_R_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        }
        catch { }

        try
        {
            spriteBazooRast2 = GameObject.Find("Athlete1_Arm2_R_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        }
        catch { }
        try
        {
            spriteBazooChap2 = GameObject.Find("Athlete1_Arm2_L_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        }
        catch { }

        try
        {
            spriteSaedRast1 = GameObject.Find("Athlete1_Forearm_R_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        }
        catch { }
        try
        {
            spriteSaedChap1 = GameObject.Find("Athlete1_Forearm_L_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        }
        catch { }

        try
        {
            spriteSaedRast2 = GameObject.Find("Athlete1_Forearm2_R_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        }
        catch { }
        try
        {
            spriteSaedChap2 = GameObject.Find("Athlete1_Forearm2_L_" + ProfileManager.Instance.Step + "10").GetComponent<SpriteRenderer>();
        }
        catch { }


        // Head, short and shoe objects use fixed names that do not depend on Step; Ghomghomeh and
        // Sak below are optional like the arms.
        spriteSoorat = GameObject.Find("Athlete1_Head_1").GetComponent<SpriteRenderer>();
        spriteShalvarak = GameObject.Find("Athlete1_Short_013").GetComponent<SpriteRenderer>();
        spriteKafshR = GameObject.Find("Athlete1_Shoe_1R").GetComponent<SpriteRenderer>();
        spriteKafshL = GameObject.Find("Athlete1_Shoe_1L").GetComponent<SpriteRenderer>();
        try
        { spriteGhomghomeh = GameObject.Find("Ghomghomeh").GetComponent<SpriteRenderer>(); }
        catch { }
        try
        { spriteSak = GameObject.Find("Sak").GetComponent<SpriteRenderer>(); }
        catch { }
        // Runs last, after every renderer that exists has been cached.
        DressUp();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowPreview()
    {
        CharacterAnimator.SetInteger("Value", 5);
    }

    public void CurrectToIdle()
    {
        CharacterAnimator.SetInteger("Value", 2);
    }

    public void InCurrectToIdle()
    {
        CharacterAnimator.SetInteger("Value", 4);
    }

    public void CurrectMove()
    {
        CharacterAnimator.SetInteger("Value", 1);
    }

    public void InCurrectMove()
    {
        CharacterAnimator.SetInteger("Value", 3);
    }

    /// <summary>
    /// The range widens with Step: 2 options at step 1, 4 at step 2, 5 at step 3 and 7 at step 4;
    /// any other Step leaves number at 0.
    /// </summary>
    public void Figure()
    {
        int number = 0;
        int secondNumber;
        // Random's upper bound is exclusive, so each Next below yields 1 up to one less than its
        // second argument.
        System.Random rnd = new System.Random();

        switch (Step)
        {
            case 1:

                // Draws 1 to 499: up to 250 gives 1, and 251 and above gives 2.
                secondNumber = rnd.Next(1, 500);
                if (secondNumber > 0 && secondNumber <= 250)
                {
                    number = 1;
                }
                if (secondNumber > 250)
                {
                    number = 2;
                }

                break;

            case 2:

                // Draws 1 to 199 in bands of 50; e.g. 120 falls in 101 to 150 and gives 3, and 151
                // to 199 gives 4.
                secondNumber = rnd.Next(1, 200);
                if (secondNumber > 0 && secondNumber <= 50)
                {
                    number = 1;
                }
                if (secondNumber > 50 && secondNumber <= 100)
                {
                    number = 2;
                }
                if (secondNumber > 100 && secondNumber <= 150)
                {
                    number = 3;
                }
                if (secondNumber > 150 && secondNumber <= 200)
                {
                    number = 4;
                }

                break;

            case 3:

                // Draws 1 to 249 in bands of 50, giving 1 up to 5.
                secondNumber = rnd.Next(1, 250);
                if (secondNumber > 0 && secondNumber <= 50)
                {
                    number = 1;
                }
                if (secondNumber > 50 && secondNumber <= 100)
                {
                    number = 2;
                }
                if (secondNumber > 100 && secondNumber <= 150)
                {
                    number = 3;
                }
                if (secondNumber > 150 && secondNumber <= 200)
                {
                    number = 4;
                }
                if (secondNumber > 200 && secondNumber <= 250)
                {
                    number = 5;
                }

                break;

            case 4:

                // Draws 1 to 349 in bands of 50, giving 1 up to 7; e.g. 310 gives 7.
                secondNumber = rnd.Next(1, 350);
                if (secondNumber > 0 && secondNumber <= 50)
                {
                    number = 1;
                }
                if (secondNumber > 50 && secondNumber <= 100)
                {
                    number = 2;
                }
                if (secondNumber > 100 && secondNumber <= 150)
                {
                    number = 3;
                }
                if (secondNumber > 150 && secondNumber <= 200)
                {
                    number = 4;
                }
                if (secondNumber > 200 && secondNumber <= 250)
                {
                    number = 5;
                }
                if (secondNumber > 250 && secondNumber <= 300)
                {
                    number = 6;
                }
                if (secondNumber > 300 && secondNumber <= 350)
                {
                    number = 7;
                }

                break;
        }
        characterFigureAnimator.SetInteger("Value", number);
    }

    /// <summary>
    /// Array.Find returns null when no sprite has the exact name, which leaves that renderer
    /// without a sprite. Each assignment sits in an empty catch, so a renderer left null by Start
    /// is skipped and the remaining parts are still dressed.
    /// </summary>
    public void DressUp()
    {
        // Every sprite of the sheet is loaded once and then searched by name for each part below.
        Sprite[] sprites = Resources.LoadAll<Sprite>("Characters/Athlete1/BodySprite1");

        // The profile and dress are reloaded on each call, so the Pirhan, Shalvar, Kafsh,
        // Ghomghomeh and Sak values read below are current.
        ProfileManager.Instance.LoadProfileData();
        ProfileManager.Instance.LoadDress();
        Sprite sprite;
        // shalvarKey starts at "3" and changes only through the two level lists below; stepString
        // affects only the body sprite, while the arms always use Step.
        string name, stepString, shalvarKey = "3";
        if (!levelResult)
        {
            // On these levels, with no level result and store off, the body takes step "0" and the
            // short takes key "1"; e.g. level 11 with Pirhan 2 gives "Athlete1_Body_0_2_0".
            if (level == 2 || level == 11 || level == 14 || level == 19 || level == 25 || level == 28 || level == 39 || level == 47 || level == 51 || level == 58 || level == 65)
            {
                if (!store)
                {
                    stepString = "0";
                    shalvarKey = "1";
                }
                else
                {
                    stepString = "" + Step;
                }
            }
            else
            {
                stepString = "" + Step;
            }
        }
        else
        {
            stepString = "" + Step;
        }

        if (!levelResult)
        {
            // This second level list shares no level with the first one and sets the short key to
            // "2"; it applies whether or not store is set.
            if (level == 6 || level == 15 || level == 23 || level == 29 || level == 35 || level == 45 || level == 49 || level == 57 || level == 60 || level == 63)
            {
                shalvarKey = "2";
            }
        }

        name = "Head" + ProfileManager.Instance.CharacterID;
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteSoorat.sprite = sprite;
        }
        catch { }
        // The body name uses stepString, e.g. Step 3 on level 5 with Pirhan 2 gives
        // "Athlete1_Body_3_2_0".
        name = "Athlete1_Body_" + stepString + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spritePirhan.sprite = sprite;
        }
        catch { }

        // Arm and forearm names use the same Step and Pirhan value as the body, but they never
        // take the step "0" variant.
        name = "Athlete1_Arm_R_" + Step + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteBazooRast1.sprite = sprite;
        }
        catch { }

        name = "Athlete1_Arm_L_" + Step + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteBazooChap1.sprite = sprite;
        }
        catch { }

        name = "Athlete1_Arm2_R_" + Step + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteBazooRast2.sprite = sprite;
        }
        catch { }

        name = "Athlete1_Arm2_L_" + Step + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteBazooChap2.sprite = sprite;
        }
        catch { }

        name = "Athlete1_Forearm_R_" + Step + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteSaedRast1.sprite = sprite;
        }
        catch { }

        name = "Athlete1_Forearm_L_" + Step + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteSaedChap1.sprite = sprite;
        }
        catch { }

        name = "Athlete1_Forearm2_R_" + Step + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteSaedRast2.sprite = sprite;
        }
        catch { }

        name = "Athlete1_Forearm2_L_" + Step + "_" + ProfileManager.Instance.Pirhan + "_0";
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteSaedChap2.sprite = sprite;
        }
        catch { }

        // The short name always starts with 0, followed by Shalvar and shalvarKey; e.g. Shalvar 4
        // on level 6 gives "Athlete1_Short_0_4_2".
        name = "Athlete1_Short_0_" + ProfileManager.Instance.Shalvar + "_" + shalvarKey;
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteShalvarak.sprite = sprite;
        }
        catch { }

        // One shoe sprite is looked up and put on both feet.
        name = "Athlete1_Shoe_" + ProfileManager.Instance.Kafsh;
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteKafshR.sprite = sprite;
            spriteKafshL.sprite = sprite;
        }
        catch { }

        // The sprite name prefixes here are "Gomghome_" and "saak_", which differ from the object
        // names "Ghomghomeh" and "Sak" found in Start.
        name = "Gomghome_" + ProfileManager.Instance.Ghomghomeh;
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteGhomghomeh.sprite = sprite;
            spriteGhomghomeh.sprite = sprite;
        }
        catch { }

        name = "saak_" + ProfileManager.Instance.Sak;
        sprite = Array.Find(sprites, s => s.name == name);
        try
        {
            spriteSak.sprite = sprite;
            spriteSak.sprite = sprite;
        }
        catch { }
    }
}
