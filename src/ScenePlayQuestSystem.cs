/*
 * Runs the 27 timed quests of the play scene. Each quest has a fill bar that grows on a repeating
 * timer once started, either by a tap or by automation, and pays its gold reward when full.
 * Per-quest level and automation state live as one character per quest in the RzPlayerPrefs
 * strings QuestLv and QuestAuto, and bar progress for quests 4 to 26 is saved there too so it
 * resumes after a reload. Awake sets the running flags and step sizes, and Start restores saved
 * progress and schedules three polling loops. The button handlers buy upgrades or automation for
 * the quest selected through CurrentQuestCashier, whose index is kept in a static field; prices
 * and rewards come from Balance, currency changes go through ScenePlayUI, and every purchase ends
 * by relabelling the rows.
 */
using UnityEngine;

public class ScenePlayQuestSystem : Singleton<ScenePlayQuestSystem>
{
		public UISprite[] sprQuestTimebar;
		public UILabel[] lblQuestTime;	
		public UILabel[] lblQuestTapHere;
		public UILabel[] lblQuestPrice;
		public UILabel[] lblQuestLv;
		public UISprite[] sprQuestSprite;
		public UISprite[] sprQuestSpriteBox;
		public UISprite[] sprQuestHighlight;

		public UILabel[] lblQuestNextPrice;
		public UILabel[] lblQuestUpgradePrice;
		public UIButton[] btnQuestUpgrade;

		public UISprite sprQuestCurrent;
		public GameObject[] sprQuestAutoTag;
		public UILabel lblAutoByGold;
		public UILabel lblAutoByGem;
		public UIButton btnAutomationInGold;
		public UIButton btnAutomationInGem;

		public UILabel lblQuestNameCurrent;
		public UILabel lblQuestLvCurrent;
		public UILabel lblQuestPriceCurrent;

		/// <summary>
		/// Tints for quest icons and boxes: full white once a quest has a level, 40% grey while it
		/// is still at level 0.
		/// </summary>
		Color cEnabled = new Color(1.0f, 1.0f, 1.0f);
		Color cDisabled = new Color(0.4f, 0.4f, 0.4f);

		/// <summary>
		/// Icon number per quest index, formatted into the sprite name shown in the cashier panel.
		/// </summary>
		int[] questIconsNo = new int[]			
		{
			40,
			23,
			55,
			90,
			31,
			80,
			33,
			47,
			75,
			50,
			32,
			41,
			82,
			16,
			53,
			46,
			66,
			52,
			98,
			106,
			119,
			141,
			142,
			143,
			144,
			145,
			146,
		};

		/// <summary>
		/// True while a quest's bar is running; automated quests stay true, and a tap only starts a
		/// quest whose flag is false.
		/// </summary>
		bool[] questLock = new bool[27];
		/// <summary>
		/// Fill added to a quest's bar on each CheckQuestTime tick; set in Awake.
		/// </summary>
		float[] questStep = new float[27];
		/// <summary>
		/// Ticks per second of CheckQuestTime; it also divides each step and converts remaining
		/// ticks back into seconds.
		/// </summary>
		float multiplier = 15.0f;

		/// <summary>
		/// Quest shown in the cashier panel and targeted by the automation and UpgradeInGold
		/// handlers; static, so it outlives this component, and it starts at 0.
		/// </summary>
		static int currentQuestIdx = 0;

		void Awake() 
		{
				// Automated quests ('A') start running at once with no tap label; the others start
				// idle and show the tap label only once their level is above zero.
				for (int i = 0; i < questLock.Length; i++)
				{
						if (Singleton<RzPlayerPrefs>.Instance.QuestAuto[i] == 'A')
						{
								questLock[i] = true;
								lblQuestTapHere[i].enabled = false;
						}
						else 
						{
								questLock[i] = false;

								if (RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[i]) > 0)
								{
										lblQuestTapHere[i].enabled = true;
								}
								else 
								{
										lblQuestTapHere[i].enabled = false;
								}
						}
				}
				// Starts at 1, so the first quest's highlight keeps whatever state the scene gave
				// it.
				for (int i = 1; i < sprQuestHighlight.Length; i++)
				{
						sprQuestHighlight[i].enabled = false; 
				}

				// 1 / multiplier
				questStep[0] = 0.5f / multiplier;
				// Each base value is the inverse of the quest's duration in seconds, and dividing
				// by multiplier turns it into a per-tick step. For quest 0, 0.5 / 15 ≈ 0.0333 per
				// tick, so at 15 ticks a second the bar fills in 2 seconds.
				questStep[1] = 0.33333334f / multiplier;
				questStep[2] = 0.2f / multiplier;
				questStep[3] = 0.125f / multiplier;
				questStep[4] = 0.06666667f / multiplier;
				questStep[5] = 0.033333335f /multiplier;
				questStep[6] = 0.016666668f/multiplier;
				questStep[7] = 0.008333334f/multiplier;
				questStep[8] = 0.0033333334f/multiplier;
				questStep[9] = 0.0016666667f/multiplier;
				questStep[10] = 0.00083333335f/multiplier;
				questStep[11] = 0.00055555557f/multiplier;
				questStep[12] = 0.00041666668f/multiplier;
				questStep[13] = 0.00027777778f/multiplier;
				questStep[14] = 0.0016666667f/multiplier;
				questStep[15] = 0.00083333335f/multiplier;
				questStep[16] = 0.00055555557f/multiplier;
				questStep[17] = 0.0016666667f/multiplier;
				questStep[18] = 0.00083333335f/multiplier;
				questStep[19] = 0.00055555557f/multiplier;
				questStep[20] = 0.00083333335f/multiplier;
				questStep[21] = 0.00083333335f/multiplier;
				questStep[22] = 0.00083333335f/multiplier;
				questStep[23] = 0.00083333335f/multiplier;
				questStep[24] = 0.0016666667f/multiplier;
				questStep[25] = 0.0016666667f/multiplier;
				questStep[26] = 0.0016666667f/multiplier;

				// Fills the level, price and auto-tag labels before Start restores the saved bars.
				UpdateQuestLvAndPrice();
		}

		void Start()
		{			
				// CheckQuestTime runs 15 times a second to match the step sizes; the cashier and
				// upgrade-button polls run every 0.3 seconds. All three first fire after 0.01
				// seconds.
				float interval = 1.0f / multiplier;
				InvokeRepeating("CheckQuestTime", 0.01f, interval);
				InvokeRepeating("CheckCashier", 0.01f, 0.3f);
				InvokeRepeating("CheckAvailability", 0.01f, 0.3f);

				// Runs after Awake, so a restored bar can set questLock to true on top of the
				// flags Awake chose.
				ApplyQuestFillAmount();
		}

		/// <summary>
		/// Stops every bar and empties it. QuestAuto, the saved fill values and the tap labels are
		/// left untouched here.
		/// </summary>
		public void RebirthReset()
		{
				for (int i = 0; i < sprQuestTimebar.Length; i++)
				{
						questLock[i] = false;
						sprQuestTimebar[i].fillAmount = 0.0f;
				}
		}

		/// <summary>
		/// Loads saved progress into bars 4 to 26. The prefs fields are numbered from 1, so bar 4
		/// reads QuestFillAmount5. Bars 0 to 3 have no saved value and keep their scene fill.
		/// </summary>
		void ApplyQuestFillAmount()
		{
				sprQuestTimebar[4] .fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount5;
				sprQuestTimebar[5] .fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount6;
				sprQuestTimebar[6] .fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount7;
				sprQuestTimebar[7] .fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount8;
				sprQuestTimebar[8] .fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount9;
				sprQuestTimebar[9] .fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount10;
				sprQuestTimebar[10].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount11;
				sprQuestTimebar[11].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount12;
				sprQuestTimebar[12].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount13;
				sprQuestTimebar[13].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount14;
				sprQuestTimebar[14].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount15;
				sprQuestTimebar[15].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount16;
				sprQuestTimebar[16].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount17;
				sprQuestTimebar[17].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount18;
				sprQuestTimebar[18].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount19;
				sprQuestTimebar[19].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount20;
				sprQuestTimebar[20].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount21;
				sprQuestTimebar[21].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount22;
				sprQuestTimebar[22].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount23;
				sprQuestTimebar[23].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount24;
				sprQuestTimebar[24].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount25;
				sprQuestTimebar[25].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount26;
				sprQuestTimebar[26].fillAmount = Singleton<RzPlayerPrefs>.Instance.QuestFillAmount27;

				// A bar restored above zero was mid-run, so it is marked running and continues
				// from its saved fill on the next tick.
				for (int i = 4; i < lblQuestTapHere.Length; i++)
				{
						if (sprQuestTimebar[i].fillAmount > 0.0f)
						{
								questLock[i] = true;
								lblQuestTapHere[i].enabled = false;	
						}
				}
		}

		/// <summary>
		/// Rewrites every row's labels from QuestLv and QuestAuto; call it after any level or
		/// automation change.
		/// </summary>
		public void UpdateQuestLvAndPrice()
		{
				for (int i = 0; i < lblQuestLv.Length; i++)
				{
						int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[i]);
						lblQuestLv[i].text = string.Format("Lv {0}", level);

						// A level-0 quest pays nothing yet, so its reward shows as a dash.
						if (level == 0)
						{
								lblQuestPrice[i].text = "-";
						}
						else 
						{
								// The shown reward is the current level's payout from Balance, in
								// the shortened XXL form.
								lblQuestPrice[i].text = XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetQuestReward(i));
						}
				}
				for (int i = 0; i < lblQuestNextPrice.Length; i++)
				{
						int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[i]);
						// 70 is the level cap: capped rows show MAX instead of the next-level
						// reward.
						if (level >= 70)
						{
								lblQuestNextPrice[i].text = "         MAX";
						}
						else 
						{
								lblQuestNextPrice[i].text = string.Format("→      {0}", XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetQuestRewardNextLv(i)));
						}
				}
				for (int i = 0; i < lblQuestUpgradePrice.Length; i++)
				{
						int level = RzUtil.ParseInt( Singleton<RzPlayerPrefs>.Instance.QuestLv[i]);
						if (level >= 70)
						{


								// Capped rows show a finished label instead of a price, in Korean
								// when the device language is Korean.
								if (Application.systemLanguage == SystemLanguage.Korean)
										lblQuestUpgradePrice[i].text = "마스터 ";
								else
										lblQuestUpgradePrice[i].text = "DONE ";
						}
						else 
						{
								lblQuestUpgradePrice[i].text = XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetQuestPriceForUpgrade(i));
						}

				}

				for (int i = 0; i < sprQuestAutoTag.Length; i++)
				{
						if (Singleton<RzPlayerPrefs>.Instance.QuestAuto[i] == 'A')
						{
								sprQuestAutoTag[i].SetActive(true);
						}
						else 
						{
								sprQuestAutoTag[i].SetActive(false);
						}
				}
		}

		/// <summary>
		/// Always selects the quest. It starts the quest only when its level is above zero and its
		/// bar is not already running; the bar then restarts from empty and the tap label is
		/// hidden.
		/// </summary>
		public void QuestTapHere(int idx)
		{
				currentQuestIdx = idx;

				int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[idx]);
				if (level != 0)
				{
						if (questLock[idx] !=true)
						{
								sprQuestTimebar[idx].fillAmount = 0.0f;
								questLock[idx] = true;
								lblQuestTapHere[idx].enabled = false;	
						}				
				}
		}

		/// <summary>
		/// Fills the selection panel for quest idx and moves the highlight to its row.
		/// </summary>
		public void CurrentQuestCashier(int idx)
		{
				currentQuestIdx = idx;

				// Row name labels are numbered from 1, so idx 0 reads "Label Quest Name 1"; an
				// active object with that name must exist in the scene.
				string questName = GameObject.Find(string.Format("Label Quest Name {0}", (idx + 1))).GetComponent<UILabel>().text;
				lblQuestNameCurrent.text = questName;

				lblQuestPriceCurrent.text = XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetQuestReward(idx));
				int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[idx]);
				lblQuestLvCurrent.text = string.Format("Lv.{0}", level);

				lblAutoByGold.text = XXLUnit.NumberToXXL(Singleton<Balance>.Instance.GetQuestPriceForAutomationInGold(idx));
				// The gem price is shown as a plain number, while gold prices use the shortened
				// XXL form.
				lblAutoByGem.text = Singleton<Balance>.Instance.GetQuestPriceForAutomationInGem(idx).ToString();

				// For idx 0, icon number 40 gives the sprite name rz_skill_040.
				sprQuestCurrent.spriteName = string.Format("rz_skill_{0:000}", questIconsNo[idx]);

				MoveHighlight(idx);
		}

		/// <summary>
		/// Turns every highlight off and then only idx on, so one row is lit at a time.
		/// </summary>
		void MoveHighlight(int idx)
		{
				for (int i = 0; i < sprQuestHighlight.Length; i++)
				{
						sprQuestHighlight[i].enabled = false; 
				}

				sprQuestHighlight[idx].enabled = true;
		}

		/// <summary>
		/// Buys automation for the selected quest. CheckCashier keeps this button disabled for
		/// level-0 or already automated quests; this method itself only checks gold.
		/// </summary>
		public void AutomationInGold()
		{
				if (Singleton<RzPlayerPrefs>.Instance.Gold >= Singleton<Balance>.Instance.GetQuestPriceForAutomationInGold(currentQuestIdx))
				{
						Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.CHIMES);
						// The price is read again after the check, negated and passed to AddGold
						// to charge it.
						Singleton<ScenePlayUI>.Instance.AddGold(-1 * Singleton<Balance>.Instance.GetQuestPriceForAutomationInGold(currentQuestIdx));

						// Marking the quest 'A' before calling QuestTapHere means the bar starts
						// now, and CheckQuestTime restarts it after each completion instead of
						// stopping it.
						Singleton<RzPlayerPrefs>.Instance.QuestAuto = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.QuestAuto, currentQuestIdx, 'A');
						QuestTapHere(currentQuestIdx);
						CurrentQuestCashier(currentQuestIdx);
						UpdateQuestLvAndPrice();
				}
				else 
				{
						Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_NOT_ENOUGH_GOLD, RzConst.ENG_NOT_ENOUGH_GOLD);
				}
		}

		/// <summary>
		/// Same flow as AutomationInGold, paid in gems and checked against the gem balance.
		/// </summary>
		public void AutomationInGem()
		{
				if (Singleton<RzPlayerPrefs>.Instance.Gem >= Singleton<Balance>.Instance.GetQuestPriceForAutomationInGem(currentQuestIdx))
				{
						Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.CHIMES);
						Singleton<ScenePlayUI>.Instance.AddGem(-1* Singleton<Balance>.Instance.GetQuestPriceForAutomationInGem(currentQuestIdx));

						Singleton<RzPlayerPrefs>.Instance.QuestAuto = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.QuestAuto, currentQuestIdx, 'A');
						QuestTapHere(currentQuestIdx);
						CurrentQuestCashier(currentQuestIdx);
						UpdateQuestLvAndPrice();
				}
				else 
				{
						Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_NOT_ENOUGH_GEM, RzConst.ENG_NOT_ENOUGH_GEM);
				}
		}

		/// <summary>
		/// Raises the selected quest by one level for its current upgrade price.
		/// </summary>
		public void UpgradeInGold()
		{
				if (Singleton<RzPlayerPrefs>.Instance.Gold >= Singleton<Balance>.Instance.GetQuestPriceForUpgrade(currentQuestIdx))
				{
						Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);
						// The price is computed before QuestLv changes, so the charge is the price
						// at the current level.
						Singleton<ScenePlayUI>.Instance.AddGold(-1* Singleton<Balance>.Instance.GetQuestPriceForUpgrade(currentQuestIdx));

						// RzUtil.NextLv maps the quest's level character to the next one, which is
						// written back into the same slot.
						Singleton<RzPlayerPrefs>.Instance.QuestLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.QuestLv, currentQuestIdx, RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.QuestLv[currentQuestIdx]));

						// An idle quest shows its tap label after the upgrade; this is how a quest
						// leaving level 0 becomes startable.
						if (questLock[currentQuestIdx] != true)
						{
								lblQuestTapHere[currentQuestIdx].enabled = true;
						}

						CurrentQuestCashier(currentQuestIdx);
						UpdateQuestLvAndPrice();
				}
				else 
				{
						Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_NOT_ENOUGH_GOLD, RzConst.ENG_NOT_ENOUGH_GOLD);
				}
		}

		/// <summary>
		/// Upgrades the row passed in rather than the selected quest, and returns at once at level
		/// 70. It changes neither currentQuestIdx nor the cashier panel.
		/// </summary>
		public void UpgradeInGoldNew(int idx)
		{
				int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[idx]);
				if (level >= 70)
				{
						return;
				}


				if (Singleton<RzPlayerPrefs>.Instance.Gold >= Singleton<Balance>.Instance.GetQuestPriceForUpgrade(idx))
				{
						Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET);
						Singleton<ScenePlayUI>.Instance.AddGold(-1* Singleton<Balance>.Instance.GetQuestPriceForUpgrade(idx));

						Singleton<RzPlayerPrefs>.Instance.QuestLv = RzUtil.SetCharInString(Singleton<RzPlayerPrefs>.Instance.QuestLv, idx, RzUtil.NextLv(Singleton<RzPlayerPrefs>.Instance.QuestLv[idx]));

						// Only the upgrade that lands exactly on 70 reveals an achievement, and
						// only for quests 2, 6, 12, 20 and 25.
						if (RzUtil.ParseInt( Singleton<RzPlayerPrefs>.Instance.QuestLv[idx]) == 70)
						{
								switch (idx)
								{
										case 2:
												RzSocial.RevealAchievement(RzSocial.MISSIONNAME.QUEST_MASTER1, 100.0f);
												break;
										case 6:
												RzSocial.RevealAchievement(RzSocial.MISSIONNAME.QUEST_MASTER2, 100.0f);
												break;
										case 12:
												RzSocial.RevealAchievement(RzSocial.MISSIONNAME.QUEST_MASTER3, 100.0f);
												break;
										case 20:
												RzSocial.RevealAchievement(RzSocial.MISSIONNAME.QUEST_MASTER4, 100.0f);
												break;
										case 25:
												RzSocial.RevealAchievement(RzSocial.MISSIONNAME.QUEST_MASTER5, 100.0f);
												break;
								}
						}


						if (questLock[idx] != true)
						{
								lblQuestTapHere[idx].enabled = true;
						}

						UpdateQuestLvAndPrice();
				}
				else 
				{
						Singleton<ScenePlayUI>.Instance.TogglePanelToast(true, RzConst.KOR_NOT_ENOUGH_GOLD, RzConst.ENG_NOT_ENOUGH_GOLD);
				}
		}

		/// <summary>
		/// Ticks every quest 15 times a second: it restyles the row for its level, advances running
		/// bars and pays out full ones.
		/// </summary>
		void CheckQuestTime()
		{
				for (int i = 0; i < questLock.Length; i++)
				{
						int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[i]);
						if (level == 0)
						{
								sprQuestSprite[i].color = cDisabled;
								sprQuestSpriteBox[i].color = cDisabled;
						}
						else if (level >= 70)
						{
								// Capped rows lose the upgrade button here as well as in
								// CheckAvailability; their tint is not changed on this branch.
								btnQuestUpgrade[i].isEnabled = false;
						}
						else 
						{
								sprQuestSprite[i].color = cEnabled;
								sprQuestSpriteBox[i].color = cEnabled;
						}

						if (questLock[i])
						{
								// Advances only while one more step still fits under 1.0.
								// Otherwise this tick completes the quest, so the bar never passes
								// full.
								if (sprQuestTimebar[i].fillAmount <= 1.0f - questStep[i])
								{
										sprQuestTimebar[i].fillAmount += questStep[i];
										// Persists the new fill for quests 4 to 26 so progress
										// survives a reload; quests 0 to 3 are not saved.
										switch (i)
										{
												case 4:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount5 = sprQuestTimebar[i].fillAmount;
														break;
												case 5:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount6 = sprQuestTimebar[i].fillAmount;
														break;
												case 6:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount7 = sprQuestTimebar[i].fillAmount;
														break;
												case 7:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount8 = sprQuestTimebar[i].fillAmount;
														break;
												case 8:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount9 = sprQuestTimebar[i].fillAmount;
														break;
												case 9:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount10 = sprQuestTimebar[i].fillAmount;
														break;
												case 10:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount11 = sprQuestTimebar[i].fillAmount;
														break;
												case 11:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount12 = sprQuestTimebar[i].fillAmount;
														break;
												case 12:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount13 = sprQuestTimebar[i].fillAmount;
														break;
												case 13:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount14 = sprQuestTimebar[i].fillAmount;
														break;
												case 14:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount15 = sprQuestTimebar[i].fillAmount;
														break;
												case 15:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount16 = sprQuestTimebar[i].fillAmount;
														break;
												case 16:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount17 = sprQuestTimebar[i].fillAmount;
														break;
												case 17:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount18 = sprQuestTimebar[i].fillAmount;
														break;
												case 18:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount19 = sprQuestTimebar[i].fillAmount;
														break;
												case 19:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount20 = sprQuestTimebar[i].fillAmount;
														break;
												case 20:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount21 = sprQuestTimebar[i].fillAmount;
														break;
												case 21:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount22 = sprQuestTimebar[i].fillAmount;
														break;
												case 22:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount23 = sprQuestTimebar[i].fillAmount;
														break;
												case 23:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount24 = sprQuestTimebar[i].fillAmount;
														break;
												case 24:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount25 = sprQuestTimebar[i].fillAmount;
														break;
												case 25:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount26 = sprQuestTimebar[i].fillAmount;
														break;
												case 26:
														Singleton<RzPlayerPrefs>.Instance.QuestFillAmount27 = sprQuestTimebar[i].fillAmount;
														break;
										}
										float unitPercent = 1.0f - sprQuestTimebar[i].fillAmount;
										// Remaining fill divided by the step gives the ticks left,
										// and dividing by multiplier gives seconds. For quest 0 at
										// fill 0.5, about 15 ticks remain, which is about 1
										// second; the int cast drops any fraction.
										int leftSeconds = (int)((unitPercent / questStep[i]) / multiplier);
										lblQuestTime[i].text = string.Format("{0:00} : {1:00}", (leftSeconds / 60), (leftSeconds % 60));
								}
								else 
								{
										// Only tap-started quests stop and show the tap label
										// again; automated ones stay running and restart from
										// empty on the next tick.
										if (Singleton<RzPlayerPrefs>.Instance.QuestAuto[i] != 'A') 
										{
												questLock[i] = false;
												lblQuestTapHere[i].enabled = true;	
										}
										sprQuestTimebar[i].fillAmount = 0.0f;

										// The saved fill is reset too, so a reload does not resume
										// a finished run.
										switch(i){
												case 4:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount5 = 0.0f;
													break;
												case 5:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount6 = 0.0f;
													break;
												case 6:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount7 = 0.0f;
													break;
												case 7:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount8 = 0.0f;
													break;
												case 8:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount9 = 0.0f;
													break;
												case 9:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount10 = 0.0f;
													break;
												case 10:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount11 = 0.0f;
													break;
												case 11:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount12 = 0.0f;
													break;
												case 12:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount13 = 0.0f;
													break;
												case 13:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount14 = 0.0f;
													break;
												case 14:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount15 = 0.0f;
													break;
												case 15:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount16 = 0.0f;
													break;
												case 16:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount17 = 0.0f;
													break;
												case 17:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount18 = 0.0f;
													break;
												case 18:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount19 = 0.0f;
													break;
												case 19:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount20 = 0.0f;
													break;
												case 20:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount21 = 0.0f;
													break;
												case 21:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount22 = 0.0f;
													break;
												case 22:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount23 = 0.0f;
													break;
												case 23:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount24 = 0.0f;
													break;
												case 24:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount25 = 0.0f;
													break;
												case 25:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount26 = 0.0f;
													break;
												case 26:
													Singleton<RzPlayerPrefs>.Instance.QuestFillAmount27 = 0.0f;
													break;
										}

										Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.QUEST_COMPLETE);

										// Five gold-plus effects are shown per payout, whatever
										// the reward size.
										for (int j = 0; j < 5; j++)
										{
												Singleton<AHL>.Instance.showGoldPlus();						
										}
										// The reward is the quest's payout at its level when it
										// completes, so an upgrade made mid-run already raises it.
										BigInteger reward = Singleton<Balance>.Instance.GetQuestReward(i);


										// While the first TimeIsOn flag is 'T', the payout is
										// multiplied by RzConst.TIME_ITEM_GOLD_MULTIPLY.
										if (Singleton<RzPlayerPrefs>.Instance.TimeIsOn[0] == 'T')
										{
												reward = RzConst.TIME_ITEM_GOLD_MULTIPLY * reward;
										}


										Singleton<ScenePlayUI>.Instance.AddGold(reward);
								}
						}
				}
		}

		/// <summary>
		/// Every 0.3 seconds, sets the automation buttons for the selected quest. Both are off when
		/// its level character is '0' or it is already automated; otherwise each is on only if that
		/// currency covers its price.
		/// </summary>
		void CheckCashier()
		{
				if (Singleton<RzPlayerPrefs>.Instance.QuestLv[currentQuestIdx] != '0')
				{
						if (Singleton<RzPlayerPrefs>.Instance.QuestAuto[currentQuestIdx] == 'A')
						{
								this.btnAutomationInGold.isEnabled = false;
								this.btnAutomationInGem.isEnabled = false;
						}
						else 
						{
								if (Singleton<Balance>.Instance.GetQuestPriceForAutomationInGold(currentQuestIdx) <= Singleton<RzPlayerPrefs>.Instance.Gold)
								{
										this.btnAutomationInGold.isEnabled = true;
								}
								else 
								{
										this.btnAutomationInGold.isEnabled = false;
								}

								if (Singleton<Balance>.Instance.GetQuestPriceForAutomationInGem(currentQuestIdx) <= Singleton<RzPlayerPrefs>.Instance.Gem)
								{
										this.btnAutomationInGem.isEnabled = true;
								}
								else 
								{
										this.btnAutomationInGem.isEnabled = false;
								}							
						}
				}
				else 
				{
						this.btnAutomationInGold.isEnabled = false;
						this.btnAutomationInGem.isEnabled = false;
				}
		}

		/// <summary>
		/// Every 0.3 seconds, enables each row's upgrade button only below level 70 and only when
		/// gold covers the upgrade price.
		/// </summary>
		void CheckAvailability()
		{
				for (int i = 0; i < btnQuestUpgrade.Length; i++)
				{
						int level = RzUtil.ParseInt(Singleton<RzPlayerPrefs>.Instance.QuestLv[i]);
						if (level >= 70)
						{
								btnQuestUpgrade[i].isEnabled = false;
						}
						else if (Singleton<Balance>.Instance.GetQuestPriceForUpgrade(i) <= Singleton<RzPlayerPrefs>.Instance.Gold)
						{
								btnQuestUpgrade[i].isEnabled = true;
						}
						else
						{
								btnQuestUpgrade[i].isEnabled = false;
						}
				}
		}
}
