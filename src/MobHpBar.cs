/*
 * Tracks one mob's HP as a BigInteger and shows it by scaling the bar image's x. Start takes full
 * HP from Balance and can resume a saved HP from RzPlayerPrefs.MobHp2 for the first few mobs of a
 * fresh play. Hit applies damage, with a chance of a critical on physical hits, and saves the
 * remaining HP. When the bar reaches zero it grants xp, coins and possibly rings, and calls
 * KillMob. KillMob counts kills in a static counter shared by every mob, advancing the stage every
 * five kills and revealing achievements at set totals.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 몹 체력.
/// </summary>
public class MobHpBar : MonoBehaviour
{
	//----------------------------------
	// Fields
	//----------------------------------
	private static int MobsJustKilled = 0;

	public GameObject goHpBar;
	public GameObject goCoin;
	public GameObject goGem;
	public GameObject goRing;
	public GameObject goSmoke;
	public GameObject goHit;
	private Image hpBar;

	private BigInteger hp;
	public BigInteger HP
	{
		get { return hp; }
	}
	private BigInteger maxHp;

	//----------------------------------
	// Methods
	//----------------------------------
	// Use this for initialization
	void Start()
	{
		hpBar = goHpBar.GetComponent<Image>();

		// 몹 체력
		hp = Singleton<Balance>.Instance.GetMobHp();

		// 처음 몹 체력 FIX
		if (Singleton<RzPlayerPrefs>.Instance.RebirthJust)
		{
			// Right after a rebirth, each new mob bumps the count. Once the count passes 4, both
			// the rebirth flag and the fresh-play flag are cleared.
			RzPlayerPrefs.Instance.RebirthJustCount++;

			if (RzPlayerPrefs.Instance.RebirthJustCount > 4)
			{
				RzPlayerPrefs.Instance.RebirthJust = false;
				Singleton<ScenePlayWeaponSystem>.Instance.IsPlayFreshForMobHp = false;
			}

			// In the rebirth case the saved MobHp2 is ignored and the mob starts at full HP.
			maxHp = hp;
		}
		else if (Singleton<ScenePlayWeaponSystem>.Instance.IsPlayFreshForMobHp)
		{
			maxHp = hp;
			// The saved HP is used only when it is not above full HP, so resuming never raises a
			// mob above its maximum.
			if (Singleton<RzPlayerPrefs>.Instance.MobHp2 <= hp)
			{
				hp = Singleton<RzPlayerPrefs>.Instance.MobHp2;
			}

			// The pre-increment turns the fresh-play flag off as soon as the counter passes 4.
			if (++ScenePlayWeaponSystem.Instance.IsPlayFreshCountForMobHp > 4)
				Singleton<ScenePlayWeaponSystem>.Instance.IsPlayFreshForMobHp = false;

			// The ratio is computed by converting both BigIntegers through their decimal strings.
			// For example, hp 30 and maxHp 120 give an x scale of 0.25.
			float barLocation = float.Parse(hp.ToString()) / float.Parse(maxHp.ToString());

			hpBar.transform.localScale = new Vector3(barLocation, hpBar.transform.localScale.y, hpBar.transform.localScale.z);
		}
		else
		{
			maxHp = hp;
		}
	}

	//----------------------------------
	// Event Methods
	//----------------------------------
	/// <summary>
	/// 몹 죽임. (체력 0)
	/// </summary>
	public void KillMob()
	{
		// 웨이브 클리어 여부 확인. (계속 카운팅, but 한곳에서만)
		if (++MobsJustKilled >= 5)
		{	// 한 웨이브(단계) 클리어. (Key : JustKilled, BossChallege)
			// Both this counter and the spawner's birth counter restart together at each stage
			// advance.
			MobsJustKilled = 0;
			MobSpawner.MobsJustBorn = 0;
			Singleton<ScenePlayUI>.Instance.AddStage(1);	// Value = 1

			// 보물 수집 개방
			if (Singleton<RzPlayerPrefs>.Instance.Stage % (RzConst.STAGE_TRANSITION_THRESHOLD / 2) == 0)
			{
				// Opens the treasure panel when Stage is an exact multiple of half of
				// RzConst.STAGE_TRANSITION_THRESHOLD, using integer division.
				Singleton<ScenePlayUI>.Instance.TogglePanelTreasureCollection(true);
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.QUEST_COMPLETE);
				Singleton<ScenePlayUI>.Instance.AddTreasure(1);

				// Google Play Game Hero's Way (2018.05.26)
				switch (Singleton<RzPlayerPrefs>.Instance.Treasure)
				{
					// Exact matches only: an achievement is revealed when the treasure count
					// equals 10, 20, 30, 40 or 50.
					case 10:
						RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HERO_WAY1, 100f);
						break;
					case 20:
						RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HERO_WAY2, 100f);
						break;
					case 30:
						RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HERO_WAY3, 100f);
						break;
					case 40:
						RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HERO_WAY4, 100f);
						break;
					case 50:
						RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HERO_WAY5, 100f);
						break;
				}
			}
		}
		// Counted on every kill, after the stage check.
		Singleton<ScenePlayUI>.Instance.AddHuntedMob(1);

		// Hunter's Training (2018.05.17) Google Play Game
		Singleton<RzPlayerPrefs>.Instance.MissionKillMobs++;

		// Achievements fire only when the kill total lands exactly on 50, 250, 500, 2500 or 5000.
		switch (Singleton<RzPlayerPrefs>.Instance.MissionKillMobs)
		{
			case 50:
				RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HUNTER_TRAINING1, 100f);
				break;
			case 250:
				RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HUNTER_TRAINING2, 100f);
				break;
			case 500:
				RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HUNTER_TRAINING3, 100f);
				break;
			case 2500:
				RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HUNTER_TRAINING4, 100f);
				break;
			case 5000:
				RzSocial.RevealAchievement(RzSocial.MISSIONNAME.HUNTER_TRAINING5, 100f);
				break;
		}
	}

	/// <summary>
	/// 몹 타격.
	/// </summary>
	/// <param name="damage">피해량</param>
	public void Hit(BigInteger damage, bool isPhysicalAttack=false)
	{
		// 치명타 여부 확인
		int rate = Singleton<RzPlayerPrefs>.Instance.ItemCriticalRate * 3;
		// The critical multiplier is in tenths of base damage, and the chance is ItemCriticalRate
		// × 3 percent.
		int dmg = Singleton<RzPlayerPrefs>.Instance.ItemCriticalDmg;
		BigInteger intactDmg = 0;

		// 물리 타격시 치명타 발동. 스킬은 Skip.
		if (isPhysicalAttack)
		{
			// Range(0, 100) gives 0–99, so the chance equals rate percent and is certain once rate
			// reaches 100.
			if (Random.Range(0, 100) < rate)
			{
				// Example: damage 100 with multiplier 15 gives extra damage 100 × 15 / 10 = 150,
				// for 250 in total. Integer division truncates any remainder.
				intactDmg = damage * dmg / 10;
				Singleton<AHL>.Instance.showCritical(gameObject.transform.position);
			}
			hp -= damage + intactDmg;
		}
		else
			hp -= damage;

		// 몹 체력 저장. 체력이 0 미만이면 최대 체력으로 저장.
		Singleton<RzPlayerPrefs>.Instance.MobHp2 = hp < 0 ? maxHp : hp;

		// hp can go negative here, so the ratio can drop below zero; exactly zero also counts as
		// death below.
		float barLocation = float.Parse(hp.ToString()) / float.Parse(maxHp.ToString());
		hpBar.transform.localScale = new Vector3(barLocation, hpBar.transform.localScale.y, hpBar.transform.localScale.z);

		// 데미지 표시.
		Singleton<AHL>.Instance.showAttackDMG(damage + intactDmg, gameObject.transform.position);

		// 스킬로 데미지시 효과음 제공.
		if (!isPhysicalAttack)
			Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.MOB_SKILL_DAMAGED, false);

		// Death is decided from the bar ratio, not from hp directly.
		if (barLocation <= 0)
		{ // Mob Kill
			// The mob's position is still read after this call to place the drops.
			GameObjectUtil.Destroy(gameObject);
			KillMob();

			// 일정 경험치 제공. (몹 사망시 1회만 제공)
			float xpPerMob = Singleton<Balance>.Instance.GetXpPerMob();
			// Xp is a 0..1 fraction that HudXp later turns into level-ups.
			Singleton<RzPlayerPrefs>.Instance.Xp += xpPerMob;

			Vector3 mobpos = gameObject.transform.position;
			mobpos.y += 0.1f;
			GameObjectUtil.Instantiate(goSmoke, mobpos);

			// 동전 (1 ~ 5) 생성.
			for (int i = 0, count = UnityEngine.Random.Range(1, 6); i < count; i++)
			{
				// Range(1, 6) excludes 6, so 1 to 5 coins spawn.
				GameObjectUtil.Instantiate(goCoin, mobpos);
			}

			// 2016.9.20 반지 확률 STAGE PER 1%(Stage에 따라 1 ~ 7%), 삼림의 반지 장착시 3% 확률 증가.
			int rateRing = Singleton<RzPlayerPrefs>.Instance.Stage / 50 + 1;
			// Worked example: Stage 120 gives 120/50 + 1 = 3, and Ring artifact level 1 adds 3,
			// for a 6% chance. A success spawns three rings at once.
			rateRing += 3 * RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[(int)ArtifactType.Ring]);

			if (Random.Range(0, 100) < rateRing)
			{
				GameObjectUtil.Instantiate(goRing, mobpos);
				GameObjectUtil.Instantiate(goRing, mobpos);
				GameObjectUtil.Instantiate(goRing, mobpos);
			}
		}
		else
		{	// 피 튀기기 연출.
			// A non-lethal hit spawns the hit effect 0.1 units above the mob.
			Vector3 mobpos = gameObject.transform.position;
			mobpos.y += 0.1f;
			GameObjectUtil.Instantiate(goHit, mobpos);
		}
	}
}
