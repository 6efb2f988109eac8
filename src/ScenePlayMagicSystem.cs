/*
 * Manages magic upgrades bought with gold and automation bought with gems. UpdateMagicLvAndPrice
 * fills the level, damage and price labels from RzPlayerPrefs.MagicLv and Balance, and runs again
 * after every successful purchase. CheckStatUpgradeAndAuto re-gates the buttons every 0.3 s. The
 * two public handlers spend currency and rewrite one character of MagicLv or MagicAuto.
 */
using UnityEngine;

public class ScenePlayMagicSystem : Singleton<ScenePlayMagicSystem>
{
	public UILabel[] lblStatLv;
	public UILabel[] lblStatDmg;
	public UILabel[] lblStatUpgrade;
	public UIButton[] btnStatUpgrade;
	public UIButton[] btnStatAuto;
	
	/// <summary>
	/// Needs as many entries as lblStatDmg, because the same loop fills both arrays.
	/// </summary>
	[SerializeField]
	private UILabel[] lblStatDmgInProfile;

	void Start()
	{
		InvokeRepeating("CheckStatUpgradeAndAuto", 0.01f, 0.3f);

		UpdateMagicLvAndPrice();
	}

	void UpdateMagicLvAndPrice()
	{
		for (int i = 0; i < lblStatLv.Length; i++)
		{
			// MagicLv holds one character per magic, and RzUtil.ParseInt turns that character into
			// the level shown as "Lv n".
			lblStatLv[i].text = string.Format("Lv {0}",
				RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.MagicLv[i]));
		}

		for (int i = 0; i < lblStatDmg.Length; i++)
		{
			lblStatDmg[i].text = string.Format("{0}\n→ {1}",
				                                   		XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetMagicDmg(i)),
				                                        XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetMagicDmgNextLv(i)));
			
			lblStatDmgInProfile[i].text = XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetMagicDmg(i));
		}

		for (int i = 0; i < lblStatUpgrade.Length; i++)
		{
			lblStatUpgrade[i].text = XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetMagicPriceGold(i));
		}
	}

	public void UpgradeInGold(int idx)
	{
		int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.MagicLv[idx]);
		
		// Level 30 is the cap. At or above it the call returns with no toast and no charge,
		// matching the disabled upgrade button.
		if (level >= 30)
			return;

		if (Singleton<RzPlayerPrefs>.Instance.Gold >= Singleton<Balance>.Instance.GetMagicPriceGold(idx))
		{
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.POTION_USE);
			
			Singleton<ScenePlayUI>.Instance.AddGold(-1 * Singleton<Balance>.Instance.GetMagicPriceGold(idx));

			Singleton<RzPlayerPrefs>.Instance.MagicLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.MagicLv,
				                                                   							   idx,
				                                                   							   RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.MagicLv[idx]));

			UpdateMagicLvAndPrice();
		}
		else
		{
			Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_NOT_ENOUGH_GOLD, RzConst.ENG_NOT_ENOUGH_GOLD);
		}
	}

	/// <summary>
	/// Charges gems, marks the magic 'A' in MagicAuto and casts it at once, with idx 0 to 3 mapped
	/// to skills "A" to "D". An existing 'A' is not checked here; CheckStatUpgradeAndAuto disables
	/// the button instead.
	/// </summary>
	public void AutomationInGem(int idx)
	{
		if (Singleton<RzPlayerPrefs>.Instance.Gem >= RzConst.MAGIC_AUTOMATION_PRICE_IN_GEM)
		{
			Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.POTION_USE);
			
			Singleton<ScenePlayUI>.Instance.AddGem(-1 * RzConst.MAGIC_AUTOMATION_PRICE_IN_GEM);

			Singleton<RzPlayerPrefs>.Instance.MagicAuto = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.MagicAuto,
				                                                         						idx,
				                                                         						'A');

			switch (idx)
			{
				case 0:
					Singleton<ScenePlayControl>.Instance.SkillCast("A");
					break;
				case 1:
					Singleton<ScenePlayControl>.Instance.SkillCast("B");
					break;
				case 2:
					Singleton<ScenePlayControl>.Instance.SkillCast("C");
					break;
				case 3:
					Singleton<ScenePlayControl>.Instance.SkillCast("D");
					break;
			}

			UpdateMagicLvAndPrice();
		}
		else
		{
			Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_NOT_ENOUGH_GEM, RzConst.ENG_NOT_ENOUGH_GEM);
		}
	}

	/// <summary>
	/// The upgrade button is enabled below level 30 when gold covers the price. The automate button
	/// is enabled when gems cover the fixed price and the magic is not yet 'A'.
	/// </summary>
	void CheckStatUpgradeAndAuto()
	{
		for (int i = 0; i < lblStatLv.Length; i++)
		{
			int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.MagicLv[i]);
			
			if (level >= 30)
			{
				btnStatUpgrade[i].isEnabled = false;
			}
			else
			{
				if (Singleton<Balance>.Instance.GetMagicPriceGold(i) <= Singleton<RzPlayerPrefs>.Instance.Gold)
				{
					btnStatUpgrade[i].isEnabled = true;
				}
				else
				{
					btnStatUpgrade[i].isEnabled = false;
				}
			}

			if (RzConst.MAGIC_AUTOMATION_PRICE_IN_GEM <= Singleton<RzPlayerPrefs>.Instance.Gem &&
				Singleton<RzPlayerPrefs>.Instance.MagicAuto[i] != 'A')
			{
				btnStatAuto[i].isEnabled = true;
			}
			else
			{
				btnStatAuto[i].isEnabled = false;
			}
		}
	}
}
