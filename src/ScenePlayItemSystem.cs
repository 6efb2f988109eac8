/*
 * Drives four timed items and four ring-bought permanent upgrades in the play scene. Two repeating
 * timers do the work: CheckItemPrice enables the buy buttons from the marble, gem and ring
 * balances, and CheckTimeItem grows each active item's fill bar and writes its countdown. State
 * lives in RzPlayerPrefs: TimeIsOn keeps one 'T' or 'F' per timed item, and the ItemFillAmount
 * values let a running bar resume. The public Purchase methods are button handlers that spend
 * currency and flip those flags.
 */
using UnityEngine;

public class ScenePlayItemSystem : Singleton<ScenePlayItemSystem>
{
	public UILabel[] lblItemStat;
	public UILabel[] lblItemPrice;

	/// <summary>
	/// Entries 0 to 3 buy timed items with marbles; the permanent upgrade for item i sits at i + 4,
	/// so this array needs lblItemPrice.Length + 4 entries.
	/// </summary>
	public UIButton[] btnItemUpgradeOrPurchase;
	public UIButton[] btnItemUpgradeInGem;

	public UILabel[] lblItemTime;
	public UISprite[] sprItemTime;

	/// <summary>
	/// Fill added per tick: 1/(60 × multiplier), which is 1/900 at the default. Item 2 uses the
	/// special step, which is ten times smaller.
	/// </summary>
	float timeItemStep;
	float timeItemStepSpecial;

	/// <summary>
	/// The tick delay (1/multiplier) and both steps are divided by this value, so changing it only
	/// alters smoothness: an ordinary bar still needs about 60 s, which is 900 ticks of 1/15 s.
	/// </summary>
	float multiplier = 15.0f;

	void Start()
	{
		// Unity finds both timers by method name, so renaming CheckItemPrice or CheckTimeItem
		// stops them without a compile error.
		InvokeRepeating("CheckItemPrice", 0.01f, 0.3f);

		float delay = 1.0f / multiplier;
		
		timeItemStep = (1.0f / 60.0f) / multiplier;
		timeItemStepSpecial = (1.0f / 600.0f) / multiplier;
		
		InvokeRepeating("CheckTimeItem", 0.01f, delay);

		// These run before the first tick, which comes 0.01 s later, so a bar bought earlier
		// resumes from its saved fill instead of restarting.
		UpdateItemStatAndPrice();
		ApplyItemFillAmount();
	}

	void ApplyItemFillAmount()
	{
		sprItemTime[0].fillAmount = Singleton<RzPlayerPrefs>.Instance.ItemFillAmount1;
		sprItemTime[1].fillAmount = Singleton<RzPlayerPrefs>.Instance.ItemFillAmount2;
		sprItemTime[2].fillAmount = Singleton<RzPlayerPrefs>.Instance.ItemFillAmount3;
		sprItemTime[3].fillAmount = Singleton<RzPlayerPrefs>.Instance.ItemFillAmount4;
	}

	/// <summary>
	/// Each percentage is the level times 5, 10, 3 or 5; for example, ItemCriticalRate 4 gives
	/// "12%". The "##0" format keeps one digit, so level 0 shows "0%".
	/// </summary>
	void UpdateItemStatAndPrice()
	{
		lblItemStat[0].text = string.Format("{0:##0}%", Singleton<RzPlayerPrefs>.Instance.ItemOffense * 5);
		lblItemStat[1].text = string.Format("{0:##0}%", Singleton<RzPlayerPrefs>.Instance.ItemCriticalDmg * 10);
		lblItemStat[2].text = string.Format("{0:##0}%", Singleton<RzPlayerPrefs>.Instance.ItemCriticalRate * 3);
		lblItemStat[3].text = string.Format("{0:##0}%", Singleton<RzPlayerPrefs>.Instance.ItemMagic * 5);

		for (int i = 0; i < lblItemPrice.Length; i++)
		{
			lblItemPrice[i].text = Singleton<Balance>.Instance.GetPermanentItemPriceInRing(i).ToString();
		}
	}

	/// <summary>
	/// Runs every 0.3 s. An item whose flag is 'F' gets its marble and gem buttons only if the
	/// balance covers the price, with item 2 using the special prices. Any other flag, 'T'
	/// included, disables both buttons, which blocks buying a running item again.
	/// </summary>
	void CheckItemPrice()
	{
		for (int i = 0; i < lblItemPrice.Length; i++)
		{
			if (Singleton<RzPlayerPrefs>.Instance.TimeIsOn[i] == 'F')
			{
				int price = 0;
				
				if (i == 2)
				{
					 price = RzConst.ITEM_TIME_LIMIT_SPECIAL_PRICE_IN_MARBLE;
				}
                else
                {
                    price = RzConst.ITEM_TIME_LIMIT_PRICE_IN_MARBLE;
				}
				
				if (Singleton<RzPlayerPrefs>.Instance.Marble >= price)
				{
					btnItemUpgradeOrPurchase[i].isEnabled = true;
				}
				else
				{
					btnItemUpgradeOrPurchase[i].isEnabled = false;
				}

				int price2 = 0;
				
				if (i == 2)
				{
					price2 = RzConst.ITEM_TIME_LIMIT_SPECIAL_PRICE_IN_GEM;
				}
                else
                {
                    price2 = RzConst.ITEM_TIME_LIMIT_PRICE_IN_GEM;
				}
				
				if (Singleton<RzPlayerPrefs>.Instance.Gem >= price2)
				{
					btnItemUpgradeInGem[i].isEnabled = true;
				}
				else
				{
					btnItemUpgradeInGem[i].isEnabled = false;
				}
			}
			else
			{
				btnItemUpgradeOrPurchase[i].isEnabled = false;
				btnItemUpgradeInGem[i].isEnabled = false;
			}

			if (Singleton<RzPlayerPrefs>.Instance.Ring >= Singleton<Balance>.Instance.GetPermanentItemPriceInRing(i))
			{
				btnItemUpgradeOrPurchase[i + 4].isEnabled = true;
			}
			else
			{
				btnItemUpgradeOrPurchase[i + 4].isEnabled = false;
			}
		}
	}

	/// <summary>
	/// A bar grows only while a whole step still fits below 1, so fill never passes 1. Once a step
	/// no longer fits, the flag turns 'F', and on the next tick the off branch zeroes the bar and
	/// its saved amount.
	/// </summary>
	void CheckTimeItem()
	{
		for (int i = 0; i < 4; i++)
		{
			if (Singleton<RzPlayerPrefs>.Instance.TimeIsOn[i] == 'T')
			{
				if (i == 2)
				{
					if (sprItemTime[i].fillAmount <= 1.0f - timeItemStepSpecial)
					{
						sprItemTime[i].fillAmount += timeItemStepSpecial;
						Singleton<RzPlayerPrefs>.Instance.ItemFillAmount3 = sprItemTime[i].fillAmount;
						
						float f = 1.0f - sprItemTime[i].fillAmount;
						// Remaining time is (1 − fill) / step / multiplier / 2, shown as m:ss; at
						// the default multiplier, fill 0.5 gives 150, shown as "2:30".
						int sec = (int)(f / timeItemStepSpecial / multiplier / 2);
						
						lblItemTime[i].text = string.Format("{0:0}:{1:00}", sec / 60, sec % 60);
					}
					else
					{
						Singleton<RzPlayerPrefs>.Instance.TimeIsOn = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.TimeIsOn, i, 'F');
						lblItemTime[i].text = string.Empty;
					}
				}
				else
				{
					if (sprItemTime[i].fillAmount <= 1.0f - timeItemStep)
					{
						sprItemTime[i].fillAmount += timeItemStep;

						switch (i)
						{
							case 0:
								Singleton<RzPlayerPrefs>.Instance.ItemFillAmount1 = sprItemTime[i].fillAmount;
								break;
							case 1:
								Singleton<RzPlayerPrefs>.Instance.ItemFillAmount2 = sprItemTime[i].fillAmount;
								break;
							case 3:
								Singleton<RzPlayerPrefs>.Instance.ItemFillAmount4 = sprItemTime[i].fillAmount;
								break;
						}

						float f = 1.0f - sprItemTime[i].fillAmount;
						// Whole seconds left are (1 − fill) × 60, so fill 0.75 gives about 15. The
						// "##" format prints nothing for 0.
						int sec = (int)(f / timeItemStep / multiplier);
						
						lblItemTime[i].text = string.Format("{0:##}", sec);
					}
					else
					{
						Singleton<RzPlayerPrefs>.Instance.TimeIsOn = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.TimeIsOn, i, 'F');
						lblItemTime[i].text = string.Empty;
					}
				}
			}
			else
			{
				lblItemTime[i].text = string.Empty;
				sprItemTime[i].fillAmount = 0.0f;
				
				switch (i)
				{
					case 0:
						Singleton<RzPlayerPrefs>.Instance.ItemFillAmount1 = 0.0f;
						break;
					case 1:
						Singleton<RzPlayerPrefs>.Instance.ItemFillAmount2 = 0.0f;
						break;
					case 2:
						Singleton<RzPlayerPrefs>.Instance.ItemFillAmount3 = 0.0f;
						break;
					case 3:
						Singleton<RzPlayerPrefs>.Instance.ItemFillAmount4 = 0.0f;
						break;
				}
			}
		}
	}

	/// <summary>
	/// Does nothing if marbles are short. Otherwise it spends them through ScenePlayUI.AddMarble
	/// and sets the flag to 'T', and CheckTimeItem starts filling on its next tick. The current
	/// flag is not checked here; the button state from CheckItemPrice guards that.
	/// </summary>
	public void PurchaseTimeItem(int idx)
	{
		int price = 0;
		
		if (idx == 2)
		{
			 price = RzConst.ITEM_TIME_LIMIT_SPECIAL_PRICE_IN_MARBLE;
		}
		else
		{
			price = RzConst.ITEM_TIME_LIMIT_PRICE_IN_MARBLE;
		}

		if (Singleton<RzPlayerPrefs>.Instance.Marble >= price)
		{
			Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);
			
			Singleton<ScenePlayUI>.Instance.AddMarble(-1 * price);
			Singleton<RzPlayerPrefs>.Instance.TimeIsOn = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.TimeIsOn, idx, 'T');
			UpdateItemStatAndPrice();
		}
	}

	public void PurchaseTimeItemInGem(int idx)
	{
		int price = 0;
		
		if (idx == 2)
		{
			 price = RzConst.ITEM_TIME_LIMIT_SPECIAL_PRICE_IN_GEM;
		}
		else
		{
			price = RzConst.ITEM_TIME_LIMIT_PRICE_IN_GEM;
		}

		if (Singleton<RzPlayerPrefs>.Instance.Gem >= price)
		{
			Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);
			
			Singleton<ScenePlayUI>.Instance.AddGem(-1 * price);
			Singleton<RzPlayerPrefs>.Instance.TimeIsOn = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.TimeIsOn, idx, 'T');
			UpdateItemStatAndPrice();
		}
	}

	/// <summary>
	/// Raises the matching stat counter, spends rings and advances idx's character in ItemLv with
	/// RzUtil.NextLv. The ring price is read again for the deduction after the counter has already
	/// risen.
	/// </summary>
	public void PurchasePermanentItem(int idx)
	{
		if (Singleton<RzPlayerPrefs>.Instance.Ring >= Singleton<Balance>.Instance.GetPermanentItemPriceInRing(idx))
		{
			Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.CHIMES);
			
			switch (idx)
			{
				case 0:
					Singleton<RzPlayerPrefs>.Instance.ItemOffense++;
					break;
				case 1:
					Singleton<RzPlayerPrefs>.Instance.ItemCriticalDmg++;
					break;
				case 2:
					Singleton<RzPlayerPrefs>.Instance.ItemCriticalRate++;
					break;
				case 3:
					Singleton<RzPlayerPrefs>.Instance.ItemMagic++;
					break;
			}

			Singleton<ScenePlayUI>.Instance.AddRing(-1 * Singleton<Balance>.Instance.GetPermanentItemPriceInRing(idx));
			Singleton<RzPlayerPrefs>.Instance.ItemLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.ItemLv, idx, RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.ItemLv[idx]));
			UpdateItemStatAndPrice();
		}
	}
}
