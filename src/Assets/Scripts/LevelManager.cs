/*
 * Maps a level index from 1 to 65 to a fixed record: an actionName text, a laghab text, a numeric
 * value, a LevelType, and the level's place inside its tier. The record is held in plain fields
 * behind properties. Callers set Level, call LoadLevelData, then read the properties; LevelResult
 * does this to build its step label and the text for txtLaghab. The 65 levels form four
 * consecutive tiers of 5, 10, 20 and 30 levels. Within a tier LevelNumber counts up from 1, and
 * TotalStep holds the tier size. IncorrectAction is the one member backed by PlayerPrefs rather
 * than a field, so its value outlives the instance and the session.
 */
using RTLService;
using UnityEngine;

/// <summary>
/// Has no Unity callbacks; all of its state comes from the property setters or from LoadLevelData.
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Key for LoadLevelData. 0, the field default, means nothing is loaded, and values outside
    /// 1..65 match no case.
    /// </summary>
    private int level;
    private string actionName;
    /// <summary>
    /// Per-level value that never decreases as the level rises, going from 30 at level 1 to 188 at
    /// level 65. Several neighbouring levels share the same value, such as 105 for levels 18 to 20.
    /// </summary>
    private int number;
    /// <summary>
    /// LoadLevelData assigns laghab; azoleh, charbi and vazn change only through the Azoleh, Charbi
    /// and Vazn setters.
    /// </summary>
    private string laghab,azoleh,charbi,vazn;
    /// <summary>
    /// 1-based position of the level inside its tier. For example, level 20 lies in the 16..35
    /// tier, so it gets 20 - 16 + 1 = 5.
    /// </summary>
    private int levelNumber;
    /// <summary>
    /// Size of the tier the level belongs to: 5, 10, 20 or 30, so levelNumber always runs from 1 up
    /// to this value.
    /// </summary>
    private int totalStep;
    /// <summary>
    /// Holds the last value given to the IncorrectAction setter; the getter takes its answer from
    /// PlayerPrefs, not from here.
    /// </summary>
    private int incorrectAction;

    private LevelType levelType;
    
    /// <summary>
    /// Setting Level changes nothing else by itself; LoadLevelData must run afterwards for the
    /// other properties to match the new level.
    /// </summary>
    public int Level
    {
        get { return level; }
        set { level = value; }
    }

    public int Number
    {
        get { return number; }
        set { number = value; }
    }

    /// <summary>
    /// Each read passes the stored text through RTL.GetText, while the setter stores the raw value.
    /// The field therefore keeps the unconverted string, and every get converts it again.
    /// </summary>
    public string Laghab
    {
        get { return RTL.GetText(laghab); }
        set { laghab = value; }

        
    }

    public string ActionName
    {
        get { return actionName; }
        set { actionName = value; }
    }

    /// <summary>
    /// Stored under the PlayerPrefs key IncorrectAction. Reading before anything was saved yields
    /// 3. Because the key is shared, a value set through one LevelManager is what every other
    /// instance reads.
    /// </summary>
    public int IncorrectAction
    {
        get
        {
            if (!PlayerPrefs.HasKey("IncorrectAction"))
            {
                return 3;
            }
            else
            {
                return PlayerPrefs.GetInt("IncorrectAction");
            }
        }

        set
        {
            incorrectAction = value;
            PlayerPrefs.SetInt("IncorrectAction", value);
        }
    }

    public string Vazn
    {
        get { return vazn; }
        set { vazn = value; }
    }

    public string Charbi
    {
        get { return charbi; }
        set { charbi = value; }
    }

    public string Azoleh
    {
        get { return azoleh; }
        set { azoleh = value; }
    }

    /// <summary>
    /// LoadLevelData gives each level one of these four kinds. Their declaration order fixes the
    /// underlying numbers 0 to 3, so reordering them changes those numbers wherever the enum is
    /// cast.
    /// </summary>
    public enum LevelType
    {
        UpDown,
        LeftRight,
        AllSide,
        All2
        
    }

    /// <summary>
    /// Returns the kind chosen by the last LoadLevelData that matched a case; a fresh instance
    /// reports UpDown, the first member.
    /// </summary>
    public LevelType Type
    {
        get { return levelType; }
        set { levelType = value; }
    }

    public int LevelNumber
    {
        get { return levelNumber; }
        set { levelNumber = value; }
    }

    /// <summary>
    /// LevelResult combines this with LevelNumber as TotalStep/LevelNumber, so level 20 is labelled
    /// 20/5.
    /// </summary>
    public int TotalStep
    {
        get { return totalStep; }
        set { totalStep = value; }
    }
    /// <summary>
    /// Overwrites actionName, laghab, number, levelType, levelNumber and totalStep from a
    /// hard-coded table keyed by level. Nothing is reset first. A level of 0, or any value outside
    /// 1..65, leaves the previous level's data in place, or the defaults of 0, null and UpDown on a
    /// fresh instance. Example: level 20 yields number 105, All2, levelNumber 5 and totalStep 20.
    /// </summary>
    public void LoadLevelData()
    {
        // 0 is the unset default of the field, so loading is skipped at once; the switch would
        // skip it anyway, since no case is 0.
        if (level == 0)
        {
            return;
        }

        // There is no default branch, so a level with no matching case falls through and leaves
        // every field as it was.
        switch (level)
        {
            // First tier, levels 1 to 5: totalStep is 5 and levelNumber equals the level itself.
            case 1 :
                actionName = "جلو بازو هالتر";
                laghab = "نوچه";
                number = 30;
                levelType = LevelType.LeftRight;
                levelNumber = 1;
                totalStep = 5;
                break;
            case 2 :
                // This same actionName text recurs in cases 11, 19, 39 and 65, so actionName alone
                // does not identify a level; only the case key does.
                actionName = "پرس سینه هالتر";
                laghab = "نوچه";
                number = 40;
                levelType = LevelType.LeftRight;
                levelNumber = 2;
                totalStep = 5;
                break;
            case 3 :
                actionName = "سرشانه نشر از بغل";
                laghab = "جوجه مردني";
                number = 50;
                levelType = LevelType.UpDown;
                levelNumber = 3;
                totalStep = 5;
                break;
            case 4 :
                actionName = "سرشانه جلو دمبل";
                laghab = "جوجه مردني";
                number = 60;
                levelType = LevelType.UpDown;
                levelNumber = 4;
                totalStep = 5;
                break;
            case 5 :
                actionName = "کول هالتر";
                laghab = "پشه کش";
                number = 65;
                levelType = LevelType.LeftRight;
                levelNumber = 5;
                totalStep = 5;
                break;
            // Second tier, levels 6 to 15: totalStep is 10 and levelNumber = level - 5, so the
            // count restarts at 1 here.
            case 6 :
                actionName = "جلو بازو دمبل نشسته";
                // laghab groups do not follow tier boundaries: this case keeps the laghab of case
                // 5 although a new tier starts here. The same happens at cases 15 and 16 and at
                // cases 35 and 36.
                laghab = "پشه کش";
                number = 70;
                levelType = LevelType.UpDown;
                levelNumber = 1;
                totalStep = 10;
                break;
            case 7 :
                actionName = "لیفت کمر با وزنه";
                laghab = "ايستاده با دمبل";
                number = 70;
                levelType = LevelType.LeftRight;
                levelNumber = 2;
                totalStep = 10;
                break;
            case 8 :
                actionName = "سرشانه نشر از جانب";
                laghab = "ايستاده با دمبل";
                number = 75;
                // The LevelType varies case by case with no pattern tied to the tier or to the
                // laghab, so each case must be edited on its own.
                levelType = LevelType.All2;
                levelNumber = 3;
                totalStep = 10;
                break;
            case 9 :
                actionName = "اسکات پا";
                laghab = "ايستاده با دمبل";
                number = 75;
                levelType = LevelType.LeftRight;
                levelNumber = 4;
                totalStep = 10;
                break;
            case 10 :
                actionName = "سرشانه جلو دمبل";
                laghab = "ايستاده با دمبل";
                number = 80;
                levelType = LevelType.All2;
                levelNumber = 5;
                totalStep = 10;
                break;
            case 11 :
                actionName = "پرس سینه هالتر";
                laghab = "ايستاده با دمبل";
                number = 80;
                levelType = LevelType.UpDown;
                levelNumber = 6;
                totalStep = 10;
                break;
            case 12 :
                actionName = "جلو بازو هالتر اسیتاده";
                laghab = "ريزه پيزه";
                number = 85;
                levelType = LevelType.UpDown;
                levelNumber = 7;
                totalStep = 10;
                break;
            case 13 :
                actionName = "بارفیکس";
                laghab = "ريزه پيزه";
                number = 90;
                levelType = LevelType.UpDown;
                levelNumber = 8;
                totalStep = 10;
                break;
            case 14 :
                actionName = "پرس سینه دمبل";
                laghab = "ريزه پيزه";
                number = 90;
                levelType = LevelType.All2;
                levelNumber = 9;
                totalStep = 10;
                break;
            case 15 :
                actionName = "ساعد هالتر";
                laghab = "دمبه";
                number = 95;
                levelType = LevelType.AllSide;
                levelNumber = 10;
                totalStep = 10;
                break;
            // Third tier, levels 16 to 35: totalStep is 20 and levelNumber = level - 15.
            case  16 :
                actionName = "سرشانه از پشت هالتر";
                laghab = "دمبه";
                number = 100;
                levelType = LevelType.AllSide;
                levelNumber = 1;
                totalStep = 20;
                break;
            case 17 :
                actionName = "سرشانه نشر از جانب";
                laghab = "سالار باچگاه";
                number = 100;
                levelType = LevelType.AllSide;
                levelNumber = 2;
                totalStep = 20;
                break;
            case 18 :
                actionName = "سرشانه جلو دمبل";
                laghab = "سالار باچگاه";
                number = 105;
                levelType = LevelType.All2;
                levelNumber = 3;
                totalStep = 20;
                break;
            case 19 :
                actionName = "پرس سینه هالتر";
                laghab = "سالار باچگاه";
                number = 105;
                levelType = LevelType.All2;
                levelNumber = 4;
                totalStep = 20;
                break;
            case 20 :
                actionName = "لیفت کمر با وزنه";
                laghab = "سالار باچگاه";
                number = 105;
                levelType = LevelType.All2;
                levelNumber = 5;
                totalStep = 20;
                break;
            case 21 :
                actionName = "سرشانه بغل دمبل";
                laghab = "سالار باچگاه";
                number = 110;
                levelType = LevelType.AllSide;
                levelNumber = 6;
                totalStep = 20;
                break;
            case 22 :
                actionName = "جلو بازو هالتر";
                laghab = "گنده محل";
                number = 110;
                levelType = LevelType.LeftRight;
                levelNumber = 7;
                totalStep = 20;
                break;
            case 23 :
                actionName = "سرشانه بغل دمبل نشسته";
                laghab = "گنده محل";
                number = 110;
                levelType = LevelType.UpDown;
                levelNumber = 8;
                totalStep = 20;
                break;
            case 24 :
                actionName = "بارفیکس";
                laghab = "گنده محل";
                number = 115;
                levelType = LevelType.LeftRight;
                levelNumber = 9;
                totalStep = 20;
                break;
            case 25 :
                actionName = "پرس سینه دمبل";
                laghab = "گنده محل";
                number = 115;
                levelType = LevelType.All2;
                levelNumber = 10;
                totalStep = 20;
                break;
            case 26 :
                actionName = "پارالل";
                laghab = "پلنگ خسته";
                number = 115;
                levelType = LevelType.UpDown;
                levelNumber = 11;
                totalStep = 20;
                break;
            case 27 :
                actionName = "سرشانه سیم کش";
                laghab = "پلنگ خسته";
                number = 120;
                levelType = LevelType.LeftRight;
                levelNumber = 12;
                totalStep = 20;
                break;
            case 28 :
                actionName = "دراز نشست";
                laghab = "پلنگ خسته";
                number = 120;
                levelType = LevelType.LeftRight;
                levelNumber = 13;
                totalStep = 20;
                break;
            case 29 :
                actionName = "سرشانه از جلو نشسته";
                laghab = "پلنگ خسته";
                number = 120;
                levelType = LevelType.UpDown;
                levelNumber = 14;
                totalStep = 20;
                break;
            case 30 :
                actionName = "اسکات پا";
                laghab = "ياکوزا";
                number = 130;
                levelType = LevelType.AllSide;
                levelNumber = 15;
                totalStep = 20;
                break;
            case 31 :
                actionName = "ساعد سیم کش";
                laghab = "ياکوزا";
                number = 130;
                levelType = LevelType.LeftRight;
                levelNumber = 16;
                totalStep = 20;
                break;
            case 32 :
                actionName = "کول هالتر";
                laghab = "ياکوزا";
                number = 130;
                levelType = LevelType.LeftRight;
                levelNumber = 17;
                totalStep = 20;
                break;
            case 33 :
                actionName = "سرشانه جلو سیم کش";
                laghab = "ياکوزا";
                number = 140;
                levelType = LevelType.LeftRight;
                levelNumber = 18;
                totalStep = 20;
                break;
            case 34 :
                actionName = "سرشانه نشر از جانب";
                laghab = "ياکوزا";
                number = 145;
                levelType = LevelType.AllSide;
                levelNumber = 19;
                totalStep = 20;
                break;
            case 35 :
                actionName = "ساعد هالتر نشسته";
                laghab = "ياکوزا";
                number = 145;
                levelType = LevelType.AllSide;
                levelNumber = 20;
                totalStep = 20;
                break;
            // Fourth tier, levels 36 to 65: totalStep is 30 and levelNumber = level - 35, ending
            // at case 65 with levelNumber 30.
            case 36 :
                actionName = "سرشانه جلو هالتر";
                laghab = "ياکوزا";
                number = 150;
                levelType = LevelType.AllSide;
                levelNumber = 1;
                totalStep = 30;
                break;
            case 37 :
                actionName = "زیر بغل دمبل راست";
                laghab = "ياکوزا";
                number = 150;
                levelType = LevelType.AllSide;
                levelNumber = 2;
                totalStep = 30;
                break;
            case 38 :
                actionName = "زیر بغل دمبل چپ";
                laghab = "ياکوزا";
                number = 150;
                levelType = LevelType.UpDown;
                levelNumber = 3;
                totalStep = 30;
                break;
            case 39 :
                actionName = "پرس سینه هالتر";
                laghab = "ياکوزا";
                number = 155;
                levelType = LevelType.UpDown;
                levelNumber = 4;
                totalStep = 30;
                break;
            case 40 :
                actionName = "بارفیکس دست راست";
                laghab = "گلادياتور";
                number = 155;
                levelType = LevelType.UpDown;
                levelNumber = 5;
                totalStep = 30;
                break;
            case 41 :
                actionName = "بارفیکس دست چپ";
                laghab = "گلادياتور";
                number = 155;
                levelType = LevelType.LeftRight;
                levelNumber = 6;
                totalStep = 30;
                break;
            case 42 :
                actionName = "لیفت کمر با وزنه";
                laghab = "گلادياتور";
                number = 160;
                levelType = LevelType.LeftRight;
                levelNumber = 7;
                totalStep = 30;
                break;
            case 43 :
                actionName = "اسکات پا";
                laghab = "گلادياتور";
                number = 160;
                levelType = LevelType.All2;
                levelNumber = 8;
                totalStep = 30;
                break;
            case 44 :
                actionName = "سرشانه نشر از بغل";
                laghab = "گلادياتور";
                number = 160;
                levelType = LevelType.All2;
                levelNumber = 9;
                totalStep = 30;
                break;
            case 45 :
                actionName = "سرشانه بغل دمبل";
                laghab = "هرکول جيبي";
                number = 165;
                levelType = LevelType.All2;
                levelNumber = 10;
                totalStep = 30;
                break;
            case 46 :
                actionName = "کول هالتر";
                laghab = "هرکول جيبي";
                number = 165;
                levelType = LevelType.All2;
                levelNumber = 11;
                totalStep = 30;
                break;
            // Here and in case 55, levelType is assigned before number. The order inside a case
            // has no effect, because each line writes a different field.
            case 47 :
                actionName = "پرس سینه دمبل";
                laghab = "هرکول جيبي";
                levelType = LevelType.All2;
                number = 165;
                levelNumber = 12;
                totalStep = 30;
                break;
            case 48 :
                actionName = "ساعد سیم کش";
                laghab = "هرکول جيبي";
                number = 170;
                levelType = LevelType.AllSide;
                levelNumber = 13;
                totalStep = 30;
                break;
            case 49 :
                actionName = "جلو بازو هالتر نشسته";
                laghab = "هرکول جيبي";
                number = 170;
                levelType = LevelType.LeftRight;
                levelNumber= 14;
                totalStep = 30;
                break;
            case 50 :
                actionName = "زیر بغل سیم کش";
                laghab = "هرکول جيبي";
                number = 170;
                levelType = LevelType.AllSide;
                levelNumber = 15;
                totalStep = 30;
                break;
            case 51 :
                actionName = "دراز نشست";
                laghab = "هرکول جيبي";
                number = 175;
                levelType = LevelType.UpDown;
                levelNumber = 16;
                totalStep = 30;
                break;
            case 52 :
                actionName = "سرشانه بغل";
                laghab = "هرکول جيبي";
                number = 175;
                levelType = LevelType.All2;
                levelNumber = 17;
                totalStep = 30;
                break;
            case 53 :
                actionName = "سرشانه نشر از جانب";
                laghab = "هرکول جيبي";
                number = 175;
                levelType = LevelType.All2;
                levelNumber = 18;
                totalStep = 30;
                break;
            case 54 :
                actionName = "جلو بازو هالتر";
                laghab = "هرکول جيبي";
                number = 175;
                levelType = LevelType.All2;
                levelNumber = 19;
                totalStep = 30;
                break;
            case 55 :
                actionName = "پارالل";
                laghab = "هرکول جيبي";
                levelType = LevelType.All2;
                number = 180;
                levelNumber = 20;
                totalStep = 30;
                break;
            case 56 :
                actionName = "نشر از جانب سیم کش";
                laghab = "جهان پهلوان";
                number = 180;
                levelType = LevelType.All2;
                levelNumber = 21;
                totalStep = 30;
                break;
            case 57 :
                actionName = "جلو بازو دمبل نشسته";
                laghab = "جهان پهلوان";
                number = 180;
                levelType = LevelType.LeftRight;
                levelNumber = 22;
                totalStep = 30;
                break;
            case 58 :
                actionName = "پرس سینه دمبل";
                laghab = "جهان پهلوان";
                number = 181;
                levelType = LevelType.LeftRight;
                levelNumber = 23;
                totalStep = 30;
                break;
            case 59 :
                actionName = "سرشانه از پشت هالتر";
                laghab = "جهان پهلوان";
                number = 182;
                levelType = LevelType.LeftRight;
                levelNumber = 24;
                totalStep = 30;
                break;
            case 60 :
                actionName = "مج هالتر";
                laghab = "جهان پهلوان";
                number = 183;
                levelType = LevelType.UpDown;
                levelNumber = 25;
                totalStep = 30;
                break;
            case 61 : 
                actionName = "بارفیکس";
                laghab = "نازنين پهلوان";
                number = 184;
                levelType = LevelType.UpDown;
                levelNumber = 26;
                totalStep = 30;
                break;
            case 62 :
                actionName = "کول با وزنه";
                laghab = "نازنين پهلوان";
                number = 185;
                levelType = LevelType.UpDown;
                levelNumber = 27;
                totalStep = 30;
                break;
            case 63 :
                actionName = "سرشانه سوپر ست";
                laghab = "نازنين پهلوان";
                number = 186;
                levelType = LevelType.AllSide;
                levelNumber = 28;
                totalStep = 30;
                break;
            case 64 :
                actionName = "نشر از جانب";
                laghab = "نازنين پهلوان";
                number = 187;
                levelType = LevelType.AllSide;
                levelNumber = 29;
                totalStep = 30;
                break;
            // Last entry in the table. LevelResult hard-codes 65 as the final level and uses the
            // same tier ranges to pick an athlete, so adding levels past 65 means changing those
            // limits too.
            case 65 :
                actionName = "پرس سینه هالتر";
                laghab = "نازنين پهلوان";
                number = 188;
                levelType = LevelType.AllSide;
                levelNumber = 30;
                totalStep = 30;
                break;
        }
    }

}
