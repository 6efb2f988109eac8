/*
 * Reports achievement progress and leaderboard scores through Unity's Social API. SendBoardData
 * sends the max stage, rebirth and level boards in that order, and reuses SendBoardLevel for the
 * last one. Every callback discards its success flag, so a failed report is neither retried nor
 * noticed.
 */
using UnityEngine;

/// <summary>
/// 구글 플레이 게임: 업적, 리더보드.
/// </summary>
public class RzSocial
{
	public enum MISSIONNAME
	{
		HUNTER_TRAINING1, HUNTER_TRAINING2, HUNTER_TRAINING3, HUNTER_TRAINING4, HUNTER_TRAINING5,
		TRADER_INSIGHT1, TRADER_INSIGHT2, TRADER_INSIGHT3, TRADER_INSIGHT4, TRADER_INSIGHT5,
		HERO_WAY1, HERO_WAY2, HERO_WAY3, HERO_WAY4, HERO_WAY5,
		FATE_CALL1, FATE_CALL2, FATE_CALL3, FATE_CALL4, FATE_CALL5,
		QUEST_MASTER1, QUEST_MASTER2, QUEST_MASTER3, QUEST_MASTER4, QUEST_MASTER5
	}

	public const string BOARD_LEVEL = "board_level";
	public const string BOARD_MAX_STAGE = "board_max_stage";
	public const string BOARD_REBIRTH = "board_rebirth";

	public static void RevealAchievement(MISSIONNAME name, float percent)
	{
		// The enum member's text is the achievement id that gets sent, so renaming a member
		// changes which achievement is reported; percent is passed on unchanged.
		Social.ReportProgress(name.ToString(), percent, (bool success) => { });
	}

	public static void SendBoardLevel(int lv)
	{
		Social.ReportScore(lv, BOARD_LEVEL, (bool success) => { });
	}

	public static void SendBoardData(int maxStage, int rebirth, int lv)
	{
		Social.ReportScore(maxStage, BOARD_MAX_STAGE, (bool success) => { });
		Social.ReportScore(rebirth, BOARD_REBIRTH, (bool success) => { });
		SendBoardLevel(lv);
	}
}
