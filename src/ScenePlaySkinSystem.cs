/*
 * Runs the skin shop panel: it shows each skin's bonus, owned and lock state, price and unlock
 * button, and applies purchases and skin selection. Each skin's level is one entry of
 * RzPlayerPrefs.SkinLv, indexed by skin number and read with RzUtil.ParseInt. Start schedules
 * CheckSkinAvailability to poll button and lock states, then calls UpdateSkinStatus once to draw
 * the labels. SkinUnlock checks currency and player level, deducts the price through ScenePlayUI,
 * advances the level entry and redraws. CurrentSkin marks an owned skin as selected, stores it and
 * hands the index to CharacterSkinLoader.
 */
using UnityEngine;

public class ScenePlaySkinSystem : Singleton<ScenePlaySkinSystem> {

	/// <summary>
	/// All per-skin arrays are indexed by the same skin number as SkinLv, so each must have an
	/// entry for every skin index the loops reach.
	/// </summary>
	public GameObject[] goOwnedTag;

	
	public UISprite[] sprHighlight;
	public UILabel[] lblSkinLv;
	public UIButton[] btnSkinUnlock;
	public UISprite[] sprLock;
	/// <summary>
	/// Indices 0 to 7 are written directly in UpdateSkinStatus, so this array needs at least eight
	/// labels.
	/// </summary>
	public UILabel[] lblSkinPrice;

	public UISprite skinProfileImg;

	public CharacterSkinLoader characterSkinLoader;

	void Start()
	{
		// The first check runs after 0.01 seconds and then every 0.3 seconds, so button states
		// follow currency and level changes made elsewhere without explicit notification.
		InvokeRepeating("CheckSkinAvailability", 0.01f, 0.3f);

		UpdateSkinStatus();
	}
	void UpdateSkinStatus()
	{
		// The loop stops at Length-1, so the last level label is never written here. A level entry
		// of 3 shows "+30%" for most skins and "-30%" for skins 2, 3 and 6.
		for(int i=0; i< lblSkinLv.Length-1; i++)
		{
			char sign = (i == 2 || i == 3 || i ==6)?'-':'+';
			lblSkinLv[i].text = string.Format("{0}{1}%",sign,10*RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i]));
		}

		for(int i=0; i<goOwnedTag.Length; i++)
		{
			// A level above 0 means the skin is owned. The highlight set in this branch is cleared
			// again by the loop below.
			if(RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i]) > 0)
			{
				goOwnedTag[i].SetActive(true);
				sprHighlight[i].enabled = false;
			}else{
				goOwnedTag[i].SetActive(false);
				sprHighlight[i].enabled = true;
			}
		}

		// Buttons start disabled after every redraw; the next CheckSkinAvailability tick, at most
		// 0.3 seconds later, enables the ones that qualify.
		for(int i=0; i<btnSkinUnlock.Length; i++)
			btnSkinUnlock[i].isEnabled = false;

		// All highlights are cleared so that the CurrentSkin call at the end can enable only the
		// selected skin's.
		for(int i=0; i<sprHighlight.Length; i++)
			sprHighlight[i].enabled = false;

		lblSkinPrice[0].text = Singleton<Balance>.Instance.GetSkinPrice1().ToString("N0");
		lblSkinPrice[1].text = Singleton<Balance>.Instance.GetSkinPrice2().ToString("N0");
		lblSkinPrice[2].text = Singleton<Balance>.Instance.GetSkinPrice3().ToString("N0");
		// Unlike the other prices, which use "N0" thousands separators, skin 3's price goes
		// through XXLUnit.NumberToXXL; it is also the only one paid in Gold.
		lblSkinPrice[3].text = XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetSkinPrice4());
		lblSkinPrice[4].text = Singleton<Balance>.Instance.GetSkinPrice5().ToString("N0");
		lblSkinPrice[5].text = Singleton<Balance>.Instance.GetSkinPrice6().ToString("N0");
		lblSkinPrice[6].text = Singleton<Balance>.Instance.GetSkinPrice7().ToString("N0");
		lblSkinPrice[7].text = Singleton<Balance>.Instance.GetSkinPrice8().ToString("N0");

		// Reapplies the stored selection so the highlight, profile image and loaded skin match
		// saved state after each redraw.
		CurrentSkin(Singleton<RzPlayerPrefs>.Instance.SkinCurrentIdx);

	}
	/// <summary>
	/// Does nothing when idx is negative or that skin's level is 0, so selection never moves to an
	/// unowned skin. A non-negative idx must be within SkinLv and sprHighlight.
	/// </summary>
	public void CurrentSkin(int idx)
	{
		if(idx > -1 && RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]) > 0)
		{
			for(int i=0; i<sprHighlight.Length; i++)
				sprHighlight[i].enabled = false;

			sprHighlight[idx].enabled = true;
			Singleton<RzPlayerPrefs>.Instance.SkinCurrentIdx = idx;
			// Sprite names are 1-based: idx 0 selects "profile_skin1".
			skinProfileImg.spriteName = string.Format("profile_skin{0}",(idx+1));

			characterSkinLoader.updateSkin(idx);
		}
	}
	/// <summary>
	/// Buys one level of skin idx. Level 9 is the cap, and the early return leaves currency
	/// untouched. Thresholds rise by 10 per skin from Lv 10 for skin 0 to Lv 70 for skin 6, then
	/// jump to Lv 100 for skin 7. Skins 0, 4 and 7 cost Ring, 1 and 5 Marble, 2 and 6 Gem, 3 Gold.
	/// Unlike CheckSkinAvailability, no case here looks at the previous skin's level.
	/// </summary>
	public void SkinUnlock(int idx)
	{
		int _skinLv = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]);
		if(_skinLv>=9)
			return;

		switch(idx)
		{
		case 0:
			if(Singleton<Balance>.Instance.GetSkinPrice1()<=Singleton<RzPlayerPrefs>.Instance.Ring
			   && Singleton<RzPlayerPrefs>.Instance.Lv >= 10)
			{
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);

				// The price is deducted before the level entry advances. UpdateSkinStatus then
				// redraws from the new value.
				Singleton<ScenePlayUI>.Instance.AddRing(-1*Singleton<Balance>.Instance.GetSkinPrice1());
				Singleton<RzPlayerPrefs>.Instance.SkinLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.SkinLv, idx,RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]));
				UpdateSkinStatus();
			}
			break;
		case 1:
			if(Singleton<Balance>.Instance.GetSkinPrice2()<=Singleton<RzPlayerPrefs>.Instance.Marble
			   && Singleton<RzPlayerPrefs>.Instance.Lv >= 20)
			{
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);

				Singleton<ScenePlayUI>.Instance.AddMarble(-1*Singleton<Balance>.Instance.GetSkinPrice2());
				Singleton<RzPlayerPrefs>.Instance.SkinLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.SkinLv, idx,RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]));
				UpdateSkinStatus();
			}
			break;
		case 2:
			if(Singleton<Balance>.Instance.GetSkinPrice3()<=Singleton<RzPlayerPrefs>.Instance.Gem
			   && Singleton<RzPlayerPrefs>.Instance.Lv >= 30)
			{
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);

				Singleton<ScenePlayUI>.Instance.AddGem(-1*Singleton<Balance>.Instance.GetSkinPrice3());
				Singleton<RzPlayerPrefs>.Instance.SkinLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.SkinLv, idx,RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]));
				UpdateSkinStatus();
				// Buying skin 2 also recomputes quest levels and prices.
				Singleton<ScenePlayQuestSystem>.Instance.UpdateQuestLvAndPrice();
			}
			break;
		case 3:
			if(Singleton<Balance>.Instance.GetSkinPrice4()<=Singleton<RzPlayerPrefs>.Instance.Gold
			   && Singleton<RzPlayerPrefs>.Instance.Lv >= 40)
			{
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);

				Singleton<ScenePlayUI>.Instance.AddGold(-1*Singleton<Balance>.Instance.GetSkinPrice4());
				Singleton<RzPlayerPrefs>.Instance.SkinLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.SkinLv, idx,RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]));
				UpdateSkinStatus();
				// Buying skin 3 also refreshes the weapon panel.
				Singleton<ScenePlayWeaponSystem>.Instance.UpdateWeaponStatus();
			}
			break;
		case 4:
			if(Singleton<Balance>.Instance.GetSkinPrice5()<=Singleton<RzPlayerPrefs>.Instance.Ring
			   && Singleton<RzPlayerPrefs>.Instance.Lv >= 50)
			{
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);

				Singleton<ScenePlayUI>.Instance.AddRing(-1*Singleton<Balance>.Instance.GetSkinPrice5());
				Singleton<RzPlayerPrefs>.Instance.SkinLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.SkinLv, idx,RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]));
				UpdateSkinStatus();
			}
			break;
		case 5:
			if(Singleton<Balance>.Instance.GetSkinPrice6()<=Singleton<RzPlayerPrefs>.Instance.Marble
			   && Singleton<RzPlayerPrefs>.Instance.Lv >= 60)
			{
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);

				Singleton<ScenePlayUI>.Instance.AddMarble(-1*Singleton<Balance>.Instance.GetSkinPrice6());
				Singleton<RzPlayerPrefs>.Instance.SkinLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.SkinLv, idx,RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]));
				UpdateSkinStatus();
			}
			break;
		case 6:
			if(Singleton<Balance>.Instance.GetSkinPrice7()<=Singleton<RzPlayerPrefs>.Instance.Gem
			   && Singleton<RzPlayerPrefs>.Instance.Lv >= 70)
			{
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);

				Singleton<ScenePlayUI>.Instance.AddGem(-1*Singleton<Balance>.Instance.GetSkinPrice7());
				Singleton<RzPlayerPrefs>.Instance.SkinLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.SkinLv, idx,RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]));
				UpdateSkinStatus();
			}
			break;
		case 7:
			if(Singleton<Balance>.Instance.GetSkinPrice8()<=Singleton<RzPlayerPrefs>.Instance.Ring
			   && Singleton<RzPlayerPrefs>.Instance.Lv >= 100)
			{
				Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);

				Singleton<ScenePlayUI>.Instance.AddRing(-1*Singleton<Balance>.Instance.GetSkinPrice8());
				Singleton<RzPlayerPrefs>.Instance.SkinLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.SkinLv, idx,RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.SkinLv[idx]));
				UpdateSkinStatus();
			}
			break;
		}

	}

	/// <summary>
	/// For each button index, the lock sprite shows only while the skin's level is 0. The button is
	/// enabled only when the level is below 9, the matching currency covers the price, the player
	/// level meets the threshold, and, for skin 1 onward, the previous skin is owned. sprLock must
	/// be at least as long as btnSkinUnlock.
	/// </summary>
	void CheckSkinAvailability()
	{
		for(int i=0; i<btnSkinUnlock.Length; i++)
		{
			int _skinLv = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i]);
			if(_skinLv>0)
			{
				sprLock[i].enabled = false;
			}else{
				sprLock[i].enabled = true;
			}

			if(_skinLv<9)
			{
				switch(i)
				{
				case 0:
					if(Singleton<Balance>.Instance.GetSkinPrice1()<=Singleton<RzPlayerPrefs>.Instance.Ring
						&& Singleton<RzPlayerPrefs>.Instance.Lv >= 10)
					{
						btnSkinUnlock[i].isEnabled = true;
					}
					else
					{
						btnSkinUnlock[i].isEnabled = false;
					}
					break;
				case 1:
					if(Singleton<Balance>.Instance.GetSkinPrice2()<=Singleton<RzPlayerPrefs>.Instance.Marble
						&& Singleton<RzPlayerPrefs>.Instance.Lv >= 20)
					{
						// This chains unlocks in order: skin 1 stays disabled until skin 0 has a
						// level above 0, skin 2 until skin 1 does, and so on.
						if(RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i-1])>0)
						{
							btnSkinUnlock[i].isEnabled = true;
						}
						else
						{
							btnSkinUnlock[i].isEnabled = false;
						}
					}
					else
					{
						btnSkinUnlock[i].isEnabled = false;
					}
					break;
				case 2:
					if(Singleton<Balance>.Instance.GetSkinPrice3()<=Singleton<RzPlayerPrefs>.Instance.Gem
						&& Singleton<RzPlayerPrefs>.Instance.Lv >= 30)
					{
						if(RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i-1])>0)
						{
							btnSkinUnlock[i].isEnabled = true;
						}
						else
						{
							btnSkinUnlock[i].isEnabled = false;
						}
					}
					else
					{
						btnSkinUnlock[i].isEnabled = false;
					}
					break;
				case 3:
					if(Singleton<Balance>.Instance.GetSkinPrice4()<=Singleton<RzPlayerPrefs>.Instance.Gold
						&& Singleton<RzPlayerPrefs>.Instance.Lv >= 40)
					{
						if(RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i-1])>0)
						{
							btnSkinUnlock[i].isEnabled = true;
						}
						else
						{
							btnSkinUnlock[i].isEnabled = false;
						}
					}
					else
					{
						btnSkinUnlock[i].isEnabled = false;
					}
					break;
				case 4:
					if(Singleton<Balance>.Instance.GetSkinPrice5()<=Singleton<RzPlayerPrefs>.Instance.Ring
						&& Singleton<RzPlayerPrefs>.Instance.Lv >= 50)
					{
						if(RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i-1])>0)
						{
							btnSkinUnlock[i].isEnabled = true;
						}
						else
						{
							btnSkinUnlock[i].isEnabled = false;
						}
					}
					else
					{
						btnSkinUnlock[i].isEnabled = false;
					}
					break;
				case 5:
					if(Singleton<Balance>.Instance.GetSkinPrice6()<=Singleton<RzPlayerPrefs>.Instance.Marble
						&& Singleton<RzPlayerPrefs>.Instance.Lv >= 60)
					{
						if(RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i-1])>0)
						{
							btnSkinUnlock[i].isEnabled = true;
						}
						else
						{
							btnSkinUnlock[i].isEnabled = false;
						}
					}
					else
					{
						btnSkinUnlock[i].isEnabled = false;
					}
					break;
				case 6:
					if(Singleton<Balance>.Instance.GetSkinPrice7()<=Singleton<RzPlayerPrefs>.Instance.Gem
						&& Singleton<RzPlayerPrefs>.Instance.Lv >= 70)
					{
						if(RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i-1])>0)
						{
							btnSkinUnlock[i].isEnabled = true;
						}
						else
						{
							btnSkinUnlock[i].isEnabled = false;
						}
					}
					else
					{
						btnSkinUnlock[i].isEnabled = false;
					}
					break;
				case 7:
					if(Singleton<Balance>.Instance.GetSkinPrice8()<=Singleton<RzPlayerPrefs>.Instance.Ring
						&& Singleton<RzPlayerPrefs>.Instance.Lv >= 100)
					{
						if(RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.SkinLv[i-1])>0)
						{
							btnSkinUnlock[i].isEnabled = true;
						}
						else
						{
							btnSkinUnlock[i].isEnabled = false;
						}
					}
					else
					{
						btnSkinUnlock[i].isEnabled = false;
					}
					break;
				}
			}
			else
			{
				// A skin at level 9 or higher is fully upgraded, so its button stays disabled
				// whatever currency the player holds.
				btnSkinUnlock[i].isEnabled = false;
			}
		}
	}
}
