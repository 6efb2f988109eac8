/*
 * Holds game-wide constants: prices, reward amounts and multipliers, stage thresholds, link
 * strings, and message strings in Korean and English. The messages are paired by a KOR_ or ENG_
 * prefix on the same suffix, and callers pick one of each pair.
 */
using UnityEngine;

public class RzConst
{
    /// <summary>
    /// Holds a single entry, so only index 0 is valid.
    /// </summary>
    public static string[] QuestNameEng = new string[]
    {
        "Watch boss with fear"
   };

    /// <summary>
    /// These three are static but not readonly, so any code can reassign them.
    /// </summary>
    public static string THIRTY_ZEROS = "0000000000000000000000000000000";
    public static string FORTY_ZEROS = "00000000000000000000000000000000000000000";
    public static string FIFTY_ZEROS = "000000000000000000000000000000000000000000000000000";
    public static readonly string MARKET_URL = "market://details?id=com.example.lifegame";
    public static readonly string NEWGAME_MARKET_URL = "market://details?id=com.example.dogpan";
    public static readonly string COMMUNITY_URL = "https://game.nanoo.so/pockethunter";
    public static readonly int STAGE_TRANSITION_THRESHOLD = 50;
    /// <summary>
    /// Static initializers run in textual order, so STAGE_TRANSITION_THRESHOLD must stay declared
    /// above this line. With it at 50, this evaluates to 5 * 50 = 250.
    /// </summary>
    public static readonly float MAP_PROGRESS_HUNTED_MOB_NO = 5f * STAGE_TRANSITION_THRESHOLD;
    public static readonly int TIME_ITEM_GOLD_MULTIPLY = 3;
    public static readonly int TIME_ITEM_OFFENSE_MULTIPLY = 10;
    public static readonly int TIME_ITEM_MAGIC_MULTIPLY = 10;
    public static readonly float TIME_ITEM_SPECIAL_SPEED = 2.0f;


    /// <summary>
    /// Each message below comes as a KOR_ and ENG_ pair with the same suffix, so adding a message
    /// means adding both.
    /// </summary>
    public static readonly string KOR_NOT_ENOUGH_GOLD = "보유한 골드가 부족합니다";
    public static readonly string ENG_NOT_ENOUGH_GOLD = "Not Enough Gold";

    public static readonly string KOR_NOT_ENOUGH_GEM = "보유한 루비가 부족합니다";
    public static readonly string ENG_NOT_ENOUGH_GEM = "Not Enough Gems";

    public static readonly string KOR_NOT_ENOUGH_RING = "보유한 반지가 부족합니다";
    public static readonly string ENG_NOT_ENOUGH_RING = "Not Enough Rings";

    public static readonly string KOR_NOT_ENOUGH_MARBLE = "보유한 구슬이 부족합니다";
    public static readonly string ENG_NOT_ENOUGH_MARBLE = "Not Enough Marbles";

    public static readonly string KOR_MARBLE_REWARDED = "구슬 +5 이 지급되었습니다";
    public static readonly string ENG_MARBLE_REWARDED = "You've just earned +5 Marble";

    public static readonly string KOR_NO_VIDEO_AVAILABLE = "광고가 없어요. 나중에 시도하세요";
    public static readonly string ENG_NO_VIDEO_AVAILABLE = "No ads available. Try later";

    public static readonly string KOR_WATCH_AD_LIMIT = "광고는 5분당 1회씩 시청 가능합니다";
    public static readonly string ENG_WATCH_AD_LIMIT = "Watching Ad is available every 5 mins";

    public static readonly string KOR_QUEST_LV_EXCEED = "이미 마스터 했습니다";
    public static readonly string ENG_QUEST_LV_EXCEED = "You've already mastered this one";

    public static readonly string KOR_WEAPON_LV_EXCEED = "이미 마스터 했습니다";
    public static readonly string ENG_WEAPON_LV_EXCEED = "You've already mastered this one";

    public static readonly int MAGIC_AUTOMATION_PRICE_IN_GEM = 800;
    public static readonly int ITEM_TIME_LIMIT_PRICE_IN_MARBLE = 5;
    public static readonly int ITEM_TIME_LIMIT_PRICE_IN_GEM = 25;
    public static readonly int ITEM_TIME_LIMIT_SPECIAL_PRICE_IN_MARBLE = 10;
    public static readonly int ITEM_TIME_LIMIT_SPECIAL_PRICE_IN_GEM = 50;
    public static readonly int ITEM_PERMANENT_PRICE_IN_RING_A = 70;
    public static readonly int ITEM_PERMANENT_PRICE_IN_RING_K = 35;
    public static readonly int ITEM_PERMANENT_PRICE_IN_RING_M = 32;
    public static readonly int SKIN_PRICE_IN_GEM = 1000;
    /// <summary>
    /// The STAGE_NOT_ENOUGH messages write this stage number into their text, so they must be
    /// edited along with this value.
    /// </summary>
    public static readonly int REBIRTH_STAGE_REQUIREMENT = 100;
    /// <summary>
    /// The MARBLE_REWARDED messages write +5 into their text, so changing this value alone leaves
    /// those messages unchanged.
    /// </summary>
    public static readonly int MARBLE_AD_REWARDED = 5;


    public static readonly string KOR_STAGE_NOT_ENOUGH = "스테이지 100에 도달하지 못했습니다";
    public static readonly string ENG_STAGE_NOT_ENOUGH = "You haven't reached Stage 100";
}
