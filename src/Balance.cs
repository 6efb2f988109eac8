/*
 * Derives the game's economy figures from the levels saved in the RzPlayerPrefs singleton: the
 * stage, the player level and per-index level strings where each character is one level read
 * through RzUtil.ParseInt. Most getters combine these with three helpers: Grow for compounding
 * percentage growth, Power for integer powers, and Discount for skin-level reductions. The only
 * stored state is the magic base damage table, so every result follows the saved levels at the
 * moment of the call. Gold figures come back as BigInteger, XP as a float, rebirth rings as a
 * string and ring, bead or gem prices as int.
 */
using UnityEngine;

/// <summary>
/// 밸런스 공식. 골드 값은 BigInteger, 스킨 효과 포함.
/// 스킨 N = SkinLv[N-1]: 3 퀘스트 강화 비용 -10%, 4 무기 강화 비용 -10%, 5 환생 반지 +10%, 7 몬스터 체력 -10% (레벨당).
/// </summary>
public class Balance : Singleton<Balance>
{
	//----------------------------------
	// Fields
	//----------------------------------
	// 마법 A ~ D 기본 피해
	private int[] magicBaseDmg = new int[] { 20, 30, 15, 50 };

	//----------------------------------
	// Helpers
	//----------------------------------
	// value x (100 + percent)% ^ times
	BigInteger Grow(BigInteger value, int percent, int times)
	{
		// Each pass multiplies and then truncates, so rounding compounds: Grow(25, 15, 2) gives
		// 25*115/100 = 28, then 28*115/100 = 32. A times of zero or less returns value unchanged,
		// which is the case at stage 1.
		for (int i = 0; i < times; i++)
		{
			value = value * (100 + percent) / 100;
		}
		return value;
	}

	// number ^ n
	BigInteger Power(int number, int n)
	{
		// With n = 0 the loop does not run and the result is 1, so index 0 of every per-index
		// formula uses the bare base value.
		BigInteger result = 1;
		for (int i = 0; i < n; i++)
		{
			result = result * number;
		}
		return result;
	}

	/// <summary>
	/// skinNo is 1-based, so skin 1 reads the first character of the SkinLv string.
	/// </summary>
	int SkinLv(int skinNo)
	{
		return RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[skinNo - 1]);
	}

	// 스킨 할인: 레벨당 -10%
	BigInteger Discount(BigInteger price, int skinNo)
	{
		// Integer division truncates: a price of 1000 at skin level 3 gives 1000*7/10 = 700, and
		// level 0 leaves the price unchanged.
		return price * (10 - SkinLv(skinNo)) / 10;
	}

	//----------------------------------
	// Mob, Gold, Xp
	//----------------------------------
	public BigInteger GetMobHp()
	{
		// At stage 3 Grow gives 32; at skin 7 level 1 this becomes 32*9/10 = 28.
		return Discount(Grow(25, 15, Singleton<RzPlayerPrefs>.Instance.Stage - 1), 7);
	}

	public BigInteger GetStandardGold()
	{
		// Stage 1 gives 10 and stage 2 gives 10*112/100 = 11.
		return Grow(10, 12, Singleton<RzPlayerPrefs>.Instance.Stage - 1);
	}

	// 동전 하나 (몹당 1 ~ 5개)
	public BigInteger GetGoldPerMob()
	{
		// Integer division plus one: a standard gold of 10 gives 10/3 + 1 = 4.
		return GetStandardGold() / 3 + 1;
	}

	// 구슬 5개 -> 골드
	public BigInteger GetStandardGoldForExchange()
	{
		return GetStandardGold() * 100;
	}

	// 레벨업까지의 몫, 레벨이 오를수록 작아짐. 강아지 +30%.
	public float GetXpPerMob()
	{
		// At Lv 1 a mob gives 1/5 = 0.2 of a level, or 0.26 with the dog.
		float xp = 1f / (4f + Singleton<RzPlayerPrefs>.Instance.Lv);
		if (Singleton<RzPlayerPrefs>.Instance.PetDog)
		{
			xp *= 1.3f;
		}
		return xp;
	}

	public string GetReBirthRing()
	{
		// Uses int arithmetic throughout: 95 hunted monsters give 9 rings, and at skin 5 level 2
		// that becomes 9*12/10 = 10, because 10.8 is truncated.
		int rings = Singleton<RzPlayerPrefs>.Instance.HuntedMonsters / 10;
		return (rings * (10 + SkinLv(5)) / 10).ToString();
	}

	//----------------------------------
	// Weapon
	//----------------------------------
	public BigInteger GetWeaponDmgBeginPoint(int idx)
	{
		// The starting damage grows sixfold per weapon: index 0 gives 10, 1 gives 60 and 2 gives
		// 360.
		return 10 * Power(6, idx);
	}

	public BigInteger GetWeaponDmgIncrementGap(int idx)
	{
		// Each level adds half of the weapon's starting damage, for example 30 for index 1.
		return GetWeaponDmgBeginPoint(idx) / 2;
	}

	// 시작값 + 증가폭 x (레벨 - 1)
	BigInteger WeaponDmg(int idx, int lv)
	{
		// Linear in the level: index 1 at level 3 gives 60 + 30*2 = 120, and level 0 gives 60 - 30
		// = 30.
		return GetWeaponDmgBeginPoint(idx) + GetWeaponDmgIncrementGap(idx) * (lv - 1);
	}

	public BigInteger GetWeaponDmg(int idx)
	{
		return WeaponDmg(idx, RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.WeaponLv[idx]));
	}

	public BigInteger GetWeaponDmgNextLv(int idx)
	{
		// Applies the same formula one level higher, which is the value shown as the upgrade
		// preview.
		return WeaponDmg(idx, RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.WeaponLv[idx]) + 1);
	}

	public BigInteger GetWeaponPrice(int idx)
	{
		int lv = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.WeaponLv[idx]);
		// The base price is 50*7^idx and rises 50% per level, with truncation at each step: index
		// 1 at level 2 gives 350, then 525, then 787. Skin 4 then takes its discount.
		return Discount(Grow(50 * Power(7, idx), 50, lv), 4);
	}

	//----------------------------------
	// Quest
	//----------------------------------
	public BigInteger GetQuestReward(int idx)
	{
		// The reward is linear in the quest level, so level 0 pays nothing: index 2 at level 3
		// gives 4*9*3 = 108.
		return 4 * Power(3, idx) * RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[idx]);
	}

	public BigInteger GetQuestRewardNextLv(int idx)
	{
		return 4 * Power(3, idx) * (RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[idx]) + 1);
	}

	public BigInteger GetQuestPriceForUpgrade(int idx)
	{
		int lv = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[idx]);
		// Index 0 at level 1 gives 20*110/100 = 22 before the skin 3 discount.
		return Discount(Grow(20 * Power(3, idx), 10, lv), 3);
	}

	public BigInteger GetQuestPriceForAutomationInGold(int idx)
	{
		// Depends only on the quest index and not on its level.
		return 400 * Power(3, idx);
	}

	public int GetQuestPriceForAutomationInGem(int idx)
	{
		// The gem price rises by 10 for each index: 10, 20, 30 and so on.
		return 10 * (idx + 1);
	}

	//----------------------------------
	// Magic
	//----------------------------------
	public BigInteger GetMagicDmg(int idx)
	{
		// idx indexes the four-entry magicBaseDmg table, so only 0 to 3 are valid. Each level adds
		// 40%, compounding: index 1 at level 1 gives 30*140/100 = 42.
		return Grow(magicBaseDmg[idx], 40, RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.MagicLv[idx]));
	}

	public BigInteger GetMagicDmgNextLv(int idx)
	{
		return Grow(magicBaseDmg[idx], 40, RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.MagicLv[idx]) + 1);
	}

	public BigInteger GetMagicPriceGold(int idx)
	{
		// The base price is 100 times (idx + 1) and rises 60% per level: index 0 at level 1 gives
		// 160.
		return Grow(100 * (idx + 1), 60, RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.MagicLv[idx]));
	}

	//----------------------------------
	// Item, Skin
	//----------------------------------
	public int GetPermanentItemPriceInRing(int idx)
	{
		int lv = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.ItemLv[idx]);
		// The price is quadratic in the item level, A + K*lv + M*lv², with the coefficients taken
		// from RzConst.
		return RzConst.ITEM_PERMANENT_PRICE_IN_RING_A + RzConst.ITEM_PERMANENT_PRICE_IN_RING_K * lv + RzConst.ITEM_PERMANENT_PRICE_IN_RING_M * lv * lv;
	}

	// 반지
	public int GetSkinPrice1() { return 100 * (SkinLv(1) + 1); }

	// 구슬
	public int GetSkinPrice2() { return 30 * (SkinLv(2) + 1); }

	// 루비
	public int GetSkinPrice3() { return RzConst.SKIN_PRICE_IN_GEM * (SkinLv(3) + 1); }

	// 골드
	public BigInteger GetSkinPrice4() { return 1000000 * (SkinLv(4) + 1); }

	// 반지
	public int GetSkinPrice5() { return 300 * (SkinLv(5) + 1); }

	// 구슬
	public int GetSkinPrice6() { return 60 * (SkinLv(6) + 1); }

	// 루비
	public int GetSkinPrice7() { return 2 * RzConst.SKIN_PRICE_IN_GEM * (SkinLv(7) + 1); }

	// 반지
	public int GetSkinPrice8() { return 1000 * (SkinLv(8) + 1); }
}
