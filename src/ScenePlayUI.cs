/*
 * Drives the main play screen's HUD: each Add* method changes a stored total on RzPlayerPrefs and
 * rewrites its label at once, so InitStats can refresh every display by adding zero. Start
 * schedules repeating polls that enable exchange buttons, advance the ad cooldown and set the time
 * scale. Toast and treasure panels hide themselves through coroutines, while stage advances drive
 * achievements, the map index, background materials and music. Currency exchanges, ad rewards, the
 * pet sale countdown and rebirth all go through the same Add* methods, so labels stay in step with
 * the stored values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScenePlayUI : Singleton<ScenePlayUI>{

	public GameObject panelToast, panelRebirth, panelTreasureCollection, panelBack, panelPetSale;
	public bool IsPanelOn = false;
	[SerializeField] UILabel lblGold, lblGem, lblRing, lblMarble, lblTreasure;
	public UILabel lblToast;
	[SerializeField] UILabel lblHuntedMonsters, lblLifeTime;
	[SerializeField] UILabel lblSkillADmg, lblSkillBDmg, lblSkillCDmg, lblSkillDDmg; 

	[SerializeField] UISprite sprHuntedProgress;
	[SerializeField] UISprite sprSkillA,sprSkillB,sprSkillC,sprSkillD;

	[SerializeField] UILabel lblRebirthNo,lblStageNo, lblRewardRingsNo;

	[SerializeField] GameObject goNewStageEffect, goNewStageLabel;

	[SerializeField] Material[] shaderBgBack, shaderBgFront;
	[SerializeField] MeshRenderer meshBgBack, meshBgFront;

	public UILabel lblPetSaleRemainingTime, lblPetSaleRemainingTimeInPanel;
	public GameObject goPetDog, goPetDogSaleIcon;

	public UISprite sprTreasureCollection;
	public UILabel lblTreasureRewardGems;

	public UILabel lblToGold;
	public UIButton[] btnExchange;
	public UIButton[] btnCostumeUnlock;
	public UILabel lblHuntedMobsAndRewardRings;

	public UIButton btnWatchAd;
	public UISprite sprWatchAd;
	public UILabel lblWatchAdTimeLeft;

	/// <summary>
	/// Fill added to the ad cooldown sprite on each CheckWatchAd tick; Start sets it from
	/// multiplier.
	/// </summary>
	float watchAdStep;

	/// <summary>
	/// Ticks per second for CheckWatchAd: Start polls it every 1/20 = 0.05 s.
	/// </summary>
	const float multiplier = 20f;
	/// <summary>
	/// Gold paid by ExchangeMarbleToGold, cached when the gem tab is selected so the payout matches
	/// the shown amount.
	/// </summary>
	BigInteger currentGoldReward;

	/// <summary>
	/// The pet sale timer advances one step per second, so going from 0 to 1 takes 3600 steps, one
	/// hour.
	/// </summary>
	const float petDogStep = 1f /3600f;

	void Start(){
		InitStats();

		// Exchange buttons and time scale are polled every 0.5 s, the ad cooldown at the faster
		// custom rate.
		InvokeRepeating("CheckExchangePrice", 0.01f, 0.5f);
		float customFrameRate = 1f/ multiplier;

		watchAdStep = 12f/ multiplier;
		InvokeRepeating("CheckWatchAd", 0.01f, customFrameRate);



		InvokeRepeating("CheckTimeScale", 0.01f, 0.5f);

		ScenePlayQuestSystem.Instance.CurrentQuestCashier(0);

	}

	/// <summary>
	/// Calling each Add* with zero or its default changes no value but pushes stored values into
	/// labels; AddStage(0) also spawns no new-stage effect, since that needs a positive step.
	/// </summary>
	void InitStats(){
		AddGold(0);
		AddGem();
		AddRing();
		AddMarble();
		AddTreasure();
		AddStage(0);
		AddHuntedMob();
		AddRebirth();
		ApplyMap();
		ApplyPetDog(false);
	}


	// Toast
	public void TogglePanelToast(bool flag, string messageKor="", string messageEng=""){

		NGUITools.SetActive(panelToast, flag);
		if (flag) {

			// Korean devices get messageKor, all others messageEng.
			if (Application.systemLanguage == SystemLanguage.Korean) {
				lblToast.text = messageKor;
			} else {
				lblToast.text = messageEng;
			}
			// The toast hides after HideInSeconds' default 0.75 s; that call passes false, so it
			// starts no further coroutine.
			StartCoroutine (HideInSeconds());
		}
	}

	public IEnumerator HideInSeconds(float second = 0.75f){
		yield return new WaitForSeconds (second);
		TogglePanelToast (false);
	}

	// TreasureCollection
	public void TogglePanelTreasureCollection(bool flag){
		NGUITools.SetActive (panelTreasureCollection, flag);

		if (flag) {

			ScenePlayUI.Instance.AddTreasure (1);

			// The treasure pool grows by ten every 50 stages, capped at 50: stage 120 gives maxIdx
			// 3 and idx from 1 to 30, since the int Random.Range excludes its upper bound.
			int maxIdx = RzPlayerPrefs.Instance.Stage / 50 + 1;
			if (maxIdx > 5) {
				maxIdx = 5;
			}
			int idx = UnityEngine.Random.Range (1, maxIdx * 10 + 1);

			// For example idx 7 gives the sprite name "rz_skill_007".
			sprTreasureCollection.spriteName = string.Format ("rz_skill_{0:000}", idx);

			// TreasureLv holds one level character per treasure, so the character at idx-1 is
			// raised with NextLv and the string saved back.
			string newTreasureLv = RzUtil.SetCharInString (RzPlayerPrefs.Instance.TreasureLv, idx-1,
				RzUtil.NextLv (RzPlayerPrefs.Instance.TreasureLv [idx-1]));
			RzPlayerPrefs.Instance.TreasureLv = newTreasureLv;


			// gem reward per treasures
			int rewardGems = UnityEngine.Random.Range (3, 9);
			// The base reward is 3 to 8 gems; the bonus level in SkinLv[5] adds ten percent per
			// level with integer division, e.g. 8 gems at level 3 gives 8*13/10 = 10.
			int gemBonusLv = RzUtil.ParseInt (RzPlayerPrefs.Instance.SkinLv [5]);
			if (gemBonusLv > 0) {
				rewardGems = rewardGems * (10+gemBonusLv) / 10;
			}
			lblTreasureRewardGems.text = string.Format ("+{0}", rewardGems);
			AddGem (rewardGems);

			// The panel stays up 3 s before HideInSecondsTC closes it.
			StartCoroutine (HideInSecondsTC());
		}

	}

	public IEnumerator HideInSecondsTC(float second = 3f){
		yield return new WaitForSeconds (second);
		TogglePanelTreasureCollection (false);
	}

	/// Pet Dog
	public void ApplyPetDog(bool toShow=false){
		
		// toShow true marks the pet as owned and sets PetDogTime to 1, which also sends a running
		// CheckPetDogTime countdown into its expiry branch.
		if (toShow) {
			RzPlayerPrefs.Instance.PetDog = true;
			RzPlayerPrefs.Instance.PetDogTime = 1f;
			goPetDog.SetActive (true);
			goPetDogSaleIcon.SetActive (false);
		} else {
			if (RzPlayerPrefs.Instance.PetDog) {
				goPetDog.SetActive (true);
				goPetDogSaleIcon.SetActive (false);
			} else {
				goPetDog.SetActive (false);

				// Not owned with time left: the sale countdown ticks once a second; with the timer
				// spent, the sale icon is hidden.
				if (RzPlayerPrefs.Instance.PetDogTime < 1f) {
					InvokeRepeating ("CheckPetDogTime", 0.01f, 1f);
				} else {
					goPetDogSaleIcon.SetActive (false);
				}
			}
		}


	}
	void CheckPetDogTime(){
		// Each tick adds one step while another still fits; remaining seconds are the remaining
		// fraction over the step, e.g. PetDogTime 0.5 leaves 1800 s, shown as "30:00".
		if(RzPlayerPrefs.Instance.PetDogTime <= 1f - petDogStep){
			RzPlayerPrefs.Instance.PetDogTime += petDogStep;

			float remainingTime = 1f - RzPlayerPrefs.Instance.PetDogTime;
			int sec = (int)(remainingTime / petDogStep);
			lblPetSaleRemainingTime.text = string.Format("{0:00}:{1:00}", sec/60, sec%60);

			if (Application.systemLanguage == SystemLanguage.Korean) {
				lblPetSaleRemainingTimeInPanel.text = string.Format("잔여시간 {0:00}:{1:00}", sec / 60, sec % 60);
			} else {	
				lblPetSaleRemainingTimeInPanel.text = string.Format("Remaining Time {0:00}:{1:00}", sec / 60, sec % 60);
			}

		} else {
			// Once spent, the timer is clamped to exactly 1 and ApplyPetDog re-evaluates
			// visibility, hiding the sale icon unless the pet is owned.
			RzPlayerPrefs.Instance.PetDogTime = 1f;
			ApplyPetDog (false);
		}
	}


	public void TogglePanelBack(bool flag){
		// IsPanelOn mirrors whether the back panel is shown.
		IsPanelOn = flag;
		NGUITools.SetActive (panelBack, flag);
	}

	/// <summary>
	/// Negative amounts spend gold; the label uses XXLUnit's compact notation for large values.
	/// </summary>
	public void AddGold(BigInteger i){
		RzPlayerPrefs.Instance.Gold += i;
		lblGold.text = XXLUnit.NumberToXXL(RzPlayerPrefs.Instance.Gold);
	}

	public void AddGem(int i = 0){
		RzPlayerPrefs.Instance.Gem += i;
		lblGem.text = RzPlayerPrefs.Instance.Gem.ToString ("N0");
	}

	public void AddRing(int i = 0){
		RzPlayerPrefs.Instance.Ring += i;
		lblRing.text = RzPlayerPrefs.Instance.Ring.ToString ("N0");
	}

	public void AddMarble(int i = 0){
		RzPlayerPrefs.Instance.Marble += i;
		lblMarble.text = RzPlayerPrefs.Instance.Marble.ToString ("N0");
	}

	/// <summary>
	/// The treasure total is the number of non-'0' characters among the first 50 of TreasureLv, so
	/// that string needs at least 50 characters.
	/// </summary>
	public void AddTreasure(int i = 0){
		int count = 0;
		for (int j = 0; j < 50; j++) {
			if (RzPlayerPrefs.Instance.TreasureLv [j] != '0') {
				count++;
			}
		}

		RzPlayerPrefs.Instance.Treasure = count;
		lblTreasure.text = RzPlayerPrefs.Instance.Treasure.ToString ("N0");
	}

	public void AddRebirth(int i = 0){
		RzPlayerPrefs.Instance.Rebirth += i;
		lblRebirthNo.text = RzPlayerPrefs.Instance.Rebirth.ToString("N0");
	}

	public void AddStage(int i = 0){
		RzPlayerPrefs.Instance.Stage += i;
		RzPlayerPrefs.Instance.AccStage += i;
		lblStageNo.text = RzPlayerPrefs.Instance.Stage.ToString ("N0");

		int stg = RzPlayerPrefs.Instance.Stage;
		// On every tenth stage, stage 0 included, a balance digest is printed through
		// TimeTestManager.
		if (stg % 10 == 0) {
			string digest = string.Format ("STAGE:{0}  LV:{1}  OFFENSE:{2}  STD_GOLD:{3} MOB_HP:{4}  RUBY:{5}  RING:{6}",
				stg, RzPlayerPrefs.Instance.Lv, XXLUnit.NumberToXXL(RzPlayerPrefs.Instance.Offense), XXLUnit.NumberToXXL(Balance.Instance.GetStandardGold ()),
				XXLUnit.NumberToXXL(Balance.Instance.GetMobHp ()), RzPlayerPrefs.Instance.Gem, RzPlayerPrefs.Instance.Ring);
			TimeTestManager.Instance.PrintTimeSoFar (digest);
		}

		/// Stage Record
		if (RzPlayerPrefs.Instance.MaxStage < stg) {
			// MaxStage only ever rises.
			RzPlayerPrefs.Instance.MaxStage = stg;
		}
		// Achievements are revealed only on reaching exactly 100, 200, 300, 400 or 500.
		switch (stg) {
		case 100:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.FATE_CALL1, 100f);
			break;
		case 200:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.FATE_CALL2, 100f);
			break;
		case 300:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.FATE_CALL3, 100f);
			break;
		case 400:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.FATE_CALL4, 100f);
			break;
		case 500:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.FATE_CALL5, 100f);
			break;
		}

		// New stage effect
		if (i > 0) {
			// Effect and label spawn only when the stage actually advanced, not on zero refreshes.
			Vector3 effectPosition = new Vector3 (-0.7f, 0.35f, 0f);
			Vector3 labelPosition = new Vector3 (-190f, 260f, 0f);
			GameObjectUtil.Instantiate (goNewStageEffect, effectPosition);
			GameObjectUtil.Instantiate (goNewStageLabel, labelPosition);
		}


		// On each multiple of STAGE_TRANSITION_THRESHOLD the map cycles through four indices: the
		// sixth multiple gives 6 % 4 = 2.
		if (RzPlayerPrefs.Instance.Stage % RzConst.STAGE_TRANSITION_THRESHOLD == 0) {
			RzPlayerPrefs.Instance.CurrentMapIdx = RzPlayerPrefs.Instance.Stage / RzConst.STAGE_TRANSITION_THRESHOLD % 4;
			ApplyMap ();
		}
	}


	public void ApplyMap(){
		// idx indexes both material arrays and picks the music, so it must stay within 0 to 3 and
		// each array needs four entries.
		int idx = RzPlayerPrefs.Instance.CurrentMapIdx;
		StartCoroutine (ChangeBgShader(idx));


		// Music
		switch (idx) {
		case 0:
			AudioManager.Instance.PlayBGM (AudioManager.AudioTag.BGM_PLAINYARD);
			break;
		case 1:
			AudioManager.Instance.PlayBGM (AudioManager.AudioTag.BGM_VOLC);
			break;
		case 2:
			AudioManager.Instance.PlayBGM (AudioManager.AudioTag.BGM_LOBBY);
			break;
		case 3:
			AudioManager.Instance.PlayBGM (AudioManager.AudioTag.BGM_AWKWARD);
			break;
		}


	}


	bool isFirstBgChange = true;
	/// <summary>
	/// The first change, made at startup, applies the materials at once; later changes wait 0.5 s.
	/// </summary>
	IEnumerator ChangeBgShader(int idx){
		float delay = 0.5f;

		if (isFirstBgChange) {
			delay = 0f;
			isFirstBgChange = false;
		}

		yield return new WaitForSeconds (delay);

		meshBgBack.material = shaderBgBack [idx];
		meshBgFront.material = shaderBgFront [idx];
	}

	public void AddHuntedMob(int i = 0){
		// The bar splits into MAP_PROGRESS_HUNTED_MOB_NO steps; its fill is rebuilt from the
		// stored count, then advanced by i steps, or reset to zero when already on the last step.
		float refHuntedFill = 1f/ RzConst.MAP_PROGRESS_HUNTED_MOB_NO;

		// Fill Progress
		float prevFill = (RzPlayerPrefs.Instance.HuntedMonsters % RzConst.MAP_PROGRESS_HUNTED_MOB_NO) / RzConst.MAP_PROGRESS_HUNTED_MOB_NO;


		sprHuntedProgress.fillAmount = prevFill;

		if (sprHuntedProgress.fillAmount <=  1f - refHuntedFill) {
			sprHuntedProgress.fillAmount += refHuntedFill * i;
		} else {
			sprHuntedProgress.fillAmount = 0;	
		}


		// The count is updated after the fill, so the fill is built from the previous count.
		RzPlayerPrefs.Instance.HuntedMonsters += i;


		// The rebirth ring reward label is refreshed after each hunt.
		lblRewardRingsNo.text = Balance.Instance.GetReBirthRing();
	}




	// GEM TAB

	public void GemTabSelected(){
		// ExchangeMarbleToGold pays this cached value, so this must run before that exchange.
		currentGoldReward = Balance.Instance.GetStandardGoldForExchange();
		lblToGold.text = XXLUnit.NumberToXXL(currentGoldReward);
	}

	void MissionExchangeApply(){
		// Achievements are revealed on the 5th, 15th, 30th, 50th and 75th exchange.
		RzPlayerPrefs.Instance.MissionExchange++;

		/// Exchange Record
		switch (RzPlayerPrefs.Instance.MissionExchange) {
		case 5:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.TRADER_INSIGHT1, 100f);
			break;
		case 15:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.TRADER_INSIGHT2, 100f);
			break;
		case 30:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.TRADER_INSIGHT3, 100f);
			break;
		case 50:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.TRADER_INSIGHT4, 100f);
			break;
		case 75:
			RzSocial.RevealAchievement (RzSocial.MISSIONNAME.TRADER_INSIGHT5, 100f);
			break;
		}
	}
	public void ExchangeMarbleToGold(){

		// Rates: 5 marbles for the cached gold, 100 gems for 6 marbles or 56 rings, 100 rings for
		// 10 marbles; a shortfall only shows a toast.
		if (RzPlayerPrefs.Instance.Marble >= 5) {

			AudioManager.Instance.PlayEffect (AudioManager.AudioTag.POTION_USE, false);

			AddMarble (-5);
			AddGold(currentGoldReward);

			MissionExchangeApply ();
		} else {
			TogglePanelToast (true, RzConst.KOR_NOT_ENOUGH_MARBLE, RzConst.ENG_NOT_ENOUGH_MARBLE);
		}
	}

	public void ExchangeGemToMarble(){
		if (RzPlayerPrefs.Instance.Gem >= 100) {
			AudioManager.Instance.PlayEffect (AudioManager.AudioTag.POTION_USE, false);

			AddGem (-100);
			AddMarble (6);
			MissionExchangeApply ();
		} else {
			TogglePanelToast (true, RzConst.KOR_NOT_ENOUGH_GEM, RzConst.ENG_NOT_ENOUGH_GEM);
		}
	}


	public void ExchangeGemToRing(){
		if (RzPlayerPrefs.Instance.Gem >= 100) {
			AudioManager.Instance.PlayEffect (AudioManager.AudioTag.POTION_USE, false);

			AddGem (-100);
			AddRing (56);
			MissionExchangeApply ();
		} else {
			TogglePanelToast (true, RzConst.KOR_NOT_ENOUGH_GEM, RzConst.ENG_NOT_ENOUGH_GEM);
		}
	}

	public void ExchangeRingToMarble(){
		if (RzPlayerPrefs.Instance.Ring >= 100) {
			AudioManager.Instance.PlayEffect (AudioManager.AudioTag.POTION_USE, false);

			AddRing (-100);
			AddMarble (10);
			MissionExchangeApply ();
		} else {
			TogglePanelToast (true, RzConst.KOR_NOT_ENOUGH_RING, RzConst.ENG_NOT_ENOUGH_RING);
		}
	}

	/// <summary>
	/// Only the first two exchange buttons are polled; the gem exchanges rely on their own checks
	/// when clicked.
	/// </summary>
	void CheckExchangePrice(){
		// 1. Marble -> Gold
		if(RzPlayerPrefs.Instance.Marble >= 5){
			btnExchange [0].isEnabled = true;
		}else{
			btnExchange [0].isEnabled = false;
		}

		// 2. Ring -> Marble
		if(RzPlayerPrefs.Instance.Ring >= 100){
			btnExchange [1].isEnabled = true;
		}else{
			btnExchange [1].isEnabled = false;
		}

	}




	public void CostumeUnlock(int idx){

	}

	void CheckCostumeUnlock(){
		int encounter = RzPlayerPrefs.Instance.Treasure;

		for (int i = 0; i < btnCostumeUnlock.Length/5; i++) {
			if (encounter >= 75) {
			}

			if (encounter >= 50) {
			}

			if (encounter >= 30) {
			}

			if (encounter >= 15) {
			}

			if (encounter >= 5) {
			}


		}
	}

	void CheckTimeScale(){

		// Test mode runs at 10x; otherwise a 'T' in the third character of TimeIsOn applies the
		// special speed.
		if (TimeTestManager.IsTestMode) {
			Time.timeScale = 10f;
		} else {
			if (RzPlayerPrefs.Instance.TimeIsOn [2] == 'T') {
				Time.timeScale = 1f * RzConst.TIME_ITEM_SPECIAL_SPEED;
			} else {
				Time.timeScale = 1f;
			}
		}



	}
		
	// UNITYADZ
	void OnEnable(){
		// Subscribed here and removed in OnDisable, so a disabled HUD receives no ad callbacks.
		UnityAdz.OnEarnedReward += EarnedRewardHandler;
		UnityAdz.OnVideoNotAvailable += VideoNotAvailableHandler;

	}

	void OnDisable(){
		UnityAdz.OnEarnedReward -= EarnedRewardHandler;
		UnityAdz.OnVideoNotAvailable -= VideoNotAvailableHandler;

	}
	void EarnedRewardHandler(int earn){
		// A reward uses up availability and empties the sprite fill, which restarts the
		// CheckWatchAd cooldown; the toast appears only for positive rewards.
		AddMarble(earn);
		RzPlayerPrefs.Instance.IsAdAvailable = false;
		sprWatchAd.fillAmount = 0f;

		if (earn > 0) {
			TogglePanelToast (true, RzConst.KOR_MARBLE_REWARDED, RzConst.ENG_MARBLE_REWARDED);
		}
	}

	void VideoNotAvailableHandler(){
		TogglePanelToast (true, RzConst.KOR_NO_VIDEO_AVAILABLE, RzConst.ENG_NO_VIDEO_AVAILABLE);
	}

	public void WatchAd(){
		// Ads are shown only once the cooldown has made one available.
		if (RzPlayerPrefs.Instance.IsAdAvailable) {
			UnityAdz.Instance.ShowUnityAdz ();
		} 

	}




	void CheckWatchAd(){
		// While on cooldown, each tick adds watchAdStep to the fill and shows the time left as
		// m:ss; once another step no longer fits, the ad becomes available, and from then on the
		// fill is held full and the button enabled.
		if (!RzPlayerPrefs.Instance.IsAdAvailable) {
			if (sprWatchAd.fillAmount <= 1f - watchAdStep ) {
				sprWatchAd.fillAmount += watchAdStep;

				float remainingTime = 1f - sprWatchAd.fillAmount;
				int sec =  (int) (remainingTime / watchAdStep / multiplier);

				lblWatchAdTimeLeft.text = string.Format ("{0:0}:{1:00}", sec/60, sec%60);
			} else {
				RzPlayerPrefs.Instance.IsAdAvailable = true;
				lblWatchAdTimeLeft.text = string.Empty;
			}

			btnWatchAd.isEnabled = false;
		} else {

			lblWatchAdTimeLeft.text = string.Empty;
			sprWatchAd.fillAmount = 1f;

			btnWatchAd.isEnabled = true;
		}
	}

	public void TogglePanelRebirth(bool flag){
		NGUITools.SetActive (panelRebirth, flag);

		if (flag) {
			// The first line shows hunted monsters with thousands separators, the second the
			// rebirth ring reward.
			lblHuntedMobsAndRewardRings.text = string.Format ("{0:N0}\n{1}",
				RzPlayerPrefs.Instance.HuntedMonsters,
				Balance.Instance.GetReBirthRing ()
			);
		}
	}

	public void TogglePanelPetSale(bool flag){
		NGUITools.SetActive (panelPetSale, flag);
	}

	public void DoRebirth(bool isDouble){
		// Quest state resets first, then saved progress; the item timer sprite is then synced to
		// the reset ItemFillAmount3.
		ScenePlayQuestSystem.Instance.RebirthReset ();
		RzPlayerPrefs.Instance.RebirthReset (isDouble);
		ScenePlayItemSystem.Instance.sprItemTime [2].fillAmount = RzPlayerPrefs.Instance.ItemFillAmount3;
	}
}
