/*
 * Holds the player's save data as public fields, each saved under its own field name. Awake seeds
 * Offense, then replaces every field with its stored value, using the declared value as the
 * default, so a new player starts from the initial values. SavePrefs writes them all back and
 * flushes. UpdateMission marks reached missions, and RebirthReset resets the current life, saves,
 * and reloads the play scene. The object survives scene loads.
 */
using UnityEngine;
using System.Reflection;

/// <summary>
/// 플레이어 저장 데이터. 키 = 필드 이름, 초기값 = 새 플레이어.
/// </summary>
public class RzPlayerPrefs : Singleton<RzPlayerPrefs>
{
	//----------------------------------
	// Constants
	//----------------------------------
	// 레벨 문자열: 한 자리 = 레벨 하나
	private static readonly string NEW_WEAPON_LV = "1" + new string('0', 29);
	/// <summary>
	/// 27 quest slots with the first at level 1; the auto string below starts with all 27 flags
	/// off.
	/// </summary>
	private static readonly string NEW_QUEST_LV = "1" + new string('0', 26);
	private static readonly string NEW_QUEST_AUTO = new string('0', 27);
	private static readonly string NEW_MAGIC_LV = "0000";
	/// <summary>
	/// Parsed in base 10 from "1" followed by RzConst.FIFTY_ZEROS.
	/// </summary>
	private static readonly BigInteger NEW_MOB_HP = new BigInteger("1" + RzConst.FIFTY_ZEROS, 10);

	// 미션 35개의 목표 (SceneMissionUI 표시와 같음)
	private static readonly int[] MISSION_GOALS = new int[]
	{
		50, 250, 500, 2500, 5000,
		5, 15, 30, 50, 75,
		5, 15, 30, 1, 2,
		10, 20, 30, 40, 50,
		100, 200, 300, 400, 500,
		70, 70, 70, 70, 70,
		10, 20, 30, 50, 100
	};

	//----------------------------------
	// Fields
	//----------------------------------
	// 재화
	public BigInteger Gold = 0;
	public int Gem = 0;
	public int Ring = 0;
	public int Marble = 0;

	// 진행
	public int Lv = 1;
	public float Xp = 0f;
	public int Stage = 1;
	public int MaxStage = 1;
	public int AccStage = 0;
	public int CurrentMapIdx = 0;
	public int HuntedMonsters = 0;
	public int Rebirth = 0;
	public bool RebirthJust = false;
	public int RebirthJustCount = 0;
	public BigInteger MobHp2 = NEW_MOB_HP;

	// 무기, 퀘스트, 마법
	public string WeaponLv = NEW_WEAPON_LV;
	public BigInteger Offense = 0;
	public string QuestLv = NEW_QUEST_LV;
	public string QuestAuto = NEW_QUEST_AUTO;
	public string MagicLv = NEW_MAGIC_LV;
	public string MagicAuto = "0000";
	/// <summary>
	/// Each of these is saved under its own key; RebirthReset finds and zeroes them by their shared
	/// name prefix.
	/// </summary>
	public float QuestFillAmount5, QuestFillAmount6, QuestFillAmount7, QuestFillAmount8, QuestFillAmount9,
		QuestFillAmount10, QuestFillAmount11, QuestFillAmount12, QuestFillAmount13, QuestFillAmount14,
		QuestFillAmount15, QuestFillAmount16, QuestFillAmount17, QuestFillAmount18, QuestFillAmount19,
		QuestFillAmount20, QuestFillAmount21, QuestFillAmount22, QuestFillAmount23, QuestFillAmount24,
		QuestFillAmount25, QuestFillAmount26, QuestFillAmount27;

	// 아이템 (시간제 'T'/'F', 영구)
	public string TimeIsOn = "FFFF";
	public float ItemFillAmount1, ItemFillAmount2, ItemFillAmount3, ItemFillAmount4;
	public string ItemLv = "0000";
	public int ItemOffense = 0;
	public int ItemCriticalDmg = 0;
	public int ItemCriticalRate = 0;
	public int ItemMagic = 0;

	// 스킨, 전리품, 펫
	public string SkinLv = "00000000";
	public int SkinCurrentIdx = -1;
	public string TreasureLv = new string('0', 50);
	public int Treasure = 0;
	public bool PetDog = false;
	public float PetDogTime = 0f;

	// 미션 ('0' 진행중, '1' 보상 대기, '2' 보상 받음)
	public string MissionLv = new string('0', 35);
	public int Mission = 0;
	public int MissionKillMobs = 0;
	public int MissionExchange = 0;
	public int MissionWatchAds = 0;
	public int MissionBuyItems = 0;

	// 설정
	public bool IsSoundOn = true;
	public bool IsBGMOn = true;
	public bool IsToShowStory = true;
	public bool IsAdAvailable = true;

	// 저장하는 필드: 위의 public 필드 전부
	private static FieldInfo[] SavedFields
	{
		// Only public instance fields declared in this class are saved: static constants and
		// anything inherited from Singleton are left out.
		get { return typeof(RzPlayerPrefs).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly); }
	}

	//----------------------------------
	// Methods
	//----------------------------------
	void Awake()
	{
		DontDestroyOnLoad(gameObject);

		// 새 플레이어는 첫 무기 Lv 1의 공격력
		Offense = Singleton<Balance>.Instance.GetWeaponDmg(0);

		foreach (FieldInfo field in SavedFields)
		{
			// Each field's current value serves as the default and picks the typed getter.
			field.SetValue(this, Load(field.Name, field.GetValue(this)));
		}
	}

	object Load(string key, object value)
	{
		// The default's runtime type chooses the getter. The only other field type declared here
		// is string, which falls through to GetString.
		if (value is int)
			return PreviewLabs.PlayerPrefs.GetInt(key, (int)value);
		if (value is float)
			return PreviewLabs.PlayerPrefs.GetFloat(key, (float)value);
		if (value is bool)
			return PreviewLabs.PlayerPrefs.GetBool(key, (bool)value);
		if (value is BigInteger)
			return new BigInteger(PreviewLabs.PlayerPrefs.GetString(key, value.ToString()), 10);
		return PreviewLabs.PlayerPrefs.GetString(key, (string)value);
	}

	public void SavePrefs()
	{
		foreach (FieldInfo field in SavedFields)
		{
			object value = field.GetValue(this);

			if (value is int)
				PreviewLabs.PlayerPrefs.SetInt(field.Name, (int)value);
			else if (value is float)
				PreviewLabs.PlayerPrefs.SetFloat(field.Name, (float)value);
			else if (value is bool)
				PreviewLabs.PlayerPrefs.SetBool(field.Name, (bool)value);
			else
				PreviewLabs.PlayerPrefs.SetString(field.Name, value.ToString());
		}
		PreviewLabs.PlayerPrefs.Flush();
	}

	/// <summary>
	/// 목표에 도달한 미션: '0' -> '1' (보상 대기).
	/// </summary>
	public void UpdateMission()
	{
		// Entries line up with MISSION_GOALS in groups of five. Entries 25 to 29 are single
		// characters of QuestLv at indexes 2, 6, 12, 20 and 25.
		int[] progress = new int[]
		{
			MissionKillMobs, MissionKillMobs, MissionKillMobs, MissionKillMobs, MissionKillMobs,
			MissionExchange, MissionExchange, MissionExchange, MissionExchange, MissionExchange,
			MissionWatchAds, MissionWatchAds, MissionWatchAds, MissionBuyItems, MissionBuyItems,
			Treasure, Treasure, Treasure, Treasure, Treasure,
			MaxStage, MaxStage, MaxStage, MaxStage, MaxStage,
			RzUtil.ParseInt(QuestLv[2]), RzUtil.ParseInt(QuestLv[6]), RzUtil.ParseInt(QuestLv[12]),
			RzUtil.ParseInt(QuestLv[20]), RzUtil.ParseInt(QuestLv[25]),
			Rebirth, Rebirth, Rebirth, Rebirth, Rebirth
		};

		for (int i = 0; i < MISSION_GOALS.Length; i++)
		{
			// Only missions still at '0' move, so claimed ones ('2') never go back to '1'. For
			// example, MissionKillMobs 300 marks missions 0 and 1 (goals 50 and 250) but not
			// mission 2 (goal 500).
			if (MissionLv[i] == '0' && progress[i] >= MISSION_GOALS[i])
			{
				MissionLv = RzUtil.SetCharInString(MissionLv, i, '1');
			}
		}
	}

	/// <summary>
	/// 환생: 반지를 받고, 골드로 산 것과 이번 생의 진행은 초기화.
	/// 루비, 반지, 구슬과 그것으로 산 것, 미션, 전리품은 유지.
	/// </summary>
	public void RebirthReset(bool isDouble)
	{
		// Balance gives the ring reward as a string, parsed here; a non-numeric value would throw
		// before anything is reset.
		int rewardRings = int.Parse(Singleton<Balance>.Instance.GetReBirthRing());
		Ring += isDouble ? rewardRings * 2 : rewardRings;
		Rebirth++;

		Gold = 0;
		Stage = 1;
		HuntedMonsters = 0;
		Lv = 1;
		Xp = 0f;
		WeaponLv = NEW_WEAPON_LV;
		Offense = Singleton<Balance>.Instance.GetWeaponDmg(0);
		QuestLv = NEW_QUEST_LV;
		QuestAuto = NEW_QUEST_AUTO;
		MagicLv = NEW_MAGIC_LV;
		foreach (FieldInfo field in SavedFields)
		{
			if (field.Name.StartsWith("QuestFillAmount"))
				field.SetValue(this, 0f);
		}
		CurrentMapIdx = 0;
		MobHp2 = NEW_MOB_HP;

		// 3분간 드래곤 부스트 (5분 아이템의 남은 60%)
		TimeIsOn = RzUtil.SetCharInString(TimeIsOn, 2, 'T');
		// Slot index 2 of TimeIsOn pairs with ItemFillAmount3, since the fill fields are numbered
		// from 1.
		ItemFillAmount3 = 0.4f;

		RebirthJust = true;
		RebirthJustCount = 0;

		// Saved before the reload so the stored values match the reset when the play scene starts.
		SavePrefs();
		Singleton<SceneManager>.Instance.LoadScenePlay();
	}
}
